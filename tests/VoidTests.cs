/*
 * Voiding an awaiting payment through the void applet closes the applet and marks the payment
 * Voided.
 */
using Xunit;

public class VoidTests : Fixture
{
	[Fact]
	public void VoidingAPaymentAwaitingConfirmationTakesItOffTheList()
	{
		Host.Open("LicenseFeeVoidApplet", 2);
		Assert.Equal(new object[] { 4, 5, 6 }, Column("gFeeVoidGrid", "PaymentKey"));
		SelectKeys("gFeeVoidGrid", 5);
		Assert.True(Host.Call("OnFeeVoidPayment").IsSuccess);
		Assert.Null(Host.Top);
		Assert.Equal("Voided", Scalar("SELECT Status FROM Payment WHERE PaymentKey = 5"));
	}
}
