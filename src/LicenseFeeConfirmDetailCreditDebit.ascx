<%@ Control Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeeConfirmDetailCreditDebit" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:EditBox id="ebPaymentAmt" runat="server" Bind="FeePayment.PaymentAmount" />
<wx:EditBox id="ebCardType" runat="server" Bind="FeePayment.CardType" />
<wx:EditBox id="ebCardAuth" runat="server" Bind="FeePayment.CardAuth" />
<wx:EditBox id="ebCardBank" runat="server" Bind="FeePayment.Bank" />
<wx:EditBox id="ebCardName" runat="server" Bind="FeePayment.PayerName" />
<wx:EditBox id="ebExpireDate" runat="server" Bind="FeePayment.ExpireDate" />
<wx:EditBox id="ebAmtConfirmed" runat="server" Bind="FeePayment.AmountConfirmed" />
<wx:EditBox id="ebConfirmAmt" runat="server" DataType="Decimal" />
<wx:EditBox id="ebComments" runat="server" Bind="FeePayment.Comments" />
