<%@ Page Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeeRefundDetailNext" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupBox id="gbFeeRefund" runat="server" />
<wx:EditBox id="ebFeeDescription" runat="server" Bind="Fee.FeeDescription" />
<wx:EditBox id="ebFeeAmount" runat="server" />
<wx:EditBox id="ebRefundAmount" runat="server" Bind="Fee.TotalAmount" />
<wx:EditBox id="ebAdjReason" runat="server" Bind="FeeTransaction.Reason" />
<wx:EditBox id="ebAuth" runat="server" Bind="FeeTransaction.AuthorizedBy" />
<wx:EditBox id="ebComments" runat="server" Bind="FeeTransaction.Comments" />
<wx:NavigationBar id="nbFeeRefund" runat="server">
  <wx:Button id="btnPrevious" runat="server" Text="Previous" Handler="OnFeeRefundPrevious" />
  <wx:Button id="btnNext" runat="server" Text="Next" Handler="OnFeeRefundDetailNext" />
</wx:NavigationBar>
