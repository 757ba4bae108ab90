<%@ Control Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeeConfirmReceiptCheck" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:EditBox id="ebCheckBank" runat="server" Bind="FeePayment.Bank" />
<wx:EditBox id="ebCheckID" runat="server" Bind="FeePayment.IdNumber" />
<wx:EditBox id="ebCheckName" runat="server" Bind="FeePayment.PayerName" />
<wx:EditBox id="ebCheckNumber" runat="server" Bind="FeePayment.CheckNumber" />
<wx:EditBox id="ebPaymentAmt" runat="server" Bind="FeePayment.PaymentAmount" />
<wx:EditBox id="ebAmtConfirmed" runat="server" Bind="FeePayment.AmountConfirmed" />
<wx:EditBox id="ebConfirmAmt" runat="server" />
<wx:EditBox id="ebComments" runat="server" Bind="FeePayment.Comments" />
