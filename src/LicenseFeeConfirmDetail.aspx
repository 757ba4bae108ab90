<%@ Page Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeeConfirmDetail" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupBox id="gbPayment" runat="server" />
<wx:EditBox id="ebPaymentMethod" runat="server" Bind="FeePayment.PaymentMethod" />
<wx:EditBox id="ebPaymentRecdDate" runat="server" Bind="FeePayment.PaymentDate" />
<wx:UserControlContainer id="uccFeePaymentSwap" runat="server" />
<wx:NavigationBar id="nbFeePaymentConfirm" runat="server">
  <wx:Button id="btnPrevious" runat="server" Text="Previous" Handler="OnFeeConfirmPrevious" />
  <wx:Button id="btnConfirm" runat="server" Text="Confirm" Handler="OnFeePaymentConfirm" />
  <wx:Button id="btnClose" runat="server" Text="Close" Handler="OnFeeConfirmClose" />
</wx:NavigationBar>
