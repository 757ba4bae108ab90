<%@ Page Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeeReverseDetailOnly" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupBox id="gbPayment" runat="server" />
<wx:EditBox id="ebAdjReason" runat="server" Bind="FeeTransaction.Reason" />
<wx:EditBox id="ebAuth" runat="server" Bind="FeeTransaction.AuthorizedBy" />
<wx:EditBox id="ebComments" runat="server" Bind="FeeTransaction.Comments" />
<wx:NavigationBar id="nbFeePaymentReverseDetailOnly" runat="server">
  <wx:Button id="btnReverse" runat="server" Text="Reverse" Handler="OnFeePaymentReverse" />
  <wx:Button id="btnClose" runat="server" Text="Close" Handler="OnFeeReverseClose" />
</wx:NavigationBar>
