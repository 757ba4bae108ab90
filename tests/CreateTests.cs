/*
 * Tests for the fee-creation applet, driven through the host as a user would. TypeFee opens the
 * applet for application 2 and fires OnFeeTextChange, which looks up the fee type from the
 * description and code and fills ebFeeAmount. Later steps change quantity, waive choice, comments,
 * group or endorsement before OnLicFeeCreate saves. Each test starts from a fresh database, so key
 * numbers are fixed by the seed. The refused saves leave 9 fees on application 2, and the first
 * new fee gets key 13. Results are checked on the form, in Messages, through SQL and through the
 * business objects.
 */
using System;
using System.Linq;
using Welririx.CDR;
using Welririx.CDR.BusinessLicense;
using Xunit;

public class CreateTests : Fixture
{
	/// <summary>
	/// Ends with OnFeeTextChange, so the fee type lookup and default amount are already applied
	/// when the caller continues.
	/// </summary>
	void TypeFee(string description, string code)
	{
		Host.Open("LicenseFeeCreateApplet", 2);
		Host.Set("ebFeeDescription", description);
		Host.Set("ebFeeCode", code);
		Host.Call("OnFeeTextChange");
	}

	/// <summary>
	/// Counts the fee rows on application 2. Tests compare it with the seeded 9 to show whether a
	/// save stored a row.
	/// </summary>
	static object FeeCount { get { return Scalar("SELECT COUNT(*) FROM Fee WHERE ApplicationKey = 2"); } }

	[Fact]
	public void CreatingAFeeAddsItToTheLicence()
	{
		// The ANN fee type fills in 150. With quantity 2 the stored total is 150 × 2 = 300.
		TypeFee("Annual Licence Fee", "ANN");
		Assert.Equal("150", Value("ebFeeAmount"));
		Host.Set("ebQtyDecVal", 2);
		Host.Call("OnQtyChange");
		Assert.True(Host.Call("OnLicFeeCreate").IsSuccess);
		Assert.Contains("saved successfully", Messages);
		Assert.Equal(300m, Money("SELECT TotalAmount FROM Fee WHERE ApplicationFeeKey = (SELECT MAX(ApplicationFeeKey) FROM Fee)"));
		// The count rises from 9 to 11, so both OnLicFeeCreate and OnSaveAndClose store a row.
		// After the last save the window stack is empty.
		Assert.True(Host.Call("OnSaveAndClose").IsSuccess);
		Assert.Null(Host.Top);
		Assert.Equal(11, FeeCount);
	}

	[Fact]
	public void TotalsRoundToCentsAndKeepWithinTheFeeTypeLimits()
	{
		// INSP shows 50 and raises a minimum-amount message.
		TypeFee("Inspection Fee", "INSP");
		Assert.Equal("50", Value("ebFeeAmount"));
		Assert.Contains("minimum fee amount", Messages);
		Host.Set("ebQtyDecVal", 3);
		Host.Set("ebValueDecVal", 12.345m);
		Host.Call("OnQtyChange");
		// Quantity 3 times value 12.345 gives 37.035, which the form shows rounded to cents as
		// 37.04.
		Assert.Equal("37.04", Value("ebFeeAmount"));
		Host.Set("ebFeeDescription", "Late Penalty");
		Host.Set("ebFeeCode", "LATE");
		Host.Call("OnFeeTextChange");
		// Switching to LATE reuses the open form. The amount shown becomes 20 and a maximum-amount
		// message is added.
		Assert.Equal("20", Value("ebFeeAmount"));
		Assert.Contains("maximum fee amount", Messages);
	}

	[Fact]
	public void UnknownFeeTypeIsFlagged()
	{
		TypeFee("Dog Licence", "DOG");
		// Validation messages carry the control ID as a prefix, so the test can tell which field
		// failed.
		Assert.Contains("ebFeeDescription: Invalid fee type", Messages);
	}

	[Fact]
	public void WaiveChoicesFollowTheUsersRights()
	{
		TypeFee("Inspection Fee", "INSP");
		// The fixture's clerk may pick WaiveHide. It stores the fee as Waived with IsHidden 1 on
		// key 13, the first new key.
		Host.Set("ddbWaive", "WaiveHide");
		Host.Call("OnLicFeeCreate");
		Assert.Equal(new object[] { "Waived", 1 }, Db.Row("SELECT Status, IsHidden FROM Fee WHERE ApplicationFeeKey = 13").ItemArray);

		var junior = new Welririx.UI.Web.Host("junior");
		junior.Open("LicenseFeeCreateApplet", 2);
		// The junior user is offered only None and Waive.
		Assert.Equal(new[] { "None", "Waive" }, ((Welririx.UI.Web.Controls.DropDownBox)junior.Find("ddbWaive")).Items.Select(i => i.Value));
		junior.Set("ebFeeDescription", "Inspection Fee");
		junior.Set("ebFeeCode", "INSP");
		junior.Call("OnFeeTextChange");
		// WaiveHide is set even though junior is not offered it. The fee saved as key 14 comes out
		// Invoiced and not hidden.
		junior.Set("ddbWaive", "WaiveHide");
		junior.Call("OnLicFeeCreate");
		Assert.Equal(new object[] { "Invoiced", 0 }, Db.Row("SELECT Status, IsHidden FROM Fee WHERE ApplicationFeeKey = 14").ItemArray);
		// Ticking cbWaived changes the fee held in the applet's component list, not a stored row,
		// so the test reads it through CompList.
		junior.Set("cbWaived", true);
		junior.Call("OnWaivedCheckboxChange");
		Assert.Equal(FeeStatus.Waived, ((IFee)((LicenseFeeCreateApplet)junior.Top.Applet).CompList.GetByID("Fee")).FeeStatus);
	}

	[Fact]
	public void LongCommentsAreRefused()
	{
		TypeFee("Annual Licence Fee", "ANN");
		// One character over the 300 limit. The save is refused and the count stays at 9.
		Host.Set("hcComments", new string('x', 301));
		Host.Call("OnLicFeeCreate");
		Assert.Contains("Comments exceed max length of 300", Messages);
		Assert.Equal(9, FeeCount);
	}

	[Fact]
	public void FeeGroupMustExistAndHoldTheFeeType()
	{
		TypeFee("Annual Licence Fee", "ANN");
		// NOPE is not a fee group at all.
		Host.Set("ebFeeGroup", "NOPE");
		Host.Call("OnLicFeeCreate");
		Assert.Contains("ebFeeGroup: Invalid value for Fee Group", Messages);
		// INS is a real group, but it is not paired with the ANN fee type, so a different message
		// is raised and nothing is stored.
		Host.Set("ebFeeGroup", "INS");
		Host.Call("OnLicFeeCreate");
		Assert.Contains("ebFeeGroup: Fee Group and Fee Type are not defined for each other", Messages);
		Assert.Equal(9, FeeCount);
	}

	[Fact]
	public void EndorsementFeesCarryTheEndorsement()
	{
		// The third argument opens the applet for endorsement 7, and the new fee stores that key.
		Host.Open("LicenseFeeCreateApplet", 2, 7);
		Host.Set("ebFeeDescription", "Annual Licence Fee");
		Host.Set("ebFeeCode", "ANN");
		Host.Call("OnFeeTextChange");
		Host.Call("OnLicFeeCreate");
		Assert.Contains("saved successfully", Messages);
		Assert.Equal(7, Scalar("SELECT EndorsementKey FROM Fee WHERE ApplicationFeeKey = 13"));
		var lic = new LicenseApplication { LicenseKey = 2 };
		lic.LoadByKey();
		// A refusal returns a code made of EnglishTraceKey plus the FeeResultCode value. Fee type
		// 2 is refused for endorsement 7, while fee type 3 is accepted.
		Assert.Equal(Welririx.Core.Exceptions.ErrorCode.EnglishTraceKey + (int)FeeResultCode.InvalidFeeTypeKeyCombination,
			lic.AddFee(new Fee { FeeType = 2, EndorsementKey = 7 }, null).Code);
		Assert.True(lic.AddFee(new Fee { FeeType = 3, EndorsementKey = 7 }, null).IsSuccess);
	}

	[Fact]
	public void PopupsFillTheForm()
	{
		Host.Open("LicenseFeeCreateApplet", 2);
		Host.Set("ebFeeDescription", "Sign");
		// The popup is seeded with the typed text "Sign" and switches the page to the description
		// popup.
		Host.Call("OnFeeDescPopup");
		Assert.Equal("LicenseFeeDescPopup.aspx", Page);
		Host.Select("gFeeTypes", 0);
		Host.Call("OnFeeTypeSelect");
		Assert.Equal("LicenseFeeCreate.aspx", Page);
		// Choosing row 0 returns to the create page and fills description, code, group and amount
		// together. Value is passed as a method group to read each control.
		Assert.Equal(new[] { "Sign Permit", "SIGN", "INS", "30" },
			new[] { "ebFeeDescription", "ebFeeCode", "ebFeeGroup", "ebFeeAmount" }.Select(Value).ToArray());
		Host.Call("OnFeeGroupPopup");
		// Row 2 of the group search is MISC. MISC is not defined for the SIGN type, so the later
		// save fails.
		Host.Select("gSearch", 2);
		Host.Call("OnSearchSelect");
		Assert.Equal("MISC", Value("ebFeeGroup"));
		Host.Call("OnLicFeeCreate");
		Assert.Contains("ebFeeGroup: Fee Group and Fee Type are not defined for each other", Messages);
	}
}
