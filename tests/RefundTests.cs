/*
 * Tests for refunding paid fees on application 2. Pick opens the refund applet, selects a fee by
 * key and moves past the grid. The detail page, or a supervisor page, then takes the refund.
 * Refunded sums the stored refund transactions for a fee, so each test can check how much money
 * actually went out. The CDRSetting RefundFeeRequiresApproval and partly confirmed payments decide
 * whether approval or an OK/Cancel question comes first.
 */
using Xunit;

public class RefundTests : Fixture
{
	void Pick(int feeKey)
	{
		Host.Open("LicenseFeeRefundApplet", 2);
		SelectKeys("gFeeRefundGrid", feeKey);
		Host.Call("OnFeeRefundGridNext");
	}

	static decimal Refunded(int feeKey) { return Money("SELECT SUM(Amount) FROM FeeTransaction WHERE Kind = 'FeeRefund' AND ApplicationFeeKey = @p0", feeKey); }

	[Fact]
	public void RefundingAPaidFeeReducesWhatWasPaid()
	{
		Host.Open("LicenseFeeRefundApplet", 2);
		Host.Call("OnFeeRefundGridNext");
		Assert.Contains("There is no fee selected", Messages);
		SelectKeys("gFeeRefundGrid", 2);
		Host.Call("OnFeeRefundGridNext");
		Assert.Equal("LicenseFeeRefundDetail.aspx", Page);
		// The amount defaults to the paid 150. Refunding 50 leaves 150 − 50 = 100 paid.
		Assert.Equal("150", Value("ebRefundAmount"));
		Host.Set("ebRefundAmount", 50m);
		Host.Set("ebAdjReason", "Closed early");
		Assert.True(Host.Call("OnFeeRefund").IsSuccess);
		Assert.Null(Host.Top);
		Assert.Equal("Closed early", Scalar("SELECT Reason FROM FeeTransaction WHERE Kind = 'FeeRefund'"));
		Host.Open("LicenseFeeRefundApplet", 2);
		Assert.Equal(100m, System.Convert.ToDecimal(Column("gFeeRefundGrid", "PaidAmount")[0]));
	}

	[Fact]
	public void RefundMayNotPassWhatWasPaidOrPaidAtCost()
	{
		Pick(2);
		// One cent over the amount paid is refused, and so is a negative amount.
		Host.Set("ebRefundAmount", 150.01m);
		Host.Call("OnFeeRefund");
		Assert.Contains("ebRefundAmount: Invalid Refund Amount", Messages);
		Host.Set("ebRefundAmount", -1m);
		Host.Call("OnFeeRefund");
		Assert.Contains("Invalid Refund Amount", Messages);
		Pick(4);
		// Fee 4 defaults to 20. 25 is refused and 20 is accepted.
		Assert.Equal("20", Value("ebRefundAmount"));
		Host.Set("ebRefundAmount", 25m);
		Host.Call("OnFeeRefund");
		Assert.Contains("Invalid Refund Amount", Messages);
		Host.Set("ebRefundAmount", 20m);
		Host.Call("OnFeeRefund");
		Assert.Equal(20m, Refunded(4));
		Pick(4);
		Host.Set("ebRefundAmount", 10m);
		// After the full 20 has gone back, another 10 is refused and the total stays 20.
		Assert.Equal("Invalid refund amount", Host.Call("OnFeeRefund").Message);
		Assert.Equal(20m, Refunded(4));
	}

	[Fact]
	public void AFeeThatIsNotRefundableNeedsASupervisor()
	{
		Pick(3);
		// Fee 3 is not refundable, so the setting sends it through an extra page to the supervisor
		// page.
		Assert.Equal("LicenseFeeRefundDetailNext.aspx", Page);
		Host.Call("OnFeeRefundDetailNext");
		Assert.Equal("LicenseFeeRefundSupervisor.aspx", Page);
		Host.Call("OnFeeRefundPrevious");
		Assert.Equal("LicenseFeeRefundDetailNext.aspx", Page);
		Host.Call("OnFeeRefundDetailNext");
		Host.Call("OnFeeRefund");
		Assert.Contains("Supervisor approval is required", Messages);
		Host.Set("ebUserName", "junior");
		Host.Call("OnFeeRefund");
		// The user name must be a supervisor's. A wrong password refunds nothing.
		Assert.Contains("This user name does not belong to a supervisor", Messages);
		Host.Set("ebUserName", "super");
		Host.Set("ebPassword", "wrong");
		Host.Call("OnFeeRefund");
		Assert.Contains("Invalid Password", Messages);
		Assert.Equal(0m, Refunded(3));
		Host.Set("ebPassword", "super1");
		Host.Set("HTMLSupervisorComments", "Closed in error");
		Host.Call("OnFeeRefund");
		// With the correct login, the supervisor's name and comments are stored on the
		// transaction.
		Assert.Equal(new object[] { "super", "Closed in error" }, Db.Row("SELECT Supervisor, SupervisorComments FROM FeeTransaction WHERE ApplicationFeeKey = 3").ItemArray);
	}

	[Fact]
	public void TheConfirmedShareOfAnAwaitingPaymentIsRefundable()
	{
		Pick(5);
		Host.Call("OnFeeRefundDetailNext");
		Host.Set("ebUserName", "super");
		Host.Set("ebPassword", "super1");
		Host.Call("OnFeeRefund");
		// Fee 5's payment is only partly confirmed. After approval the host asks whether to refund
		// just 30.00, and OK refunds that share.
		Assert.Contains("Only 30.00", Messages);
		Host.Answer("OK");
		Assert.Equal(30m, Refunded(5));
	}

	[Fact]
	public void WithoutTheSettingNoApprovalIsAsked()
	{
		Db.Execute("UPDATE CDRSetting SET Value = 0 WHERE Name = 'RefundFeeRequiresApproval'");
		Pick(3);
		// With the setting off, fee 3 goes straight to the plain detail page, and its default 50
		// is refunded.
		Assert.Equal("LicenseFeeRefundDetail.aspx", Page);
		Host.Call("OnFeeRefund");
		Assert.Equal(50m, Refunded(3));
	}

	[Fact]
	public void OnlyConfirmedMoneyIsRefundedAfterAsking()
	{
		Pick(6);
		Host.Call("OnFeeRefund");
		Assert.Contains("Only 10.00", Messages);
		Host.Answer("Cancel");
		// Cancel returns to the detail page.
		Assert.Equal("LicenseFeeRefundDetail.aspx", Page);
		Host.Call("OnFeeRefund");
		Host.Answer("HELP");
		// Any answer other than OK or Cancel, here HELP, closes the applet without refunding.
		Assert.Null(Host.Top);
		Assert.Equal(0m, Refunded(6));
		Pick(6);
		Host.Call("OnFeeRefund");
		Host.Answer("OK");
		Assert.Equal(10m, Refunded(6));
		Pick(6);
		Host.Set("ebRefundAmount", 20m);
		Host.Call("OnFeeRefund");
		Host.Call("OnFeeRefundConfirmOK");
		// A further 20 confirmed through OnFeeRefundConfirmOK leaves the total at 10.
		Assert.Equal(10m, Refunded(6));
	}
}
