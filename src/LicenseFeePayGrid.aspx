<%@ Page Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeePayGrid" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:EditBox id="ebApNumber" runat="server" Bind="LicenseApplication.LicenseNumber" />
<wx:EditBox id="ebLicenseType" runat="server" Bind="LicenseApplication.LicenseType.LicenseType" />
<wx:EditBox id="ebApplTypeDesc" runat="server" Bind="LicenseApplication.BusinessLicenseStatus.Code" />
<wx:GroupBox id="GroupBox1" runat="server" />
<wx:Grid id="gFeePayGrid" runat="server">
  <wx:GridColumn id="ApplicationFeeKey" runat="server" />
  <wx:GridColumn id="FeeDescription" runat="server" />
  <wx:GridColumn id="gcUnpaidAmt" runat="server" />
</wx:Grid>
<wx:NavigationBar id="NavigationBar1" runat="server">

</wx:NavigationBar>
