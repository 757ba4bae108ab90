<%@ Page Language="C#" Inherits="Welririx.CDR.LicenseFeeRefundConfirmMessage" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupBox id="GroupBox1" runat="server" />
<wx:TextButton id="tbFeeRefundConfirm" runat="server" Text="Confirm" />
<wx:NavigationBar id="NavigationBar1" runat="server">

</wx:NavigationBar>
