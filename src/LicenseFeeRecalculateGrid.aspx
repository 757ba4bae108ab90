<%@ Page Language="C#" Inherits="Welririx.UI.Web.Controls.Page" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:EditBox id="ebApNumber" runat="server" Bind="LicenseApplication.LicenseNumber" />
<wx:EditBox id="ebLicenseType" runat="server" Bind="LicenseApplication.LicenseType.LicenseType" />
<wx:EditBox id="ebApplTypeDesc" runat="server" Bind="LicenseApplication.BusinessLicenseStatus.Code" />
<wx:GroupBox id="GroupBox1" runat="server" />
<wx:Grid id="gFeeRecalcGrid" runat="server">
  <wx:GridColumn id="ApplicationFeeKey" runat="server" Bind="Fee.ApplicationFeeKey" />
  <wx:GridColumn id="FeeDescription" runat="server" />
  <wx:GridColumn id="FeeCode" runat="server" />
  <wx:GridColumn id="Value" runat="server" />
  <wx:GridColumn id="Quantity" runat="server" />
  <wx:GridColumn id="TotalAmount" runat="server" />
  <wx:GridColumn id="AmountDue" runat="server" />
</wx:Grid>
<wx:NavigationBar id="nbFeeRecalc" runat="server">
  <wx:Button id="btnRecalculate" runat="server" Text="Recalculate" Handler="OnFeeRecalculate" />
  <wx:Button id="btnClose" runat="server" Text="Close" Handler="OnFeeRecalcClose" />
</wx:NavigationBar>
