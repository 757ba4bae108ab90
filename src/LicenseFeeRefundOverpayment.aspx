<%@ Page Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeeRefundOverpayment" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupBox id="GroupBox1" runat="server" />
<wx:EditBox id="ebOverpaymentAmt" runat="server" Bind="LicenseApplication.Application.TotalOverpayments" />
<wx:EditBox id="ebRefundAmt" runat="server" Bind="FeeTransaction.Amount" />
<wx:EditBox id="ebAdjReason" runat="server" Bind="FeeTransaction.Reason" />
<wx:EditBox id="ebAuth" runat="server" Bind="FeeTransaction.AuthorizedBy" />
<wx:EditBox id="ebComments" runat="server" Bind="FeeTransaction.Comments" />
<wx:NavigationBar id="nbTradeRefundOverpaymentDetail" runat="server">
  <wx:Button id="btnPrevious" runat="server" Text="Previous" Handler="OnFeeRefundPrevious" />
  <wx:Button id="btnNext" runat="server" Text="Next" Handler="OnFeeRefundDetailOverpaymentNext" Predefined="CommitTransaction" />
  <wx:Button id="btnRefundOverpayment" runat="server" Text="Refund" Handler="OnFeeRefundDetailOverpaymentNext" />
</wx:NavigationBar>
