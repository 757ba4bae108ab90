<%@ Page Language="C#" Inherits="Welririx.UI.Web.Controls.Page" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:Grid id="gLicenses" runat="server">
  <wx:GridColumn id="LicenseNumber" runat="server" />
  <wx:GridColumn id="LicenseKey" runat="server" Bind="LicenseApplication.LicenseKey" />
  <wx:GridColumn id="LicenseType" runat="server" />
  <wx:GridColumn id="StatusCode" runat="server" />
</wx:Grid>
<wx:NavigationBar id="nbLicenses" runat="server">
  <wx:Button id="btnSelect" runat="server" Text="Select" Handler="OnLicenseSelect" />
  <wx:Button id="btnClose" runat="server" Text="Close" Handler="OnLicensesClose" />
</wx:NavigationBar>
