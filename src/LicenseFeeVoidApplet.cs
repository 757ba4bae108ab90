namespace Welririx.CDR.BusinessLicense
{
	using System;
	using System.Web.UI;
	using Welririx.Billing;
	using Welririx.Core;
	using Welririx.Core.Business;
	using Welririx.Core.Data;
	using Welririx.Core.Data.Paging;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web.Events;
	using Welririx.CDR;

	/// <summary>
	/// Partner class for LicenseFeeVoidGrid.aspx.
	/// </summary>
	public class LicenseFeeVoidApplet : ChildVisualApplet
	{

		#region Private Constant Declarations

		private const string m_Trade = "LicenseApplication";

		#endregion Private Constant Declarations

		#region Constructor

		/// <summary>
		/// Default no-argument constructor.
		/// </summary>
		public LicenseFeeVoidApplet()
		{
		}

		#endregion Constructor

		#region Local overrides for ChildVisualApplet members

		/// <summary>
		/// Retrieves settings for this applet from the applet state
		/// </summary>
		/// <returns></returns>
		protected override Result RetrieveStateSettings()
		{
			Result result = base.RetrieveStateSettings();

			return result;
		}

		/// <summary>
		/// Saves settings for this applet to the applet state
		/// </summary>
		/// <param name="final"></param>
		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);
		}

		/// <summary>
		/// Cleanup this applet's settings from the state
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
		}

		/// <summary>
		/// Initializes and loads components, sets default values for 
		/// applet properties.
		/// </summary>
		/// <returns></returns>
		protected override Result SetDefaultValues()
		{
			Result result = Result.Success;
			try
			{
				result = base.SetDefaultValues();

				if (CompList != null)
				{
					CompList.Clear();
				}
				// The component is registered under m_Trade; InitView, LoadFeePayments and
				// OnFeeVoidPayment all look it up by that same ID, so the two must stay in step.
				CompList.Add(NewComponent("Welririx.CDR.BusinessLicense.LicenseApplication"
					, Context.CurrentUser), m_Trade);
			}
			catch (System.Exception ex)
			{
				OpenErrorBox(ex);
			}
			return result;
		}

		/// <summary>
		/// Gets main BusObjs to put on the grids/screens.
		/// SHOULD ONLY CONTAIN ONE BusObj SETTINGS!! IF MORE THAN ONE BusObj
		/// THEN YOU MUST INHERIT FROM ParentVisualApplet AND SET
		/// TAB LABELS!!
		/// </summary>
		/// <param name="BusObjColl"></param>
		/// <returns></returns>
		public override Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
		{

			BusObjColl = new BusObjPageCollection();

			BusObjColl.Add(new BusObjPageItem("LicenseFeeVoidGrid.aspx", "Welririx.CDR.BusinessLicense.LicenseApplication", m_Trade));

			return Result.Success;
		}

		/// <summary>
		/// Loads asynchonous data after the inital page load in OnLoad().
		/// Screen will be refreshed automatically.
		/// </summary>
		/// <returns></returns>
		protected override Result InitialLoad()
		{
			Result result = Result.Success;

			result += base.InitialLoad();

			if (result.IsSuccess)
			{
				result = LoadFeePayments();
			}

			return result;
		}

		/// <summary>
		/// Called from OnLoad the first time applet is loaded
		/// Setup each component using parent key to call LoadByKey
		/// </summary>
		/// <param name="objKey"></param>
		/// <returns></returns>
		public override Result InitView(object objKey)
		{
			Result result = Result.Success;
			try
			{
				// objKey must be a boxed int; any other type throws here and the error box is
				// shown instead of the window.
				int LicenseKey = (int)objKey;
				ILicenseApplication LApp = (ILicenseApplication)CompList.GetByID(m_Trade);

				LApp.LicenseKey = LicenseKey;
				// The window opens only after the application loads, so the grid query in
				// InitialLoad has a loaded application key to use.
				result = LApp.LoadByKey();

				if (result.IsSuccess)
				{
					result = this.OpenWindow(PagePath + "/LicenseFeeVoidGrid.aspx", 800, 636);
				}
			}
			catch (System.Exception ex)
			{
				OpenErrorBox(ex);
			}

			return result;
		}

		#endregion Local overrides for ChildVisualApplet members

		#region CPB Life-Cycle

		/// <summary>
		/// Function to reload Fee Grid after the fee void
		/// </summary>
		/// <returns></returns>
		public Result OnFeeVoidClose()
		{
			CompList.Clear();
			return this.CloseView(true);
		}

		/// <summary>
		/// Function to handle the fee void button
		/// Commits the changes made to the grid.
		/// </summary>
		/// <returns></returns>
		public Result OnFeeVoidPayment()
		{
			Result result = Result.Success;
			int nPaymentKey = 0;

			if (ValidatePageControls())
			{
				result = GetSelectedFeePayment(out nPaymentKey);

				// GetSelectedFeePayment returns key 1 with NoDataFound when nothing is selected;
				// keys of 1 or less never reach VoidPayment.
				if (result.Code != Result.NoDataFound.Code && nPaymentKey > 1)
				{
					ILicenseApplication BC = (ILicenseApplication)CompList.GetByID(m_Trade);
					// A fresh FeePayment component carries only the key; VoidPayment receives it
					// with no other fields set by this screen.
					IFeePayment PaymentCP = (IFeePayment)Welririx.Core.ServerApplication.NewComponent("Welririx.CDR.FeePayment", null,
						CurrentUser); // initate FeePayment busobj

					if (BC != null && PaymentCP != null)
					{
						PaymentCP.PaymentKey = nPaymentKey;

						if (PaymentCP.PaymentKey > 1)
						{
							result = BC.VoidPayment(PaymentCP);

							if (result.IsSuccess)
							{
								// The window closes only on a successful void; on failure it stays
								// open and the failed result is returned.
								OnFeeVoidClose();
							}
						}
					}
				}
			}

			return result;
		}
		#endregion CPB Life-Cycle

		#region CPB Implementation Helper Functions

		/// <summary>
		/// Function to retrieve the payment key of the selected fee payment
		/// </summary>
		/// <param name="nPaymentKey">output variable used to return the payment key number for the void payment transaction</param>
		/// <returns></returns>
		private Result GetSelectedFeePayment(out int nPaymentKey)
		{
			Result result = Result.Success;

			const string p_FeeVoidGrid_ControlID = "gFeeVoidGrid";
			string feePaymentKeyBind = "FeePayment.PaymentKey";

			nPaymentKey = 0;

			if (p_FeeVoidGrid_ControlID != null)
			{
				// get the grid
				GridState gsFeeVoidGrid = GetControlValue(p_FeeVoidGrid_ControlID) as GridState;

				if (gsFeeVoidGrid != null)
				{
					if (gsFeeVoidGrid.SelectedRows.Count > 0)
					{
						// With several rows selected, the last row's key overwrites the earlier
						// ones, so only one payment is voided.
						foreach (GridState.GridRow gwRow in gsFeeVoidGrid.SelectedRows)
						{
							foreach (GridState.GridCell cell in gwRow.Cells)
							{
								// Columns are matched by their Bind path, not their ID; a non-null
								// ID is only a guard, so renaming the bind breaks the lookup.
								if (cell.Column.ID != null && cell.Column.Bind.CompareTo(feePaymentKeyBind) == 0)
								{
									// int.Parse throws on a null or non-numeric cell value;
									// nothing here catches it.
									nPaymentKey = int.Parse(cell.Value.ToString());
								}
							}
						}
					}
					else
					{
						OpenMessageBox("There is no selected payment");
						// Sets 1 rather than 0 so the caller's "greater than 1" test rejects it
						// along with the NoDataFound code.
						nPaymentKey = 1;

						result = Result.NoDataFound;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Helper Function to load the Fee Payment data into the fee void grid
		/// </summary>
		/// <param name="dsFeePaymentData">dataset containing a fee payment data table</param>
		/// <returns></returns>
		private Result LoadFeePaymentData(DataSetPager dsFeePaymentData)
		{
			Result result = Result.Success;
			const string p_FeeVoidGrid_ControlID = "gFeeVoidGrid";

			// Find the fee void grid
			Grid gFeeVoidGrid = (Grid)FindControl(p_FeeVoidGrid_ControlID);
			// The Grid control exists on the first render; on later callbacks only its GridState
			// is reachable, so data goes to whichever is present.
			if (gFeeVoidGrid != null)
			{
				// Only the first table of the dataset is shown; an empty dataset leaves the grid
				// unchanged and still returns success.
				if (dsFeePaymentData.Tables.Count > 0)
				{
					DataTablePager dtb = dsFeePaymentData.Tables[0];

					gFeeVoidGrid.AddData(dtb);
				}
			}
			else
			{
				GridState gsFeeVoidGrid = (GridState)GetControlValue(p_FeeVoidGrid_ControlID);

				if (gsFeeVoidGrid != null)
				{
					if (dsFeePaymentData.Tables.Count > 0)
					{
						DataTablePager dtb = dsFeePaymentData.Tables[0];

						gsFeeVoidGrid.AddData(dtb);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Function calls a BC method to get the fee payments and loads them into the grid.
		/// (This Function can be called on the screen's intitial load)
		/// </summary>
		/// <returns></returns>
		private Result LoadFeePayments()
		{
			Result result = Result.Success;
			DataSetPager dsFeePaymentData;
			ILicenseApplication LicenseApp = (ILicenseApplication)CompList.GetByID(m_Trade);

			// Application keys of 1 or less are treated as not loaded, and the grid is left empty
			// with a success result.
			if (LicenseApp != null && LicenseApp.Application.ApplicationKey > 1)
			{
				result = LicenseApp.Application.GetAwaitingFeePayments(out dsFeePaymentData, CDRProductFamily.Cashiering);

				if (result.IsSuccess)
				{
					result = LoadFeePaymentData(dsFeePaymentData);
				}
			}

			return result;
		}
		#endregion CPB Implementation Helper Functions

	}
}
