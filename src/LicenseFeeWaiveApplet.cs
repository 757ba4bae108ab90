namespace Welririx.CDR.BusinessLicense
{
	using System;
	using System.Collections;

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
	/// Partner class for LicenseFeeWaiveGrid.aspx.
	/// </summary>
	public class LicenseFeeWaiveApplet : ChildVisualApplet
	{

		#region Private Constant Declarations

		private const string m_Trade = "LicenseApplication";
		private const string ISHIDEINAPPLCHECKBOXVISIBLE_STATEVALUEID = "IsHideInApplicationVisible";

		#endregion Private Constant Declarations

		#region Private Declarations
		private decimal m_TotalSelectedFees = 0.0m;

        #endregion Private Declarations

        #region Constructor

        /// <summary>
        /// Default no-argument constructor.
        /// </summary>
        public LicenseFeeWaiveApplet()
		{
		}

        #endregion Constructor

        /// <summary>
        /// Stores a boolean value if the hide in application checkbox should be displayed
        /// or not.  Used in the applet state
        /// </summary>
        /// <returns></returns>
        public bool IsHideInApplCheckBoxVisible
        {
            get
            {
                // An unset state value reads as false instead of failing the typed read.
                return (GetStateValue(ISHIDEINAPPLCHECKBOXVISIBLE_STATEVALUEID) != null &&
                    GetStateValue<bool>(ISHIDEINAPPLCHECKBOXVISIBLE_STATEVALUEID));
            }
            set
            {
                this.SaveStateValue(ISHIDEINAPPLCHECKBOXVISIBLE_STATEVALUEID, value);
            }
        }

        #region Local overrides for ChildVisualApplet members

        /// <summary>
        /// Retrieves settings for this applet from the applet state
        /// </summary>
        /// <returns></returns>
        protected override Result RetrieveStateSettings()
		{
			Result result = base.RetrieveStateSettings();

			if (GetStateValue("TotalSelectedFees") != null)
				m_TotalSelectedFees = (decimal)GetStateValue("TotalSelectedFees");

			return result;
		}

		/// <summary>
		/// Saves settings for this applet to the applet state
		/// </summary>
		/// <param name="final"></param>
		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);

			// The running total is persisted so it survives between callbacks;
			// CleanUpStateSettings clears the same key.
			this.SaveStateValue("TotalSelectedFees", m_TotalSelectedFees);
		}

		/// <summary>
		/// Cleanup this applet's settings from the state
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();

			this.ClearStateValue("TotalSelectedFees");
            this.ClearStateValue(ISHIDEINAPPLCHECKBOXVISIBLE_STATEVALUEID);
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

			BusObjColl.Add(new BusObjPageItem("LicenseFeeWaiveGrid.aspx", "Welririx.CDR.BusinessLicense.LicenseApplication", m_Trade));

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
				result = LoadWaivableFees();

				// Without the billing license, the penalty button is hidden and the unpaid penalty
				// column is removed from the grid state.
				if (!CurrentUser.HasPurchasedServerLicense("CDR Billing"))
				{
					NavigationBar nbFeeWaive = FindControl<NavigationBar>("nbTradeFeeWaive");

					if (nbFeeWaive != null)
					{
						Button btnWaivePenalty = FindControl<Button>("btnWaivePenalty");
						if (btnWaivePenalty != null)
						{
							btnWaivePenalty.Visible = false;
						}
					}

					Grid gFeeWaiveGrid = FindControl<Grid>("gFeeWaiveGrid");
					GridState feeGridState = null;

					// On callbacks the Grid control may be absent, so its state is fetched from
					// the control values instead.
					if (gFeeWaiveGrid == null)
					{
						feeGridState = (Welririx.UI.Web.Controls.GridState)GetControlValueContaining("gFeeWaiveGrid");
					}
					else
					{
						feeGridState = gFeeWaiveGrid.State;
					}

					if (feeGridState != null)
					{
						GridColumn unpaidPenaltyAmtColumn = null;
						foreach (GridColumn gridColumn in feeGridState.Columns)
						{
							if (gridColumn.InternalColumnID == "TotalUnpaidPenaltyAmount")
							{
								unpaidPenaltyAmtColumn = gridColumn;
								break;
							}
						}

						if (unpaidPenaltyAmtColumn != null)
						{
							feeGridState.Columns.Remove(unpaidPenaltyAmtColumn);
						}
					}

				}

                // Determine whether or not the hide in application checkbox should be
                // visible on the screen
                ILicenseApplication BC = CompList.GetById<ILicenseApplication>(m_Trade);
                if (BC != null)
                {
					#region Security Set Up
					// Both paths must grant access: one by license type, one by the application's
					// current status code.
					string[] licenseTypeXpath = new string[]
							{ "CDR"
							, "Business License"
							, "Application Types"
							, BC.LicenseType.LicenseType
							, "License"
							, "View License"
							, "View Fees"
							, "Hide Fees"};
					
					string[] statusCodeXpath = new string[]
							{ "CDR"
							, "Business License"
							, "Status Codes"
							, "License"
							, "View License"
							, "View Fees"
							, "Hide Fees"
							, "Status"
							, BC.BusinessLicenseStatus.Code};
					
					bool canSeeHideCheckBx = CurrentUser.HasAccess(licenseTypeXpath)
						&& CurrentUser.HasAccess(statusCodeXpath);

					CheckBox cbHideInApplication = FindControl<CheckBox>("cbHideInApplication");
					if (cbHideInApplication != null)
					{
						cbHideInApplication.Visible = canSeeHideCheckBx;
					}
					// Kept in state so OnFeeWaive reads the checkbox only when the user was
					// allowed to see it; otherwise hide stays false.
					this.IsHideInApplCheckBoxVisible = canSeeHideCheckBx;
					#endregion
				}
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
				// objKey must be a boxed int or the cast throws and the error box is shown.
				int LicenseKey = (int)objKey;
				ILicenseApplication LApp = (ILicenseApplication)CompList.GetByID(m_Trade);

				LApp.LicenseKey = LicenseKey;
				result = LApp.LoadByKey();

				if (result.IsSuccess)
				{
					result = this.OpenWindow(PagePath + "/LicenseFeeWaiveGrid.aspx", 800, 636);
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
		/// Event handler for the fee grid.  Executed when an item has been selected
		/// </summary>
		/// <returns></returns>
		public Result OnFeeSelect()
		{
			Result result = Result.Success;
			ArrayList SelectedFeesList = new ArrayList();

			// GetSelectedFees leaves the list empty and the total unchanged when nothing is
			// selected, so the box keeps the previous total.
			GetSelectedFees(SelectedFeesList);

			const string p_Waive_EditBox = "ebTotalSelectedFees";
			SetControlValue(p_Waive_EditBox, m_TotalSelectedFees);

            if (CurrentUser.HasPurchasedServerLicense("CDR Billing"))
            {
                // Penalty waiving works on one fee at a time; zero or several selections disable
                // the button.
                if (SelectedFeesList.Count == 1)
                {
                    bool canWaivePenalty = false;
                    IFee fee = NewComponent<IFee>();
                    fee.ApplicationFeeKey = (int)SelectedFeesList[0];
                    fee.LoadByKey();

                    // The button is enabled only when the loaded fee has an unpaid penalty above
                    // zero.
                    if (fee.TotalUnpaidPenaltyAmount > 0.0m)
                    {
                        canWaivePenalty = true;
                    }

                    result += this.Page.AddCommand(new CmdSetInternalButtonDisabled("btnWaivePenalty", !canWaivePenalty));
                }
                else
                {
                    result += this.Page.AddCommand(new CmdSetInternalButtonDisabled("btnWaivePenalty", true));
                }
            }
			return result;
		}

		/// <summary>
		/// Function to close the fee grid window if the back button has been pressed
		/// </summary>
		/// <returns></returns>
		public Result OnFeeWaiveClose()
		{
			Result result = Result.Success;
			// Clearing the components before closing drops the loaded application so nothing stale
			// remains.
			CompList.Clear();
			result = this.CloseView(true);
			return result;
		}

		/// <summary>
		/// Function to handle the fee waiver button
		/// Commits the changes made to the grid.
		/// </summary>
		/// <returns></returns>

		public Result OnFeeWaive()
		{
			Result result = Result.Success;
			string strComment = null;

			if (ValidatePageControls())
			{
				ILicenseApplication BC = (ILicenseApplication)CompList.GetByID(m_Trade);
				if (BC != null)
				{
					ArrayList FeesList = new ArrayList();

					if (FeesList != null)
					{
						result = GetSelectedFees(FeesList);

						// NoDataFound means no rows were selected; that case shows a message and
						// waives nothing.
						if (result.IsSuccess && result.Code != Result.NoDataFound.Code)
						{
							bool hide = false;
                            if (this.IsHideInApplCheckBoxVisible)
                            {
                                hide = this.GetControlValueContaining<bool>("cbHideInApplication");
                            }

							strComment = (string)GetControlValue("ebWaiveComment");

							// Fees are waived by their ApplicationFeeKey values; the window closes
							// only when the waiver succeeds.
							result = BC.WaiveFees(FeesList, strComment, hide);
							if (result.IsSuccess)
							{
								result = OnFeeWaiveClose();
							}
						}
						else if (result.Code == Result.NoDataFound.Code)
						{
							string message = string.Empty;
							message = ServerApplication.Strings.LoadLocalString("NoSelectedFees", this);
							this.OpenMessageBox(message);
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Event handler for the waive line item penalty button. It executes waive penalty transaction for a
		/// particular fee
		/// </summary>
		/// <returns></returns>
		public Result OnWaiveLineItemPenalty()
		{
			Result result = Result.Success;
			ArrayList SelectedFeesList = new ArrayList();

			if (CurrentUser.HasPurchasedServerLicense("CDR Billing"))
			{
				GetSelectedFees(SelectedFeesList);

				if (SelectedFeesList.Count == 1)
				{
					IFee fee = NewComponent<IFee>();
					fee.ApplicationFeeKey = (int)SelectedFeesList[0];
					fee.LoadByKey();

					// Line item keys of 1 or less are treated as no line item, so no penalty
					// waiver is started.
					if (fee.LineItemKey > 1 && (fee.TotalUnpaidPenaltyAmount > 0.0m))
					{
						ILineItem lineItem = NewComponent<ILineItem>();
						lineItem.LineItemKey = fee.LineItemKey;
						lineItem.LoadByKey();

						result += CallChildApplet("Welririx.Billing.PenaltyRunWaivePenaltyApplet",
						new EventDelegate(OnWaiveLineItemPenaltyPopupClose), new object[] { lineItem, PenaltyRunType.PienaltyWaiverOnly, ServerApplication.GetDateNow() });
					}
				}
			}

			return result;
		}

		/// <summary>
		/// This is a post-close function delegate for the waive line item 
		/// penalty child applet.
		/// </summary>
		/// <param name="p_objParams">The penalty run type returned by the child applet</param>
		/// <returns>Success</returns>
		public Result OnWaiveLineItemPenaltyPopupClose(params object[] p_objParams)
		{
			Result result = Result.Success;

			// A call with no parameters leaves the window open.
			if (p_objParams.Length > 0)
			{
				PenaltyRunType penaltyRunWorkType = (PenaltyRunType)Enum.Parse(typeof(PenaltyRunType), p_objParams[0].ToString());
				// Any outcome other than a cancelled waiver closes this window so the caller
				// reloads the fees.
				if (penaltyRunWorkType != PenaltyRunType.WaiverCancelled)
				{
					result += OnFeeWaiveClose();
				}
			}

			return result;
		}
		#endregion CPB Life-Cycle

		#region CPB Helper Functions

        /// <summary>
        /// Function to retrieve the fees selected on the grid
        /// and store them in an arraylist
        /// </summary>
        /// <param name="SelectedFeesList">arraylist that receives the selected fee keys</param>
        /// <returns></returns>
        private Result GetSelectedFees(ArrayList SelectedFeesList)
		{
			Result result = Result.Success;
			const string p_FeeWaive_ControlID = "gFeeWaiveGrid";

			if (p_FeeWaive_ControlID != null)
			{
				// get the grid
				GridState gsFeeWaiveGrid = GetControlValue(p_FeeWaive_ControlID) as GridState;

				if (gsFeeWaiveGrid != null)
				{

					if (gsFeeWaiveGrid.SelectedRows.Count > 0)
					{
						// Total and list restart on every call, so repeated selections never add
						// up twice; e.g. selected fees of 25.00 and 10.50 give 35.50.
						m_TotalSelectedFees = 0.0m;
						SelectedFeesList.Clear();

						foreach (GridState.GridRow gwRow in gsFeeWaiveGrid.SelectedRows)
						{
							// A Fee component is created per row, but only its non-null result is
							// checked before reading cells.
							IFee feeCP = (IFee)Welririx.Core.ServerApplication.NewComponent("Welririx.CDR.Fee", null,
								CurrentUser); // initiate Fee busobj

							foreach (GridState.GridCell cell in gwRow.Cells)
							{
								if (feeCP != null && cell.Column.ID != null)
								{
									if (cell.Column.Bind.CompareTo("Fee.ApplicationFeeKey") == 0)
									{
										// Each selected row adds its key once; parse errors in key
										// or amount cells are not caught here.
										SelectedFeesList.Add(int.Parse(cell.Value.ToString()));
									}
									else if (cell.Column.Bind.CompareTo("Fee.TotalAmount") == 0)
									{
										decimal decSelectedFee = 0.0m;

										decSelectedFee = decimal.Parse(cell.Value.ToString());

										m_TotalSelectedFees += decSelectedFee;
									}
								}
							}
						}
					}
					else
					{
						result = Result.NoDataFound;
					}
				}
			}
			return result;
		}

        /// <summary>
        /// Helper Function to load the waivable fee data into the fee waive grid
        /// </summary>
        /// <param name="dsFeeData">dataset containing a waivable fee data table</param>
        /// <returns></returns>
        private Result LoadWaivableFeeData(DataSetPager dsFeeData)
		{
			Result result = Result.Success;
			const string p_FeeWaive_ControlID = "gFeeWaiveGrid";

			// Find the fee waive grid
			Grid gFeeWaiveGrid = (Grid)FindControl(p_FeeWaive_ControlID);

			if (dsFeeData.Tables.Count > 0)
			{
				DataTablePager dtb = dsFeeData.Tables[0];

				// Paging is turned off so every waivable fee appears and can be selected at once.
				dtb.AutoPage = false;
				// Add data to the WebGrid
				if (gFeeWaiveGrid != null)
				{
					if (result.IsSuccess)
					{
						gFeeWaiveGrid.AddData(dtb);
					}
				}
				else
				{
					GridState gsFeeWaiveGrid = (GridState)GetControlValue(p_FeeWaive_ControlID);

					if (gsFeeWaiveGrid != null
						&& result.IsSuccess)
					{
						gsFeeWaiveGrid.AddData(dtb);
					}
				}
			}
			return result;
		}

        /// <summary>
        /// Function calls a BC method to get the waivable fees and loads them into the grid.
        /// (This Function can be called on the screen's intitial load)
        /// </summary>
        /// <returns></returns>
        private Result LoadWaivableFees()
		{
			Result result = Result.Success;
			DataSetPager dsFeeData;
			ILicenseApplication LicenseApp = (ILicenseApplication)CompList.GetByID(m_Trade);

			// Application keys of 1 or less mean nothing is loaded; the grid stays empty and
			// success is returned.
			if (LicenseApp != null && LicenseApp.Application.ApplicationKey > 1)
			{
				result = LicenseApp.Application.GetWaivableFees(out dsFeeData, CDRProductFamily.Cashiering);

				if (result.IsSuccess)
				{
					result = LoadWaivableFeeData(dsFeeData);
				}
			}


			return result;
		}

		#endregion CPB Helper Functions
	}
}
