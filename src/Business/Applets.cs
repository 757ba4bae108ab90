namespace CDRCommonApplet
{
	using System.Data;
	using System.Linq;
	using Welririx.CDR;
	using Welririx.Core;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;

	/// <summary>Base of the fee payment applets: the payee choice among the application's contacts.</summary>
	public abstract class CDRFeePayAppletBase : ChildVisualApplet
	{
		/// <summary>Lists the application's applicants in the grid and selects the responsible account holder.</summary>
		public Result SelectAndGetResponsibleAccountHolder(ICommonApplication app, Grid grid, out ICommonApplicant applicant)
		{
			applicant = null;
			DataSet ds;
			Result result = app.GetApplicants(out ds);
			if (result.HasFailed) return result;
			grid.AddData(ds.Tables[0]);
			result = app.GetRespAccountHolder(ref applicant);
			if (applicant != null)
			{
				object key = applicant.PrimaryKey;
				grid.State.Select(Enumerable.Range(0, grid.State.Rows.Count).Where(i => Equals(grid.State.Rows[i].Cells.First(c => c.Column.ID == "ApplicantKey").Value, key)));
			}
			return result;
		}

		/// <summary>The responsible account holder column shows only for application types that have one.</summary>
		public Result ShowHideRespAccountHolderGridColumn(Grid grid, CommonApplicationType type, object parent, string columnId)
		{
			GridColumn column = grid.State.Columns.FirstOrDefault(c => c.ID == columnId);
			if (column != null) column.Visible = type != CommonApplicationType.None;
			return Result.Success;
		}

		/// <summary>The billing receipt; only "CDR Billing" reaches it.</summary>
		public Result ShowRefundDetails(string refundKeys) { return Result.Failure(-1, "CDR Billing is not licensed"); }
	}
}

namespace Welririx.CDR.BusinessLicense
{
	using System.Data;
	using System.Linq;
	using Welririx.CDR;
	using Welririx.Core;
	using Welririx.Core.Data.Paging;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;

	/// <summary>Lists the fee types matching the one given; the picked row goes back to the caller.</summary>
	public class LicenseFeeDescPopupApplet : ChildVisualApplet
	{
		public Result InitView(object feeType, object hideFeeTypeForEndorsement)
		{
			SaveStateValue("FeeType", feeType);
			SaveStateValue("HideForEndorsement", hideFeeTypeForEndorsement);
			return OpenModalWindow(PagePath + "/LicenseFeeDescPopup.aspx", 600, 400, "Fee Types");
		}

		protected override Result InitialLoad()
		{
			DataSetPager pager;
			Result result = ((IFeeType)GetStateValue("FeeType")).GetFeeTypes(out pager);
			DataTablePager table = pager.Tables[0];
			if (GetStateValue<bool>("HideForEndorsement"))
				foreach (DataRow row in table.Rows.Cast<DataRow>().Where(r => (int)r["ForEndorsement"] != 1).ToList()) table.Rows.Remove(row);
			FindControl<Grid>("gFeeTypes").AddData(table);
			return result;
		}

		public Result OnFeeTypeSelect()
		{
			var state = (GridState)GetControlValue("gFeeTypes");
			if (state.SelectedRows.Count == 0) { OpenMessageBox("There is no fee type selected"); return Result.NoDataFound; }
			return CloseModalView(null, state);
		}

		public Result OnFeeTypeClose() { return CloseModalView(null); }
	}

	/// <summary>Lists the licences; the picked row goes back to the caller.</summary>
	public class LicensesPopupApplet : ChildVisualApplet
	{
		public override Result InitView(object newSearch) { return OpenModalWindow(PagePath + "/LicensesPopup.aspx", 600, 400, "Licences"); }

		protected override Result InitialLoad()
		{
			DataSet ds;
			Result result = new LicenseApplication().GetLicenses(out ds);
			FindControl<Grid>("gLicenses").AddData(ds.Tables[0]);
			return result;
		}

		public Result OnLicenseSelect()
		{
			var state = (GridState)GetControlValue("gLicenses");
			if (state.SelectedRows.Count == 0) { OpenMessageBox("There is no licence selected"); return Result.NoDataFound; }
			return CloseModalView(null, state);
		}

		public Result OnLicensesClose() { return CloseModalView(null); }
	}
}
