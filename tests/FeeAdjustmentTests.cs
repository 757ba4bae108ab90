/*
 * Tests for the waive and recalculate applets on application 2. Each test picks fee rows by key,
 * runs the action, and checks that the applet closed and that the Fee table changed. The hide
 * option depends on the user: the clerk may hide waived fees, while the junior user neither sees
 * nor gets that option. Direct calls to WaiveFees check which keys may be waived.
 */
using System.Collections;
using Welririx.CDR.BusinessLicense;
using Xunit;

public class FeeAdjustmentTests : Fixture
{
	[Fact]
	public void WaivingFeesTakesThemOffWhatIsOwed()
	{
		Host.Open("LicenseFeeWaiveApplet", 2);
		// Waivable fees on application 2 are 7, 8 and 9. The penalty column is not shown.
		Assert.Equal(new object[] { 7, 8, 9 }, Column("gFeeWaiveGrid", "ApplicationFeeKey"));
		Assert.DoesNotContain(Grid("gFeeWaiveGrid").Columns, c => c.ID == "TotalUnpaidPenaltyAmount");
		Assert.True(Host.Find("cbHideInApplication").Visible);
		Host.Call("OnFeeWaive");
		Assert.Contains("There are no selected fees to waive", Messages);
		SelectKeys("gFeeWaiveGrid", 7, 9);
		Host.Call("OnFeeSelect");
		// Strips trailing zeros and then the point, so a total such as 70.00 compares as 70.
		Assert.Equal("70", Value("ebTotalSelectedFees").TrimEnd('0').TrimEnd('.'));
		Host.Set("ebWaiveComment", "Hardship");
		Host.Set("cbHideInApplication", true);
		Host.Call("OnFeeWaive");
		// A successful waive closes the applet. Both selected fees are stored Waived, hidden and
		// with the comment.
		Assert.Null(Host.Top);
		Assert.Equal(2, Scalar("SELECT COUNT(*) FROM Fee WHERE Status = 'Waived' AND IsHidden = 1 AND Comment = 'Hardship'"));
		Host.Open("LicenseFeeWaiveApplet", 2);
		// Waived fees drop out of the list, so only key 8 remains.
		Assert.Equal(new object[] { 8 }, Column("gFeeWaiveGrid", "ApplicationFeeKey"));
	}

	[Fact]
	public void OnlyUsersAllowedToHideFeesHideThem()
	{
		var junior = new Welririx.UI.Web.Host("junior");
		junior.Open("LicenseFeeWaiveApplet", 2);
		Assert.False(junior.Find("cbHideInApplication").Visible);
		// The hidden checkbox is still set. The waived fee (key 7, row 0) is stored with IsHidden
		// 0, so the setting is ignored for this user.
		junior.Set("cbHideInApplication", true);
		junior.Select("gFeeWaiveGrid", 0);
		junior.Call("OnFeeWaive");
		Assert.Equal(new object[] { "Waived", 0 }, Db.Row("SELECT Status, IsHidden FROM Fee WHERE ApplicationFeeKey = 7").ItemArray);
		var lic = new LicenseApplication { LicenseKey = 2 };
		lic.LoadByKey();
		// Key 10 is not among the waivable keys 7 to 9, and key 7 was already waived above, so
		// both calls fail.
		Assert.True(lic.WaiveFees(new ArrayList { 10 }, "", false).HasFailed);
		Assert.True(lic.WaiveFees(new ArrayList { 7 }, "", false).HasFailed);
	}

	[Fact]
	public void RecalculatingTakesTheFeeTypesValueWithinItsLimits()
	{
		// Changes fee type 3's value to 10 so the recalculation has a new value to take.
		Db.Execute("UPDATE FeeType SET Value = 10 WHERE FeeTypeKey = 3");
		Host.Open("LicenseFeeRecalculateApplet", 2);
		Assert.Equal(new object[] { 7, 8, 9, 10 }, Column("gFeeRecalcGrid", "ApplicationFeeKey"));
		Host.Call("OnFeeRecalculate");
		Assert.Contains("There are no selected fees", Messages);
		SelectKeys("gFeeRecalcGrid", 8, 9);
		Host.Call("OnFeeRecalculate");
		Assert.Null(Host.Top);
		// Fee 8 keeps 150. Fee 9 takes the new value 10, yet its total stays at 50, which is the
		// limit the test name refers to.
		Assert.Equal(150m, Money("SELECT TotalAmount FROM Fee WHERE ApplicationFeeKey = 8"));
		Assert.Equal(50m, Money("SELECT TotalAmount FROM Fee WHERE ApplicationFeeKey = 9"));
		Assert.Equal(10m, Money("SELECT Value FROM Fee WHERE ApplicationFeeKey = 9"));
	}
}
