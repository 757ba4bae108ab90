/*
 * Tests for moving an overpayment from application 3, seeded at 50, to another licence. The target
 * licence number is typed into ebTransferTo or chosen from a popup grid. OnFeeTransferOverpayment
 * then moves the amount. Overpayment on both applications shows the result.
 */
using Xunit;

public class TransferTests : Fixture
{
	[Fact]
	public void TransferringMovesTheOverpaymentToAnotherLicence()
	{
		Host.Open("LicenseFeeTransferOverpaymentApplet", 3);
		// The amount defaults to the whole overpayment of 50.
		Assert.Equal("50", Value("ebTransferAmt"));
		Host.Set("ebTransferTo", "BL-1001");
		Host.Set("ebTransferAmt", 20m);
		Assert.True(Host.Call("OnFeeTransferOverpayment").IsSuccess);
		Assert.Null(Host.Top);
		// Moving 20 leaves 50 − 20 = 30 on application 3. Application 2 rises from 35 to 55.
		Assert.Equal(30m, Overpayment(3));
		Assert.Equal(55m, Overpayment(2));
	}

	[Fact]
	public void AmountMustBeWithinTheOverpayment()
	{
		Host.Open("LicenseFeeTransferOverpaymentApplet", 3);
		Host.Set("ebTransferTo", "BL-1001");
		// 0 and one cent over 50 are both refused, and 50 stays on application 3.
		foreach (decimal amount in new[] { 0m, 50.01m })
		{
			Host.Set("ebTransferAmt", amount);
			Host.Call("OnFeeTransferOverpayment");
			Assert.Contains("ebTransferAmt: Invalid transfer amount", Messages);
		}
		Assert.Equal(50m, Overpayment(3));
	}

	[Fact]
	public void TargetIsTypedOrPicked()
	{
		Host.Open("LicenseFeeTransferOverpaymentApplet", 3);
		Host.Set("ebTransferTo", "XX-0000");
		Assert.True(Host.Call("OnFeeTransferOverpayment").HasFailed);
		Host.Set("ebTransferTo", "BL-1002");
		// Both an unknown number and BL-1002 fail, so nothing moves.
		Assert.True(Host.Call("OnFeeTransferOverpayment").HasFailed);
		Assert.Equal(50m, Overpayment(3));
		Host.Open("LicenseFeeTransferOverpaymentApplet", 3);
		Host.Call("TradeLicensesPopup");
		// Finds the row by licence number, because row order is not fixed. IndexOf gives −1 if the
		// number is not present.
		Host.Select("gLicenses", System.Array.IndexOf(Column("gLicenses", "LicenseNumber"), "LQ-2001"));
		Host.Call("OnLicenseSelect");
		Assert.Equal("LQ-2001", Value("ebTransferTo"));
		Host.Call("OnFeeTransferOverpayment");
		// The default 50 moves to application 4.
		Assert.Equal(50m, Overpayment(4));
	}
}
