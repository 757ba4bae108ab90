<%@ Page Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeeTransferOverpayment" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:EditBox id="ebApNumber" runat="server" Bind="LicenseApplication.LicenseNumber" />
<wx:EditBox id="ebLicenseType" runat="server" Bind="LicenseApplication.LicenseType.LicenseType" />
<wx:EditBox id="ebApplTypeDesc" runat="server" Bind="LicenseApplication.BusinessLicenseStatus.Code" />
<wx:GroupBox id="GroupBox1" runat="server" />
<wx:EditBox id="ebTransferTo" runat="server" Bind="TransTo.LicenseNumber" Handler="TradeLicensesPopup" />
<wx:EditBox id="ebOverpaymentAmt" runat="server" Bind="LicenseApplication.Application.TotalOverpayments" />
<wx:EditBox id="ebTransferAmt" runat="server" Bind="FeeTransaction.Amount" />
<wx:EditBox id="ebAdjReason" runat="server" Bind="FeeTransaction.Reason" />
<wx:EditBox id="ebAuth" runat="server" Bind="FeeTransaction.AuthorizedBy" />
<wx:EditBox id="ebComments" runat="server" Bind="FeeTransaction.Comments" />
<wx:NavigationBar id="nbTradeFeeTransfer" runat="server">
  <wx:Button id="btnTransfer" runat="server" Text="Transfer" Handler="OnFeeTransferOverpayment" />
</wx:NavigationBar>
