<%@ Control Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseConfirmReceiptCreditDebit" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:Label id="lbCheckAmtTitle" runat="server" Text="Amount" />
<wx:Label id="lbCheckAmt" runat="server" Bind="FeePayment.PaymentAmount" />
<wx:Label id="lbCardTypeTitle" runat="server" Text="Card" />
<wx:Label id="lbCardType" runat="server" Bind="FeePayment.CardType" />
<wx:Label id="lbCardAuthTitle" runat="server" Text="Authorisation" />
<wx:Label id="lbCardAuth" runat="server" Bind="FeePayment.CardAuth" />
<wx:Label id="lbCardBankTitle" runat="server" Text="Bank" />
<wx:Label id="lbCardBank" runat="server" Bind="FeePayment.Bank" />
<wx:Label id="lbCardNameTitle" runat="server" Text="Name" />
<wx:Label id="lbCardName" runat="server" Bind="FeePayment.PayerName" />
<wx:Label id="lbExpireTitle" runat="server" Text="Expires" />
<wx:Label id="lbExpire" runat="server" Bind="FeePayment.ExpireDate" />
<wx:Label id="lbAmtConfirmedTitle" runat="server" Text="Confirmed" />
<wx:Label id="lbAmtConfirmed" runat="server" Bind="FeePayment.AmountConfirmed" />
