/*
 * Tests for refunding an overpayment on application 2, whose seeded overpayment is 35. Control
 * moves from the contact page to the amount page to either the receipt or the supervisor page. The
 * CDRSetting RefundOverpaymentsRequiresApproval decides which of the last two appears. NoApproval
 * switches the setting off, and the supervisor test leaves the seeded setting in place. Results
 * are read through Overpayment and the FeeTransaction table.
 */
using Xunit;

public class OverpaymentTests : Fixture
{
	static void NoApproval() { Db.Execute("UPDATE CDRSetting SET Value = 0 WHERE Name = 'RefundOverpaymentsRequiresApproval'"); }

	void ToAmountPage()
	{
		Host.Open("LicenseFeeRefundOverpaymentApplet", 2);
		// Passes the contact page with the default payee, leaving the host on the amount page.
		Host.Call("OnRefundOverpaymentApplicantNext");
	}

	[Fact]
	public void RefundingAnOverpaymentGivesAReceipt()
	{
		NoApproval();
		Host.Open("LicenseFeeRefundOverpaymentApplet", 2);
		Assert.Equal("Licensee", Value("ddbContactType"));
		Assert.StartsWith("John Smith", Value("lbContact"));
		Host.Call("OnRefundOverpaymentApplicantNext");
		// The amount defaults to the whole overpayment of 35. Refunding 15 leaves 35 − 15 = 20.
		Assert.Equal("35", Value("ebRefundAmt"));
		Host.Set("ebRefundAmt", 15m);
		Assert.True(Host.Call("OnFeeRefundDetailOverpaymentNext").IsSuccess);
		Assert.Equal("LicenseFeeRefundOverpaymentReceipt.aspx", Page);
		// The customer label ends with a newline.
		Assert.Equal(new[] { "35", "15", "John Q. Smith\n" }, new[] { Value("lbOverpayAmt"), Value("lbRefundAmt"), Value("lbCustomer") });
		Assert.Equal(20m, Overpayment(2));
		Host.Call("OnRefundOverpaymentClose");
		Assert.Null(Host.Top);
	}

	[Fact]
	public void AmountMustBeWithinTheOverpayment()
	{
		NoApproval();
		ToAmountPage();
		// Both 0 and one cent over 35 are refused, and the overpayment stays 35.
		foreach (decimal amount in new[] { 0m, 35.01m })
		{
			Host.Set("ebRefundAmt", amount);
			Host.Call("OnFeeRefundDetailOverpaymentNext");
			Assert.Contains("ebRefundAmt: Invalid refund amount", Messages);
		}
		Assert.Equal(35m, Overpayment(2));
	}

	[Fact]
	public void PayeeMayBeAnotherContactOfTheApplication()
	{
		NoApproval();
		Host.Open("LicenseFeeRefundOverpaymentApplet", 2);
		Host.Set("ddbContactType", "AdditionalContacts");
		Host.Call("OnPayeeOptionSelect");
		Assert.Equal(new object[] { 2, 3 }, Column("gApplicants", "ApplicantKey"));
		// Switching to additional contacts lists contacts 2 and 3, with one already selected.
		Assert.Single(Grid("gApplicants").SelectedRows);
		// Select with no indices clears the selection, which produces the no-contact message.
		Host.Select("gApplicants");
		Host.Call("OnRefundOverpaymentApplicantNext");
		Assert.Contains("There is no selected license contact", Messages);
		// Row 1 is contact 3, which is stored as PayeeContactKey.
		Host.Select("gApplicants", 1);
		Host.Call("OnRefundOverpaymentApplicantNext");
		Host.Call("OnFeeRefundDetailOverpaymentNext");
		Assert.Equal("Mary Jones\n", Value("lbCustomer"));
		Assert.Equal(3, Scalar("SELECT PayeeContactKey FROM FeeTransaction WHERE Kind = 'OverpaymentRefund'"));
	}

	[Fact]
	public void TheSettingAsksForASupervisor()
	{
		ToAmountPage();
		// With approval required, the amount page does not render the refund button.
		Assert.DoesNotContain("btnRefund", Host.Show());
		Host.Call("OnFeeRefundDetailOverpaymentNext");
		Assert.Equal("LicenseFeeRefundSupervisor.aspx", Page);
		Host.Call("OnFeeRefund");
		// Refunding with no user name entered is refused with the no-approval-level message.
		Assert.Contains("Overpayment approval not allowed - No Approval level.", Messages);
		Host.Set("ebUserName", "super");
		Host.Set("ebPassword", "nope");
		Host.Call("OnFeeRefund");
		Assert.Contains("Invalid Password", Messages);
		// A wrong password refunds nothing.
		Assert.Equal(35m, Overpayment(2));
		Host.Set("ebPassword", "super1");
		Host.Set("HTMLSupervisorComments", "Payee verified");
		Host.Call("OnFeeRefund");
		// With the correct password, the default amount of 35 is refunded in full, and the
		// supervisor comments are stored on the transaction.
		Assert.Equal(0m, Overpayment(2));
		Assert.Equal("Payee verified", Scalar("SELECT SupervisorComments FROM FeeTransaction WHERE Kind = 'OverpaymentRefund'"));
		Assert.Equal("LicenseFeeRefundOverpaymentReceipt.aspx", Page);
	}
}
