using Welririx.UI.Web.Controls;
using Xunit;

public class ConfirmTests : Fixture
{
	/// <summary>
	/// Opens the confirm flow for application 2 and moves to the detail page of the given payment.
	/// </summary>
	void Pick(int paymentKey)
	{
		Host.Open("LicenseFeeConfirmApplet", 2);
		SelectKeys("gFeeConfirmGrid", paymentKey);
		Host.Call("OnFeeConfirmGridNext");
	}

	[Fact]
	public void ConfirmingAPaymentShowsItsReceipt()
	{
		Host.Open("LicenseFeeConfirmApplet", 2);
		// Application 2 has payments 4, 5 and 6 awaiting confirmation.
		Assert.Equal(new object[] { 4, 5, 6 }, Column("gFeeConfirmGrid", "PaymentKey"));
		Host.Call("OnFeeConfirmGridNext");
		Assert.Contains("There is no selected payment", Messages);
		Assert.Equal("LicenseFeeConfirmGrid.aspx", Page);
		SelectKeys("gFeeConfirmGrid", 5);
		Host.Call("OnFeeConfirmGridNext");
		// Payment 5 already has 40 confirmed, and the field offers the remaining 60. Confirming 20
		// more brings AmountConfirmed to 60.
		Assert.Equal("60", Value("ebConfirmAmt"));
		Host.Set("ebConfirmAmt", 20);
		Assert.True(Host.Call("OnFeePaymentConfirm").IsSuccess);
		Assert.Equal("LicenseFeeConfirmReceipt.aspx", Page);
		Assert.Equal("Mary Jones\n", Value("lbCustomer"));
		Assert.Equal("8 Elm Road\nSpringfield IL,  62702", Value("lbAddr"));
		Assert.Equal(new object[] { 75m }, Column("gFeesPaid", "gcPaymentAmt"));
		Assert.Equal(60m, Money("SELECT AmountConfirmed FROM Payment WHERE PaymentKey = 5"));
		Host.Call("OnFeeConfirmClose");
		Assert.Null(Host.Top);
	}

	[Fact]
	public void ConfirmedAmountMayNotPassThePayment()
	{
		Pick(5);
		Host.Set("ebConfirmAmt", 60.01m);
		Host.Call("OnFeePaymentConfirm");
		Assert.Contains("Invalid Confirmed Amount", Messages);
		// 60.01 would go past the payment, so the refused call leaves the earlier 40 unchanged.
		Assert.Equal(40m, Money("SELECT AmountConfirmed FROM Payment WHERE PaymentKey = 5"));
		Host.Set("ebConfirmAmt", 60m);
		Host.Call("OnFeePaymentConfirm");
		Assert.Equal("Confirmed", Scalar("SELECT Status FROM Payment WHERE PaymentKey = 5"));
		Host.Open("LicenseFeeConfirmApplet", 2);
		// Once the payment is fully confirmed it drops off the grid.
		Assert.Equal(new object[] { 4, 6 }, Column("gFeeConfirmGrid", "PaymentKey"));
	}

	[Fact]
	public void DetailAndReceiptFollowThePaymentMethod()
	{
		// Payment 4 is cash and payment 6 is card, so the detail and receipt fields differ between
		// them.
		Pick(4);
		Assert.Equal("50", Value("ebCashAmt"));
		Host.Call("OnFeeConfirmPrevious");
		SelectKeys("gFeeConfirmGrid", 6);
		Host.Call("OnFeeConfirmGridNext");
		Assert.Equal("Visa", Value("ebCardType"));
		Host.Call("OnFeePaymentConfirm");
		Assert.Equal("A77812", Value("lbCardAuth"));
		// The card receipt has no editable confirm amount.
		Assert.False(Host.Find("ebConfirmAmt") is EditBox);
		Host.Call("OnFeeConfirmPrevious");
		Assert.Equal("LicenseFeeConfirmDetail.aspx", Page);
		Host.Call("OnFeeConfirmPrevious");
		Assert.Equal("LicenseFeeConfirmGrid.aspx", Page);
	}
}
