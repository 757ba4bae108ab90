/*
 * Drives a license fee payment confirmation flow through three pages: a grid of payments awaiting
 * confirmation, a detail page where an amount is confirmed, and a receipt. SetDefaultValues puts a
 * license application component and a fee payment component in CompList and saves an empty page
 * stack in state. InitView then loads the application by key and opens the grid page. Each
 * navigation step pushes its page file name onto that stack, and InitialLoad reads the top entry
 * to decide whether to fill the payments grid or load the selected payment into the detail or
 * receipt view. The grid's Next action stores the chosen payment key in state, and the detail page
 * stores the confirm edit box's client ID. Confirming adds the entered amount to the payment's
 * confirmed total before ConfirmPayment is called; Previous pops the stack and Close empties
 * CompList.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.KernelTrace;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.CDR;

namespace Welririx.CDR.BusinessLicense
{
	/// <summary>
	/// Keeps its navigation and selection in applet state under the keys below, and its business
	/// objects in CompList under the IDs below.
	/// </summary>
	public class LicenseFeeConfirmApplet : Welririx.UI.Web.ChildVisualApplet
	{
        /// <summary>
        /// CompList ID of the license application component; it also tags the grid page entry in
        /// the page collection.
        /// </summary>
        private const string m_Trade = "LicenseApplication";
		/// <summary>
		/// CompList ID of the fee payment component that is loaded, confirmed and shown on the
		/// detail and receipt pages.
		/// </summary>
		private const string m_FeePayment = "FeePayment";
		/// <summary>
		/// State key of a Stack of page file names; the top entry is the page currently shown.
		/// </summary>
		private const string m_PageNav = "PageNav";
		/// <summary>
		/// State key of the integer key of the payment picked on the grid; 1 is stored when nothing
		/// is selected, and SetPaymentData's greater-than-1 test then skips loading.
		/// </summary>
		private const string m_PaymentKey = "PaymentKey";
		/// <summary>
		/// State key of the ClientID of the ebConfirmAmt edit box, saved by SetPaymentData and used
		/// by CalculateAmountConfirmed to find the posted value.
		/// </summary>
		private const string m_ConfirmAmtID = "ConfirmAmtID";

        public LicenseFeeConfirmApplet()
        {
        }

        protected override Welririx.Core.Result RetrieveStateSettings()
        {
            Result result = base.RetrieveStateSettings();
            return result;
        }

        protected override void SaveStateSettings(Boolean final)
        {
 			base.SaveStateSettings(final);
		}

		/// <summary>
		/// Removes the three state entries this class saves itself, after the base cleanup.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
            base.CleanUpStateSettings();
			this.ClearStateValue(m_PageNav);
			this.ClearStateValue(m_PaymentKey);
			this.ClearStateValue(m_ConfirmAmtID);
		}

		/// <summary>
		/// Resets the applet: an empty page stack replaces any earlier one, and CompList is emptied
		/// and refilled with the license application and fee payment components. Exceptions are
		/// shown in an error box and do not change the returned result.
		/// </summary>
		protected override Result SetDefaultValues()
		{
            Result result = Result.Success;
			try
			{
				Stack stackPages = new Stack();
				if (stackPages != null)
				{
					this.SaveStateValue(m_PageNav, stackPages);
				}

				result = base.SetDefaultValues();

				if (CompList != null)
				{
					CompList.Clear();
				}

                // Every later lookup by m_Trade casts this entry to ILicenseApplication.
                CompList.Add(this.NewComponent("Welririx.CDR.BusinessLicense.LicenseApplication", Context.CurrentUser), m_Trade);

				if (CompList.GetByID(m_FeePayment) == null)
				{
					IFeePayment objFeePayment = (IFeePayment)ServerApplication.NewComponent("Welririx.CDR.FeePayment", null, CurrentUser);
					if (objFeePayment != null)
						CompList.Add(objFeePayment, m_FeePayment);
				}
			}
			catch (Exception ex)
			{
				this.OpenErrorBox(ex);
			}

			return result;
		}

		/// <summary>
		/// The receipt page is not listed here; it is reached only through OnFeePaymentConfirm.
		/// </summary>
		public override Welririx.Core.Result GetMainBusObjPageCollection(out Welririx.UI.Web.BusObjPageCollection BusObjColl)
		{
			BusObjColl = new BusObjPageCollection();

			// Add the appropriate pages for this applet
			// The GetMainBusObjPageCollection method is used to determine which pages should be displayed in
			// the Navigation Bar when the applet is active.
			BusObjColl.Add(new BusObjPageItem(GetPageURL("LicenseFeeConfirmGrid.aspx"), "Welririx.CDR.BusinessLicense.LicenseApplication", m_Trade));
			BusObjColl.Add(new BusObjPageItem(GetPageURL("LicenseFeeConfirmDetail.aspx"), "Welririx.CDR.BusinessLicense.LicenseApplication", m_FeePayment));

			return Result.Success;
		}

		#region VisualLifeCycle
		/// <summary>
		/// Runs after the base load and picks its work by the page on top of the stack. The grid
		/// page loads payments awaiting confirmation, while detail and receipt both go through
		/// SetPaymentData, which branches on the page name. Any other page keeps the base result.
		/// </summary>
		protected override Result InitialLoad()
		{
            Result result = Result.Success;
            result += base.InitialLoad();
			if (result.IsSuccess)
			{
                String sCurPage = GetCurrentPage();

				if (sCurPage.CompareTo("LicenseFeeConfirmGrid.aspx") == 0)
				{
					result = this.LoadFeePayments();
				}
				else if (sCurPage.CompareTo("LicenseFeeConfirmDetail.aspx") == 0)
				{
					result = this.SetPaymentData(sCurPage);
				}
				else if (sCurPage.CompareTo("LicenseFeeConfirmReceipt.aspx") == 0)
				{
					result = this.SetPaymentData(sCurPage);
				}
			}

			return result;
		}

		/// <summary>
		/// objKey must be a boxed int license key. The application is loaded by that key, and only
		/// on success is the grid page opened in an 800 by 636 window and pushed as the current
		/// page. Exceptions, including a failed cast, are shown in an error box.
		/// </summary>
		public override Result InitView(Object objKey)
		{
            Result result = Result.Success;
			try
			{
				int iLicKey = (int)objKey;
                ILicenseApplication objLicenseApplication = (ILicenseApplication)CompList.GetByID(m_Trade);
                objLicenseApplication.LicenseKey = iLicKey;
                result = objLicenseApplication.LoadByKey();
				if (result.IsSuccess)
				{
					result = OpenWindow(this.PagePath + "/LicenseFeeConfirmGrid.aspx", 800, 636);					
					AddCurrentPage("LicenseFeeConfirmGrid.aspx");
				}
			}
			catch (Exception ex) 
			{
				this.OpenErrorBox(ex);
			}

			return result;
		}
		#endregion VisualLifeCycle


        /// <summary>
        /// Pushes a page file name so GetCurrentPage and InitialLoad treat it as current; nothing
        /// is pushed if the stack is missing from state.
        /// </summary>
        private void AddCurrentPage(String sCurrentPageUrl)
		{
			Stack stackPages =  ((Stack)this.GetStateValue(m_PageNav));
			if (stackPages != null)
			{
				stackPages.Push(sCurrentPageUrl);
			}
		}

		/// <summary>
		/// Drops the current page and returns the one beneath it without removing it, so it
		/// becomes current. Peek throws if the stack held only one page, for example when
		/// Previous is used on the grid page.
		/// </summary>
		private String GetPreviousPage()
		{						
			String sPreviousPageUrl = "";
			Stack stackPages =  ((Stack)this.GetStateValue(m_PageNav));
			if (stackPages != null)
			{				
				stackPages.Pop();
				sPreviousPageUrl = (String)stackPages.Peek();
			}

			return sPreviousPageUrl;
		}

		/// <summary>
		/// Returns the top page name without removing it, or an empty string if no stack is in
		/// state. Stack.Peek throws on an empty stack, so at least one page must have been pushed.
		/// </summary>
		private String GetCurrentPage()
		{			
			String sCurPageUrl = "";
			Stack stackPages =  ((Stack)this.GetStateValue(m_PageNav));
			if (stackPages != null)
			{
				sCurPageUrl = (String)stackPages.Peek();
			}
			
			return sCurPageUrl;
		}

		/// <summary>
		/// Empties CompList before closing the view, so no loaded application or payment stays
		/// behind.
		/// </summary>
		[MethodInfo("Close", "Invoke the OnClose method.", true)]
		public Result OnFeeConfirmClose()
		{
			// Clear Buslists
			CompList.Clear();

			// Close the view
			return CloseView(true);
		}

		[MethodInfo("Previous",
			  "Invoke the Previous Page method.",
			  true)]
		public void OnFeeConfirmPrevious()
		{			
			String sPreviousPage = "";			
			String sUrl = "";
						 
			//get previous page
			sPreviousPage = this.GetPreviousPage();

			// Only when a previous page exists: navigate to it. GetPreviousPage left it as the
			// top entry after popping the current page, so it is current again.
			if (sPreviousPage.Length > 0)
			{
				// Stack entries are bare file names, so the applet's page path is prefixed.
				sUrl = this.PagePath + "/" + sPreviousPage;
				SetViewPage(sUrl);
			}
		}

		#region FeePaymentConfirmGridPage
		/// <summary>
		/// Stores the selected payment key and moves to the detail page. When no row is selected,
		/// GetSelectedFeePayment returns NoDataFound and the grid stays in place. The detail page
		/// is pushed only after navigation is requested.
		/// </summary>
		[MethodInfo("FeeConfirmGridNext",
			  "Invoke the OnNext method in the fee payment confirmation grid page.",
			  true)]
        public Result OnFeeConfirmGridNext()
		{
            Result result = Result.Success;
			
			result = GetSelectedFeePayment();
			if (result.Code != Result.NoDataFound.Code)
			{
				SetViewPage(this.PagePath + "/LicenseFeeConfirmDetail.aspx");
				AddCurrentPage("LicenseFeeConfirmDetail.aspx");
			}

			return result;
		}
		#endregion FeePaymentConfirmGridPage

		#region FeePaymentConfirmDetailPage

		/// <summary>
		/// Adds the amount typed into the confirm edit box to the payment's confirmed total, but
		/// only if the sum does not exceed the payment amount. Example: PaymentAmount 100,
		/// AmountConfirmed 40 and a typed 60 give 100, which is accepted and stored; a typed 70
		/// gives 110, which shows a message and returns false without changing the payment. A
		/// missing posted value counts as zero, and true is returned when no fee payment component
		/// exists.
		/// </summary>
		public bool CalculateAmountConfirmed()
		{
			bool bConfirmed = true;

			IFeePayment objFeePayment = (IFeePayment)CompList.GetByID(m_FeePayment);
			if (objFeePayment != null)
			{
				decimal dmConfirmBalance = decimal.Zero;
				decimal dmCalcConfirmBalance = decimal.Zero;
				
				// The saved ClientID may differ from the posted key, so GetDecoratedID looks up
				// the full key that ends with it.
				String sConfirmAmtID = (String)this.GetStateValue(m_ConfirmAmtID);
				String sTemp = GetDecoratedID(sConfirmAmtID);
				object objValue = GetControlValue(sTemp);
				if (objValue != null)
				{					
					dmConfirmBalance = (decimal)objValue;
				}

				dmCalcConfirmBalance = objFeePayment.AmountConfirmed + dmConfirmBalance;
				if (dmCalcConfirmBalance <= objFeePayment.PaymentAmount)
				{
					objFeePayment.AmountConfirmed = objFeePayment.AmountConfirmed + dmConfirmBalance;
				}
				else
				{
					bConfirmed = false;
					this.OpenMessageBox("Invalid Confirmed Amount - The total confirmed amount is greater than the payment amount");
				}
			}

			return bConfirmed;
		}
				

		/// <summary>
		/// Reloads the payment from its key, set earlier by SetPaymentData, so the entered amount
		/// is added to the stored confirmed total; the license application is then asked to confirm
		/// it. Only a successful confirmation moves to the receipt page and pushes it. A rejected
		/// amount leaves the page as is and returns the load result.
		/// </summary>
		[MethodInfo("NextFeePayment",
			  "Invoke the Next method in the fee payment confirmation page.",
			  true)]
        public Result OnFeePaymentConfirm()
		{
            Result result = Result.Success;

			bool bConfirmed = true;
           
			ILicenseApplication objLicenseApplication = (ILicenseApplication)CompList.GetByID(m_Trade);
			IFeePayment objFeePayment = (IFeePayment)CompList.GetByID(m_FeePayment);         

            if (objLicenseApplication != null && objFeePayment != null)
			{
                result = objFeePayment.LoadByKey();

				if (result.IsSuccess)
				{
					bConfirmed = CalculateAmountConfirmed();
					if (bConfirmed && objFeePayment.AmountConfirmed <= objFeePayment.PaymentAmount)
					{
						result = objLicenseApplication.ConfirmPayment(objFeePayment);
						if (result.IsSuccess)
						{
							SetViewPage(this.PagePath + "/LicenseFeeConfirmReceipt.aspx");
							AddCurrentPage("LicenseFeeConfirmReceipt.aspx");
						}				
					}
				}					
			}

			return result;
		}

		#endregion FeePaymentConfirmDetailPage

		#region PrivateMethods

		/// <summary>
		/// Returns the first ControlValues key that ends with sID, in enumeration order, or an
		/// empty string if none does. The match is by suffix, so any key sharing that ending can be
		/// picked.
		/// </summary>
		private String GetDecoratedID(String sID)
		{
			String sUID = "";
			String sDecID = "";

			IDictionaryEnumerator en = VContext.ControlValues.GetEnumerator();
			if (en != null)
			{
				while (en.MoveNext())
				{
					sDecID = en.Key.ToString();
					if (sDecID.EndsWith(sID))
					{
						sUID = sDecID;
						break;
					}
				}
			}
			
			return sUID;
		}
		
		#region FeePaymentConfirmGridPage
		/// <summary>
		/// Reads the grid's posted state and saves the PaymentKey cell of each selected row, so
		/// with several rows selected the last one enumerated wins. With no selection it shows a
		/// message, stores 1 as the payment key and returns NoDataFound. If the grid state is
		/// absent, Success is returned and nothing is saved.
		/// </summary>
		private Result GetSelectedFeePayment()
		{
            Result result = Result.Success;
			
			String sGridID = "gFeeConfirmGrid";
			if (sGridID != null)
			{
				GridState grdState = (this.GetControlValue(sGridID)) as GridState;
				if (grdState != null)
				{
					// Check which rows are selected
					if (grdState.SelectedRows.Count > 0)
					{			
						GridState.GridRow oRow;
						IEnumerator Enumerator = grdState.SelectedRows.GetEnumerator();
						while (Enumerator.MoveNext())
						{
							oRow = (GridState.GridRow)Enumerator.Current;
			
							foreach (GridState.GridCell oCell in oRow.Cells)
							{
								if (oCell.Column.ID != null)
								{
									// Cells are matched by their bound field, not by position, so
									// the grid's column order does not matter here.
									if (oCell.Column.Bind.CompareTo("FeePayment.PaymentKey") == 0)
									{
										int key = Int32.Parse(oCell.Value.ToString());
										SaveStateValue(m_PaymentKey, key);
									}
								}
							}
						}
					}
					else
					{
						this.OpenMessageBox("There is no selected payment");
						this.SaveStateValue(m_PaymentKey, 1);
						result = Result.NoDataFound;
					}
				}
			}
							
			return result;
		}

        /// <summary>
        /// Fills the payments grid from the first table of the pager, preferring the live Grid
        /// control and falling back to its posted GridState. A data set with no tables adds
        /// nothing.
        /// </summary>
        private Result LoadFeePaymentData(Welririx.Core.Data.Paging.DataSetPager dsFeePaymentData)
		{
            Result result = Result.Success;

			String sGridID = "gFeeConfirmGrid";
            Welririx.UI.Web.Controls.Grid feeConfirmGrid = (Welririx.UI.Web.Controls.Grid)this.FindControl(sGridID);
			if (feeConfirmGrid != null)
			{
				if (dsFeePaymentData.Tables.Count > 0)
				{
                    Welririx.Core.Data.Paging.DataTablePager myDataTable = dsFeePaymentData.Tables[0];
					feeConfirmGrid.AddData(myDataTable);
				}
			}
			else
			{
				GridState feeConfirmGridState = (GridState)this.GetControlValue(sGridID);
				if (feeConfirmGridState != null)
				{
					if (dsFeePaymentData.Tables.Count > 0)
					{
                        Welririx.Core.Data.Paging.DataTablePager myDataTable = dsFeePaymentData.Tables[0];
						feeConfirmGridState.AddData(myDataTable);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Loads payments awaiting confirmation for the current application in the Licenses product
		/// family, but only when its application key is greater than 1. Otherwise the grid is left
		/// empty and Success is returned.
		/// </summary>
		private Result LoadFeePayments()
		{
            Result result = Result.Success;

            Welririx.Core.Data.Paging.DataSetPager dsFeePaymentAwaitingConfirm;
            ILicenseApplication objLicenseApplication = (ILicenseApplication)CompList.GetByID(m_Trade);
			if (objLicenseApplication != null)
			{
                if (objLicenseApplication.Application.ApplicationKey > 1)
                {
                    result = objLicenseApplication.Application.GetAwaitingFeePayments(out dsFeePaymentAwaitingConfirm, CDRProductFamily.Licenses);

                    if (result.IsSuccess)
                    {
                        result = this.LoadFeePaymentData(dsFeePaymentAwaitingConfirm);
                    }
                }
			}

			return result;
		}
		#endregion FeePaymentConfirmGridPage

		#region FeePaymentConfirmDetailPage
		/// <summary>
		/// Clears the fee payment component and reloads it from the saved payment key, only when
		/// that key is greater than 1. On the detail page it swaps in the control for the payment
		/// method and prefills the confirm amount. On the receipt page it swaps in the receipt
		/// control, builds the contact name and address and loads the fees grid. A payment method
		/// other than cash, check, credit, debit or misc gets no swapped control.
		/// </summary>
		private Result SetPaymentData(String sCurPage)
		{
            Result result = Result.Success;

			IFeePayment objFeePayment = (IFeePayment)CompList.GetByID(m_FeePayment);
			if (objFeePayment != null)
			{
                objFeePayment.Clear();

                int iFeePaymentKey = (int)this.GetStateValue(m_PaymentKey);
				if (iFeePaymentKey > 1)
				{
					objFeePayment.PaymentKey = iFeePaymentKey;
					result = objFeePayment.LoadByKey();
                    if (result.IsSuccess)
					{
                        //To set the confirm amt val 
                        if (sCurPage.CompareTo("LicenseFeeConfirmDetail.aspx") == 0)
                        {
                            if (objFeePayment.PaymentMethod == ApplicationPaymentMethod.Cash)
                            {						
                                SwapView("uccFeePaymentSwap", this.PagePath + "/LicenseFeeConfirmDetailCash.ascx");
                                this.PerformToWindow = true;
                            }
                            else if (objFeePayment.PaymentMethod == ApplicationPaymentMethod.Check)
                            {							
                                SwapView("uccFeePaymentSwap", this.PagePath + "/LicenseFeeConfirmDetailCheck.ascx");
                                this.PerformToWindow = true;
                            }
                            else if (objFeePayment.PaymentMethod == ApplicationPaymentMethod.Credit || objFeePayment.PaymentMethod == ApplicationPaymentMethod.Debit)
                            {							
                                SwapView("uccFeePaymentSwap", this.PagePath + "/LicenseFeeConfirmDetailCreditDebit.ascx");
                                this.PerformToWindow = true;
                            }
                            else if (objFeePayment.PaymentMethod == ApplicationPaymentMethod.Misc)
                            {
                                SwapView("uccFeePaymentSwap", this.PagePath + "/LicenseFeeConfirmDetailMisc.ascx");
                                this.PerformToWindow = true;
                            }

                            //save awaited amount into the confirm amt val for readonly display
                            decimal dmAwaitedAmt = objFeePayment.PaymentAmount - objFeePayment.AmountConfirmed;
                            if (dmAwaitedAmt != decimal.Zero)
                            {
                                String sEditBoxID = "ebConfirmAmt";
                                Welririx.UI.Web.Controls.EditBox ebConfirmAmt = (Welririx.UI.Web.Controls.EditBox)FindControl(sEditBoxID);
                                if (ebConfirmAmt != null)
                                {
                                    ebConfirmAmt.Text = dmAwaitedAmt.ToString();
                                    // Saved so CalculateAmountConfirmed can locate this box's
                                    // posted value through GetDecoratedID.
                                    this.SaveStateValue(m_ConfirmAmtID, ebConfirmAmt.ClientID.ToString());
                                }
                            }
                        }
                        //To set the receipt 
                        else                          
                        {
                            String sContactName = "";
                            String sAddress = "";
                            if (objFeePayment.PaymentMethod == ApplicationPaymentMethod.Cash)
                            {						
                                SwapView("uccFeePaymentSwap", this.PagePath + "/LicenseFeeConfirmReceiptCash.ascx");
                                this.PerformToWindow = true;
                            }
                            else if (objFeePayment.PaymentMethod == ApplicationPaymentMethod.Check)
                            {							
                                SwapView("uccFeePaymentSwap", this.PagePath + "/LicenseFeeConfirmReceiptCheck.ascx");
                                this.PerformToWindow = true;
                            }
                            else if (objFeePayment.PaymentMethod == ApplicationPaymentMethod.Credit || objFeePayment.PaymentMethod == ApplicationPaymentMethod.Debit)
                            {							
                                SwapView("uccFeePaymentSwap", this.PagePath + "/LicenseFeeConfirmReceiptCreditDebit.ascx");
                                this.PerformToWindow = true;
                            }
                            else if (objFeePayment.PaymentMethod == ApplicationPaymentMethod.Misc)
                            {							
                                SwapView("uccFeePaymentSwap", this.PagePath + "/LicenseFeeConfirmReceiptMisc.ascx");
                                this.PerformToWindow = true;
                            }

                            // Contact details are loaded only for a contact key greater than 1;
                            // otherwise the name and address stay empty and lbCustomer keeps its
                            // text.
                            if (objFeePayment.Contact != null)
                            {
                                if (objFeePayment.Contact.ContactKey > 1)
                                {
                                    result = objFeePayment.Contact.LoadByKey();
                                    if (result.IsSuccess)
                                    {
                                        // Builds "First M. Last", inserting the middle name and a
                                        // period only when it is non-empty; an empty middle name
                                        // gives "First Last".
                                        sContactName = objFeePayment.Contact.Identity.FirstName.ToString() + " ";
                                        if (objFeePayment.Contact.Identity.MiddleName.Length > 0)
                                        {
                                            sContactName += objFeePayment.Contact.Identity.MiddleName.ToString() + ". ";
                                        }
                                        sContactName += objFeePayment.Contact.Identity.LastName.ToString();

                                        sAddress += objFeePayment.Contact.AddressLine1.ToString();
                                        if (objFeePayment.Contact.AddressLine1.Length > 0)
                                        {
                                            sAddress += "\n";
                                        }

                                        sAddress += objFeePayment.Contact.AddressLine2.ToString();
                                        if (objFeePayment.Contact.AddressLine2.Length > 0)
                                        {
                                            sAddress += "\n";
                                        }

                                        sAddress += objFeePayment.Contact.City.ToString() + " ";

                                        if (objFeePayment.Contact.State.Length > 0)
                                        {
                                            sAddress += objFeePayment.Contact.State.ToString() + ",  ";
                                        }

                                        sAddress += objFeePayment.Contact.PostalCode.ToString();
                                    }
                                }
                            }

                            //hide confirm amt eb and label
                            Welririx.UI.Web.Controls.EditBox ebConfirmAmt = (Welririx.UI.Web.Controls.EditBox)FindControl("ebConfirmAmt");
                            if (ebConfirmAmt != null)
                            {
                                // The confirm box is used only on the detail page, so it is hidden
                                // on the receipt.
                                ebConfirmAmt.Visible = false;
                            }

                            //set customer name and address
                            Welririx.UI.Web.Controls.Label lbCustomer = (Welririx.UI.Web.Controls.Label)this.FindControl("lbCustomer");
                            if (lbCustomer != null)
                            {
                                if (sContactName.Length > 0)
                                {
                                    lbCustomer.Text = sContactName + "\n";
                                }
                            }

                            Welririx.UI.Web.Controls.Label lbAddr = (Welririx.UI.Web.Controls.Label)this.FindControl("lbAddr");
                            if (lbAddr != null)
                            {
                                lbAddr.Text = sAddress;
                            }                                   

                            //load fee details grid
                            result = this.LoadFeesGrid();
                        }                        
                    }
				}
			}

			return result;		
		}

        /// <summary>
        /// Copies the fees paid for this payment into a new table with named columns and hands it
        /// to the gFeesPaid grid. It uses the grid's posted GridState when present and the live
        /// Grid control otherwise. Source columns are read by position as fee key, description,
        /// budget number and amount, with DBNull read as 0 or an empty string.
        /// </summary>
        private Result LoadFeesGrid()
		{
			Result result = Result.Success;
			String sGridID = "gFeesPaid";

			if (sGridID != null)
			{
				DataSet fpFees = null;
				IFeePayment objFeePayment = (IFeePayment)CompList.GetByID(m_FeePayment);
                if (objFeePayment != null)
                {
                    objFeePayment.GetFeesPaidByPaymentKey(out fpFees);

                    GridState feesPaidGridState = (GridState)this.GetControlValue(sGridID);
                    if (fpFees.Tables.Count > 0)
                    {
                        DataTable TempTable = new DataTable();
                        SetupFeesGridData(TempTable);

                        int iFeeKey = 0;
                        String sDesc = "";
                        String sBgtNo = "";
                        decimal dmPayAmt = decimal.Zero;

                        foreach (DataRow drow in fpFees.Tables[0].Rows)
                        {
                            //fpKey //feeKey
                            iFeeKey = 0;
                            sDesc = "";
                            sBgtNo = "";
                            dmPayAmt = decimal.Zero;

                            if (drow[0] != System.DBNull.Value)
                            {
                                // The key is converted through the payment's data provider rather
                                // than cast directly.
                                iFeeKey = objFeePayment.GetProvider().GetInt(drow[0]);
                            }
                            if (drow[1] != System.DBNull.Value)
                            {
                                sDesc = (String)drow[1];
                            }
                            if (drow[2] != System.DBNull.Value)
                            {
                                sBgtNo = (String)drow[2];
                            }
                            if (drow[3] != System.DBNull.Value)
                            {
                                dmPayAmt = (decimal)drow[3];
                            }

                            FillFeesData(iFeeKey, sDesc, sBgtNo, dmPayAmt, TempTable);
                        }

                        if (feesPaidGridState != null)
                        {
                            feesPaidGridState.AddData(TempTable, false);
                        }
                        else if (feesPaidGridState == null)
                        {
                            Welririx.UI.Web.Controls.Grid feesPaidGrid = (Welririx.UI.Web.Controls.Grid)this.FindControl(sGridID);
                            if (feesPaidGrid != null)
                            {
                                feesPaidGrid.AddData(TempTable, false);
                            }

                        }

                    }
				}
                
			}

			return result;
		}

		/// <summary>
		/// Column order must match the positional indexes that FillFeesData writes.
		/// </summary>
		private void SetupFeesGridData(DataTable TempTable)
		{
			// creating columns
			TempTable.Columns.Add("gcFeeKey", typeof(System.Int32));
			TempTable.Columns.Add("gcFeeDesc", typeof(System.String));
			TempTable.Columns.Add("gcBudgetNo", typeof(System.String));
			TempTable.Columns.Add("gcPaymentAmt", typeof(System.Decimal));
		}

		/// <summary>
		/// Amounts are stored as absolute values, so -25 and 25 both show as 25.
		/// </summary>
		private void FillFeesData(int nFeeKey, String sFeeDesc, String sBgtNo, decimal dmAmt, DataTable TempTable)
		{
            DataRow TempRow = TempTable.NewRow();

			// filling columns
			TempRow[0] = nFeeKey;
			TempRow[1] = sFeeDesc;
			TempRow[2] = sBgtNo;
			if (dmAmt < 0)
				TempRow[3] = -dmAmt;
			else
				TempRow[3] = dmAmt;
											
			TempTable.Rows.Add(TempRow);
		}


		#endregion FeePaymentConfirmDetailPage

		#endregion PrivateMethods

	}
}
