<%@ Page Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeeRefundDepositsReceipt" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupBox id="gbInfo" runat="server" />
<wx:Label id="lbAPTitle" runat="server" Text="Licence" />
<wx:Label id="lbAPNo" runat="server" />
<wx:Label id="lbAPTypeTitle" runat="server" Text="Type" />
<wx:Label id="lbAPType" runat="server" />
<wx:Label id="lbAPTypeDesc" runat="server" />
<wx:Label id="lbCustomerTitle" runat="server" Text="Customer" />
<wx:Label id="lbCustomer" runat="server" />
<wx:Label id="lbAddrTitle" runat="server" Text="Address" />
<wx:Label id="lbAddr" runat="server" />
<wx:NavigationBar id="NBLicenseFeeRefundDepositsReceipt" runat="server">

</wx:NavigationBar>
