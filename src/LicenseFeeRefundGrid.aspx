<%@ Page Language="C#" Inherits="Welririx.UI.Web.Controls.Page" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:EditBox id="ebApNumber" runat="server" Bind="LicenseApplication.LicenseNumber" />
<wx:EditBox id="ebLicenseType" runat="server" Bind="LicenseApplication.LicenseType.LicenseType" />
<wx:EditBox id="ebApplTypeDesc" runat="server" Bind="LicenseApplication.BusinessLicenseStatus.Code" />
<wx:GroupBox id="GroupBox1" runat="server" />
<wx:Grid id="gFeeRefundGrid" runat="server">
  <wx:GridColumn id="ApplicationFeeKey" runat="server" Bind="Fee.ApplicationFeeKey" />
  <wx:GridColumn id="FeeDescription" runat="server" />
  <wx:GridColumn id="FeeCode" runat="server" />
  <wx:GridColumn id="TotalAmount" runat="server" />
  <wx:GridColumn id="PaidAmount" runat="server" />
</wx:Grid>
<wx:NavigationBar id="nbFeeRefundGrid" runat="server">
  <wx:Button id="btnNext" runat="server" Text="Next" Handler="OnFeeRefundGridNext" />
</wx:NavigationBar>
