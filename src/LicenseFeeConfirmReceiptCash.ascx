<%@ Control Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeeConfirmReceiptCash" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:Label id="lbCashTitle" runat="server" Text="Cash" />
<wx:Label id="lbCashAmt" runat="server" Bind="FeePayment.PaymentAmount" />
<wx:Label id="lbAmtConfirmedTitle" runat="server" Text="Confirmed" />
<wx:Label id="lbAmtConfirmed" runat="server" Bind="FeePayment.AmountConfirmed" />
