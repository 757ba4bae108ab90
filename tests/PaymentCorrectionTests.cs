/*
 * Tests for reversing, voiding and confirming payments on application 2. Each test drives the
 * reverse or void applet, or calls the LicenseApplication methods directly. It then checks payment
 * status, the grids, unpaid fees and the overpayment, which starts at 35. Confirmed payments 2 and
 * 3 can be reversed, while payments 4, 5 and 6 await confirmation and can be voided. Calls on a
 * payment in the wrong state fail.
 */
using System.Data;
using System.Linq;
using Welririx.CDR;
using Welririx.CDR.BusinessLicense;
using Xunit;

public class PaymentCorrectionTests : Fixture
{
	static object[] Unpaid()
	{
		System.Data.DataSet ds;
		// Reads application 2's unpaid license fees and returns the first column of the first
		// result table.
		new CDRApplication { ApplicationKey = 2 }.GetUnpaidFees(out ds, CDRProductFamily.Licenses, false, false);
		return ds.Tables[0].Rows.Cast<DataRow>().Select(r => r[0]).ToArray();
	}

	[Fact]
	public void ReversingAConfirmedPaymentMakesItsFeesOwedAgain()
	{
		Host.Open("LicenseFeeReverseApplet", 2);
		Assert.Equal(new object[] { 2, 3 }, Column("gFeeReverseGrid", "PaymentKey"));
		Host.Call("OnFeeReverseGridNext");
		Assert.Contains("There is no selected payment", Messages);
		SelectKeys("gFeeReverseGrid", 2);
		Host.Call("OnFeeReverseGridNext");
		Assert.Equal("LicenseFeeReverseDetail.aspx", Page);
		// Going back to the grid loses the selection, so the row is selected again before moving
		// on.
		Host.Call("OnFeeReversePrevious");
		SelectKeys("gFeeReverseGrid", 2);
		Host.Call("OnFeeReverseGridNext");
		Host.Set("ebAdjReason", "Counterfeit");
		Host.Call("OnFeePaymentReverse");
		Assert.Null(Host.Top);
		Assert.Equal("Counterfeit", Scalar("SELECT Reason FROM FeeTransaction WHERE Kind = 'Reversal' AND PaymentKey = 2"));
		// After the reversal, the applet closes, the reason is stored, and 2 appears among the
		// unpaid values.
		Assert.Contains(2, Unpaid());
		Host.Open("LicenseFeeReverseApplet", 2);
		// Reopening lists only payment 3, because a reversed payment cannot be reversed again.
		Assert.Equal(new object[] { 3 }, Column("gFeeReverseGrid", "PaymentKey"));
	}

	[Fact]
	public void AKnownPaymentIsReversedFromItsDetail()
	{
		// Giving payment key 3 skips the grid and opens the detail-only page.
		Host.Open("LicenseFeeReverseApplet", 2, 3);
		Assert.Equal("LicenseFeeReverseDetailOnly.aspx", Page);
		Host.Call("OnFeePaymentReverse");
		Assert.Equal("Reversed", Scalar("SELECT Status FROM Payment WHERE PaymentKey = 3"));
		// Reversing payment 3 lowers the overpayment from 35 to 25.
		Assert.Equal(25m, Overpayment(2));
	}

	[Fact]
	public void VoidingMakesFeesOwedAgainAndNeedsAPick()
	{
		Host.Open("LicenseFeeVoidApplet", 2);
		Host.Call("OnFeeVoidPayment");
		Assert.Contains("There is no selected payment", Messages);
		// With nothing selected, the applet stays on the grid page.
		Assert.Equal("LicenseFeeVoidGrid.aspx", Page);
		SelectKeys("gFeeVoidGrid", 4);
		Host.Call("OnFeeVoidPayment");
		Assert.Contains(6, Unpaid());
		// Voiding payment 4 makes 6 show as unpaid again and leaves the overpayment at 35. The
		// confirm list then holds only 5 and 6.
		Assert.Equal(35m, Overpayment(2));
		Host.Open("LicenseFeeConfirmApplet", 2);
		Assert.Equal(new object[] { 5, 6 }, Column("gFeeConfirmGrid", "PaymentKey"));
	}

	[Fact]
	public void OnlyPaymentsInTheRightStateAreCorrected()
	{
		var lic = new LicenseApplication { LicenseKey = 2 };
		lic.LoadByKey();
		// Payment 2 is confirmed and payment 4 is awaiting, so voiding 2 and reversing 4 both
		// fail. Payment 7 is in neither list.
		Assert.True(lic.VoidPayment(new FeePayment { PaymentKey = 2 }).HasFailed);
		Assert.True(lic.ReversePayment(new FeePayment { PaymentKey = 4 }, new FeeTransaction()).HasFailed);
		Assert.True(lic.VoidPayment(new FeePayment { PaymentKey = 7 }).HasFailed);
		// Confirming 46 on payment 6 fails, and its status stays Awaiting.
		Assert.True(lic.ConfirmPayment(new FeePayment { PaymentKey = 6, AmountConfirmed = 46m }).HasFailed);
		Assert.Equal("Awaiting", Scalar("SELECT Status FROM Payment WHERE PaymentKey = 6"));
	}
}
