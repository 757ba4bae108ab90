<%@ Page Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeeReverseDetail" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupBox id="gbPayment" runat="server" />
<wx:EditBox id="ebAdjReason" runat="server" Bind="FeeTransaction.Reason" />
<wx:EditBox id="ebAuth" runat="server" Bind="FeeTransaction.AuthorizedBy" />
<wx:EditBox id="ebComments" runat="server" Bind="FeeTransaction.Comments" />
<wx:NavigationBar id="nbFeePaymentReverse" runat="server">
  <wx:Button id="btnPrevious" runat="server" Text="Previous" Handler="OnFeeReversePrevious" />
  <wx:Button id="btnReverse" runat="server" Text="Reverse" Handler="OnFeePaymentReverse" />
  <wx:Button id="btnClose" runat="server" Text="Close" Handler="OnFeeReverseClose" />
</wx:NavigationBar>
