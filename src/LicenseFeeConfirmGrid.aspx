<%@ Page Language="C#" Inherits="Welririx.CDR.BusinessLicense.TradeFeeConfirmGrid" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:EditBox id="ebApNumber" runat="server" Bind="LicenseApplication.LicenseNumber" />
<wx:EditBox id="ebLicenseType" runat="server" Bind="LicenseApplication.LicenseType.LicenseType" />
<wx:EditBox id="ebApplTypeDesc" runat="server" Bind="LicenseApplication.BusinessLicenseStatus.Code" />
<wx:GroupBox id="GroupBox1" runat="server" />
<wx:Grid id="gFeeConfirmGrid" runat="server">
  <wx:GridColumn id="PaymentKey" runat="server" Bind="FeePayment.PaymentKey" />
  <wx:GridColumn id="PaymentMethod" runat="server" />
  <wx:GridColumn id="PaymentAmount" runat="server" />
  <wx:GridColumn id="AmountConfirmed" runat="server" />
  <wx:GridColumn id="PaymentDate" runat="server" />
  <wx:GridColumn id="Payer" runat="server" />
</wx:Grid>
<wx:NavigationBar id="NavigationBar1" runat="server">
  <wx:Button id="btnNext" runat="server" Text="Next" Handler="OnFeeConfirmGridNext" />
  <wx:Button id="btnClose" runat="server" Text="Close" Handler="OnFeeConfirmClose" />
</wx:NavigationBar>
