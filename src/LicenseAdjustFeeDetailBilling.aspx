<%@ Page Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseAdjustFeeDetailBilling" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupBox id="gbFeeRefund" runat="server" />
<wx:EditBox id="ebFeeDescription" runat="server" />
<wx:EditBox id="ebQtyDecVal" runat="server" />
<wx:EditBox id="ebValueDecVal" runat="server" />
<wx:EditBox id="ebFeeAmount" runat="server" />
<wx:EditBox id="ebDestBudgetNo" runat="server" />
<wx:HTMLComments id="ebComments" runat="server" />
<wx:NavigationBar id="nbAdjustFee" runat="server">

</wx:NavigationBar>
