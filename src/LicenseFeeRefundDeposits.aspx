<%@ Page Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeeRefundDeposits" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:EditBox id="ebApNumber" runat="server" Bind="LicenseApplication.LicenseNumber" />
<wx:EditBox id="ebLicenseType" runat="server" Bind="LicenseApplication.LicenseType.LicenseType" />
<wx:EditBox id="ebApplTypeDesc" runat="server" Bind="LicenseApplication.BusinessLicenseStatus.Code" />
<wx:GroupBox id="GroupBox1" runat="server" />
<wx:GroupBox id="Groupbox2" runat="server" />
<wx:Grid id="gDepositAccts" runat="server">

</wx:Grid>
<wx:DropDownBox id="ddbContactType" runat="server">
  <wx:DropDownItem id="ddiLicensee" runat="server" Value="Licensee" Text="Licensee" />
  <wx:DropDownItem id="ddiAdditionalContacts" runat="server" Value="AdditionalContacts" Text="Additional contacts" />
</wx:DropDownBox>
<wx:UserControlContainer id="uccPayeeSwap" runat="server" />
<wx:EditBox id="ebAdjReason" runat="server" />
<wx:EditBox id="ebAuth" runat="server" />
<wx:EditBox id="ebComments" runat="server" />
<wx:NavigationBar id="NBLicenseFeeRefundDeposits" runat="server">

</wx:NavigationBar>
