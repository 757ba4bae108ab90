<%@ Control Language="C#" Inherits="System.Web.UI.UserControl" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:Label id="lbPaymentAmt" runat="server" Bind="FeePayment.PaymentAmount" />
<wx:Label id="lbAmtConfirmed" runat="server" Bind="FeePayment.AmountConfirmed" />
