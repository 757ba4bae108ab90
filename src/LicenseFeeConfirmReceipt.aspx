<%@ Page Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeeConfirmReceipt" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupBox id="gbPayment" runat="server" />
<wx:Label id="lbAPTitle" runat="server" Text="Licence" />
<wx:Label id="lbAPNo" runat="server" Bind="LicenseApplication.LicenseNumber" />
<wx:Label id="lbAPTypeTitle" runat="server" Text="Type" />
<wx:Label id="lbAPType" runat="server" Bind="LicenseApplication.LicenseType.LicenseType" />
<wx:Label id="lbAPTypeDesc" runat="server" Bind="LicenseApplication.BusinessLicenseStatus.Code" />
<wx:Label id="lbPaymentNoTitle" runat="server" Text="Payment" />
<wx:Label id="lbPaymentNo" runat="server" Bind="FeePayment.PaymentKey" />
<wx:Label id="lbPaymentDateTitle" runat="server" Text="Date" />
<wx:Label id="lbPaymentDate" runat="server" Bind="FeePayment.PaymentDate" />
<wx:Label id="lbPaymentMethodTitle" runat="server" Text="Method" />
<wx:Label id="lbPaymentMethod" runat="server" Bind="FeePayment.PaymentMethod" />
<wx:Label id="lbCustomerTitle" runat="server" Text="Customer" />
<wx:Label id="lbCustomer" runat="server" />
<wx:Label id="lbAddrTitle" runat="server" Text="Address" />
<wx:Label id="lbAddr" runat="server" />
<wx:UserControlContainer id="uccFeePaymentSwap" runat="server" />
<wx:Grid id="gFeesPaid" runat="server">
  <wx:GridColumn id="gcFeeKey" runat="server" />
  <wx:GridColumn id="gcFeeDesc" runat="server" />
  <wx:GridColumn id="gcBudgetNo" runat="server" />
  <wx:GridColumn id="gcPaymentAmt" runat="server" />
</wx:Grid>
<wx:NavigationBar id="nbTradeFeeConfirmReceipt" runat="server">
  <wx:Button id="btnPrevious" runat="server" Text="Previous" Handler="OnFeeConfirmPrevious" />
  <wx:Button id="btnClose" runat="server" Text="Close" Handler="OnFeeConfirmClose" />
</wx:NavigationBar>
