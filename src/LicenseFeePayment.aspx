<%@ Page Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeePayment" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupBox id="GroupBox1" runat="server" />
<wx:GroupBox id="Groupbox2" runat="server" />
<wx:GroupBox id="Groupbox3" runat="server" />
<wx:EditBox id="EditBox1" runat="server" />
<wx:EditBox id="EditBox2" runat="server" />
<wx:EditBox id="ebLicenseType" runat="server" />
<wx:Grid id="gFeePayGrid" runat="server">

</wx:Grid>
<wx:Grid id="gAtCostFees" runat="server">

</wx:Grid>
<wx:Grid id="gFeePayments" runat="server">

</wx:Grid>
<wx:EditBox id="ebTotalSelectedFees" runat="server" />
<wx:EditBox id="ebTotalAtCostSelected" runat="server" />
<wx:EditBox id="ebOverPayments" runat="server" />
<wx:EditBox id="ebAmountOwed" runat="server" />
<wx:EditBox id="ebTotalPayments" runat="server" />
<wx:EditBox id="ebBalance" runat="server" />
<wx:EditBox id="ebDepositBalance" runat="server" />
<wx:DropDownBox id="ddbContactType" runat="server">
  <wx:DropDownItem id="ddiLicensee" runat="server" Value="Licensee" Text="Licensee" />
  <wx:DropDownItem id="ddiAdditionalContacts" runat="server" Value="AdditionalContacts" Text="Additional contacts" />
</wx:DropDownBox>
<wx:UserControlContainer id="uccPayeeSwap" runat="server" />
<wx:NavigationBar id="NavigationBar1" runat="server">

</wx:NavigationBar>
