<%@ Page Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeeRefundOverpaymentApplicant" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:EditBox id="ebApNumber" runat="server" Bind="LicenseApplication.LicenseNumber" />
<wx:EditBox id="ebLicenseType" runat="server" Bind="LicenseApplication.LicenseType.LicenseType" />
<wx:EditBox id="ebApplTypeDesc" runat="server" Bind="LicenseApplication.BusinessLicenseStatus.Code" />
<wx:GroupBox id="GroupBox1" runat="server" />
<wx:DropDownBox id="ddbContactType" runat="server" Handler="OnPayeeOptionSelect">
  <wx:DropDownItem id="ddiLicensee" runat="server" Value="Licensee" Text="Licensee" />
  <wx:DropDownItem id="ddiAdditionalContacts" runat="server" Value="AdditionalContacts" Text="Additional contacts" />
</wx:DropDownBox>
<wx:UserControlContainer id="uccPayeeSwap" runat="server" />
<wx:NavigationBar id="nbTradeRefundOverpayment" runat="server">
  <wx:Button id="btnNext" runat="server" Text="Next" Handler="OnRefundOverpaymentApplicantNext" />
  <wx:Button id="btnClose" runat="server" Text="Close" Handler="OnRefundOverpaymentClose" />
</wx:NavigationBar>
