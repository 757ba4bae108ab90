<%@ Page Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeeRefundOverpaymentReceipt" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupBox id="gbInfo" runat="server" />
<wx:Label id="lbAPTitle" runat="server" Text="Licence" />
<wx:Label id="lbAPNo" runat="server" Bind="LicenseApplication.LicenseNumber" />
<wx:Label id="lbAPTypeTitle" runat="server" Text="Type" />
<wx:Label id="lbAPType" runat="server" Bind="LicenseApplication.LicenseType.LicenseType" />
<wx:Label id="lbAPTypeDesc" runat="server" Bind="LicenseApplication.BusinessLicenseStatus.Code" />
<wx:Label id="lbCustomerTitle" runat="server" Text="Payee" />
<wx:Label id="lbCustomer" runat="server" />
<wx:Label id="lbAddrTitle" runat="server" Text="Address" />
<wx:Label id="lbAddr" runat="server" />
<wx:Label id="lbOverpayTitle" runat="server" Text="Overpayment" />
<wx:Label id="lbOverpayAmt" runat="server" />
<wx:Label id="lbRefundAmtTitle" runat="server" Text="Refunded" />
<wx:Label id="lbRefundAmt" runat="server" />
<wx:Label id="lbTransNoTitle" runat="server" Text="Transaction" />
<wx:Label id="lbTransNo" runat="server" />
<wx:Label id="lbTransDateTimeTitle" runat="server" Text="Date and time" />
<wx:Label id="lbTransDateTime" runat="server" />
<wx:NavigationBar id="nbTradeFeeConfirmReceipt" runat="server">
  <wx:Button id="btnClose" runat="server" Text="Close" Handler="OnRefundOverpaymentClose" />
</wx:NavigationBar>
