<%@ Control Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeeConfirmDetailCheck" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:Label id="lbCheckBankTitle" runat="server" Text="Bank" />
<wx:EditBox id="ebCheckBank" runat="server" Bind="FeePayment.Bank" />
<wx:Label id="lbCheckIDTitle" runat="server" Text="ID" />
<wx:EditBox id="ebCheckID" runat="server" Bind="FeePayment.IdNumber" />
<wx:Label id="lbCheckNameTitle" runat="server" Text="Name" />
<wx:EditBox id="ebCheckName" runat="server" Bind="FeePayment.PayerName" />
<wx:Label id="lbCheckNumberTitle" runat="server" Text="Check number" />
<wx:EditBox id="ebCheckNumber" runat="server" Bind="FeePayment.CheckNumber" />
<wx:Label id="lbCheckAmtTitle" runat="server" Text="Amount" />
<wx:EditBox id="ebPaymentAmt" runat="server" Bind="FeePayment.PaymentAmount" />
<wx:Label id="lbCheckBank" runat="server" Bind="FeePayment.Bank" />
<wx:Label id="lbCheckID" runat="server" Bind="FeePayment.IdNumber" />
<wx:Label id="lbCheckName" runat="server" Bind="FeePayment.PayerName" />
<wx:Label id="lbCheckNumber" runat="server" Bind="FeePayment.CheckNumber" />
<wx:Label id="lbCheckAmt" runat="server" Bind="FeePayment.PaymentAmount" />
<wx:Label id="lbAmtConfirmedTitle" runat="server" Text="Confirmed" />
<wx:Label id="lbAmtConfirmed" runat="server" Bind="FeePayment.AmountConfirmed" />
<wx:EditBox id="ebAmtConfirmed" runat="server" Bind="FeePayment.AmountConfirmed" />
<wx:EditBox id="ebConfirmAmt" runat="server" DataType="Decimal" />
<wx:EditBox id="ebComments" runat="server" Bind="FeePayment.Comments" />
