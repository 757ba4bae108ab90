<%@ Page Language="C#" Inherits="Welririx.UI.Web.Controls.Page" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:Grid id="gFeeTypes" runat="server">
  <wx:GridColumn id="APLICFEETYPEKEY" runat="server" Bind="FeeType.FeeTypeKey" />
  <wx:GridColumn id="FeeGroup" runat="server" Bind="FeeType.FeeLibraryType.FeeGroup" />
  <wx:GridColumn id="FeeDescription" runat="server" Bind="FeeType.FeeLibraryType.FeeDescription" />
  <wx:GridColumn id="FeeCode" runat="server" Bind="FeeType.FeeLibraryType.FeeCode" />
  <wx:GridColumn id="Value" runat="server" />
</wx:Grid>
<wx:NavigationBar id="nbFeeTypes" runat="server">
  <wx:Button id="btnSelect" runat="server" Text="Select" Handler="OnFeeTypeSelect" />
  <wx:Button id="btnClose" runat="server" Text="Close" Handler="OnFeeTypeClose" />
</wx:NavigationBar>
