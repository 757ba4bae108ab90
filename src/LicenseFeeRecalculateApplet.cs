/*
 * Drives a fee-recalculation window for a license application. SetDefaultValues registers one
 * LicenseApplication component under the m_Trade key. InitView loads that application by the key
 * it is given and opens LicenseFeeRecalculateGrid.aspx. InitialLoad fills the gFeeRecalcGrid grid
 * with the application's unpaid license fees. OnFeeRecalculate collects the fee keys of the
 * selected grid rows, has the application recalculate them, and then closes the view through
 * OnFeeRecalcClose, which empties the component list.
 */
using System;
using System.Data;
using Welririx.Core;
using Welririx.Core.WhatIf;
using Welririx.Core.Security.UserAdmin;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using System.Collections;
using Welririx.CDR;
using Welririx.Utility;


namespace Welririx.CDR.BusinessLicense
{
	/// <summary>
	/// Summary description for LicenseFeeRecalculateApplet.
	/// </summary>
	public class LicenseFeeRecalculateApplet : Welririx.UI.Web.ChildVisualApplet
	{
	
		/// <summary>
		/// The component is registered, fetched and named in the page collection under this one ID,
		/// so every use must match.
		/// </summary>
		private const string m_Trade = "LicenseApplication";


		public LicenseFeeRecalculateApplet() : base()
		{
		
		}


		/// <summary>
		/// Add the component needed by the applet
		/// </summary>
		/// <returns></returns>
		protected override Result SetDefaultValues()
		{
			Result result = Result.Success;

			try
			{
				// If anything below throws, the error is shown in a box and the method returns the
				// result from before the throw, which is Success if the base call itself threw.
				result = base.SetDefaultValues();
				if(null != CompList)
				{
					CompList.Clear();
				}
				// The list is cleared first, so it holds only this component, created for the
				// current user and registered under m_Trade.
				CompList.Add(NewComponent("Welririx.CDR.BusinessLicense.LicenseApplication", Context.CurrentUser),m_Trade);
			}
			catch(Exception ex)
			{
				OpenErrorBox(ex);
			}
			return result;
		}


		/// <summary>
		/// Specify the page collection for this applet (main applet is only)
		/// </summary>
		/// <param name="BusObjColl"></param>
		/// <returns></returns>
		public override Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
		{
			BusObjColl = new BusObjPageCollection();

			// Ties the recalculation grid page to the LicenseApplication component registered
			// under m_Trade.
			BusObjColl.Add(new BusObjPageItem("LicenseFeeRecalculateGrid.aspx","Welririx.CDR.BusinessLicense.LicenseApplication", m_Trade));

			return Result.Success;
		}


		/// <summary>
		/// Initialize page data
		/// </summary>
		/// <returns></returns>
		protected override Result InitialLoad()
		{
			Result result = Result.Success;
			// Unpaid fees are loaded only when base initialisation succeeds; otherwise the failed
			// base result is returned as it is.
			result += base.InitialLoad();

			if(result.IsSuccess)
			{
				result = LoadAllUnpaidFees();
			}
			return result;		
		}


		/// <summary>
		/// Initialize the view for the key specified
		/// </summary>
		/// <param name="objKey"></param>
		/// <returns></returns>
		public override Result InitView(object objKey)
		{
			Result result = Result.Success;

			try
			{
				// objKey must be a boxed int. Any other type throws, the catch shows an error box,
				// and the Success set above is returned.
				int nKey = (int)objKey;
				ILicenseApplication LicenseApp = (ILicenseApplication) CompList.GetByID(m_Trade);
				LicenseApp.LicenseKey = nKey;
				result = LicenseApp.LoadByKey();
				if(result.IsSuccess)
				{
					// The grid window opens only after LoadByKey succeeds for this key.
					result = OpenWindow(PagePath + "/LicenseFeeRecalculateGrid.aspx",800,636);
				}
			}
			catch(Exception ex)
			{
				OpenErrorBox(ex);
			}

			return result;
		}


		public Result OnFeeRecalcClose()
		{
			Result result = Result.Success;
			
			// Clearing the list drops the LicenseApplication, which stays absent until
			// SetDefaultValues registers it again.
			CompList.Clear();
			result = CloseView(true);
			
			return result;
		}

		public Result OnFeeRecalculate()
		{
			Result result = Result.Success;
			
			// If no component is found under m_Trade, nothing is recalculated and Success is
			// returned.
			ILicenseApplication LicenseApp = (ILicenseApplication) CompList.GetByID(m_Trade);
			if(null != LicenseApp)
			{
				//Use params to process selected fees for recalculation
				ArrayList	SelectedFeesList = new ArrayList();
				if(null != SelectedFeesList)
				{
					result = GetSelectedFees(SelectedFeesList);
					// GetSelectedFees reports an empty selection as NoDataFound. Excluding that
					// code stops RecalculateFees from running on an empty list and leaves the
					// window open.
					if(result.IsSuccess
						&& result.Code != Result.NoDataFound.Code)
					{
						result = LicenseApp.RecalculateFees(SelectedFeesList);
						if(result.IsSuccess)
						{
							// The window closes only after a successful recalculation; a failed
							// recalculation returns its result and the view stays open.
							result = OnFeeRecalcClose();
						}
					}
				}
			}
			return result;
		}


		/// <summary>
		/// Get the list of selected fees to be recalculated.
		/// </summary>
		/// <param name="SelectedFeesList">List of fees to be recalculated</param>
		/// <returns></returns>
		private Result GetSelectedFees(ArrayList SelectedFeesList)
		{
			Result result = Result.Success;
			// Must match the grid ID that LoadFeeData fills.
			string LayoutId = "gFeeRecalcGrid";
			if(null != LayoutId)
			{
				//look for the grid control
				GridState gstate = GetControlValue(LayoutId) as GridState;
				if(null != gstate)
				{
					//iterator thru each row	
					if(gstate.SelectedRows.Count>0)
					{
						SelectedFeesList.Clear();
						foreach(GridState.GridRow row in gstate.SelectedRows)
						{
							foreach (GridState.GridCell cell in row.Cells)
							{		
								if (cell.Column.ID != null)
								{
									//get the FeeKey
									if (cell.Column.Bind.CompareTo("Fee.ApplicationFeeKey") == 0)
									{
										// Only the cell bound to Fee.ApplicationFeeKey is kept, so
										// each selected row adds one integer key; a row whose key
										// cell holds 42 adds 42. int.Parse throws on a non-numeric
										// value, and nothing here catches that.
										SelectedFeesList.Add(int.Parse(cell.Value.ToString()));
									}
								}
							}
						}
					}
					else
					{
						OpenMessageBox("There are no selected fees");
						// This code makes OnFeeRecalculate skip the recalculation after the
						// message has been shown.
						result = Result.NoDataFound;
					}
				}
			}
			return result;
		}

		private Result LoadFeeData(DataSet dsFeeData)
		{
			Result result = Result.Success;

			string LayoutId = "gFeeRecalcGrid";

			// When the grid control is on the page, rows go straight into it; otherwise they go
			// into the grid's saved state.
			Grid grid = (Grid)this.FindControl(LayoutId);
			if(grid != null)
			{
				// Only the first table of the DataSet is used, and a DataSet with no tables loads
				// nothing.
				if(dsFeeData.Tables.Count>0)
				{
					DataTable dt = dsFeeData.Tables[0];
					grid.AddData(dt);
				}
			}
			else
			{
				GridState gstate = (GridState)this.GetControlValue(LayoutId);
				if(gstate != null)
				{
					if(dsFeeData.Tables.Count>0)
					{
						DataTable dt = dsFeeData.Tables[0];
						gstate.AddData(dt);
					}
				}
			}
			return result;
		}

		private Result LoadAllUnpaidFees()
		{
			Result result = Result.Success;
			DataSet dsFees;
			
			ILicenseApplication LicenseApp = (ILicenseApplication) CompList.GetByID(m_Trade);

			// An application key of 1 or less counts as no loaded application, so no fees are
			// fetched and Success is returned.
			if(null != LicenseApp
			   && LicenseApp.Application.ApplicationKey > 1)
			{
				// Requests the unpaid fees of the Licenses product family, with both flags set to
				// false.
				result = LicenseApp.Application.GetUnpaidFees(out dsFees,CDRProductFamily.Licenses,false,false);
				if(result.IsSuccess)
				{
					result = LoadFeeData(dsFees);
				}
			}			
			return result;
		}
	}
}
