/*
 * Checks pages opened directly by file name and failure paths of the host. It loads nine pages in
 * turn and compares each window title with the expected list. It then checks that a missing view
 * throws and that opening an applet for an unknown application fails without leaving a window.
 */
using System.IO;
using Welririx.UI.Web;
using Xunit;

public class HostTests : Fixture
{
	[Fact]
	public void PagesThatNoAppletOpensShowTheirTitles()
	{
		string[] pages = { "LicenseFeePayGrid", "LicenseFeePayApplicantGrid", "LicenseFeePayment", "LicenseFeeRefundDeposits", "LicenseFeeRefundDepositsReceipt",
			"LicenseAdjustFeeDetail", "LicenseAdjustFeeDetailBilling", "LicenseFeeSupervisor", "LicenseFeeRefundConfirmMessage" };
		// Matches pages by index. The third page, LicenseFeePayment, has no title.
		string[] titles = { "Pay Fee - Fees", "Pay Fee - Applicants", null, "Refund Deposit", "Deposit Refund Receipt", "Edit Fee", "Edit Fee", "Supervisor Approval", "Confirm Refund" };
		for (int i = 0; i < pages.Length; i++)
		{
			Host.OpenPage(pages[i] + ".aspx");
			Assert.Equal(titles[i], Host.Top.View.Title);
		}
		// If the top window lacks the control, the right side of ?? searches the window at index 2
		// of Host.Windows.
		Assert.NotNull(Host.Find("ebTotalSelectedFees") ?? Host.Windows[2].View.Find("ebTotalSelectedFees"));
	}

	[Fact]
	public void AMissingViewFailsLoudly()
	{
		Assert.Throws<FileNotFoundException>(() => View.Load("Views/Nowhere.aspx"));
		// There is no application 99. The open fails and no window stays open.
		Assert.True(Host.Open("LicenseFeeVoidApplet", 99).HasFailed);
		Assert.Null(Host.Top);
	}
}
