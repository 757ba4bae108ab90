<%@ Control Language="C#" Inherits="System.Web.UI.UserControl" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:EditBox id="ebPaymentAmt" runat="server" Bind="FeePayment.PaymentAmount" />
<wx:EditBox id="ebAmtConfirmed" runat="server" Bind="FeePayment.AmountConfirmed" />
<wx:EditBox id="ebConfirmAmt" runat="server" DataType="Decimal" />
<wx:EditBox id="ebComments" runat="server" Bind="FeePayment.Comments" />
