/*
 * Reverses a paid license fee payment across a grid page and a detail page. InitView loads the
 * license application by key and opens the billing or standard grid window, while the two-argument
 * InitView takes a payment key and opens the detail page directly. A Stack of page names, kept in
 * applet state under PageNav, records the path that Next and Previous follow. The selected payment
 * key is kept in state under PaymentKey between the grid and OnFeePaymentReverse, which reverses
 * through the fee payment path or, with the "CDR Billing" license, through the billing Payment
 * component, and then closes the view.
 */
using System;
using System.Collections;
using Welririx.Core;
using Welririx.Billing;
using System.Web.UI.WebControls;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using System.Collections.Generic;
using Welririx.CDR;
using Welririx.Core.Data.Paging;
using Welririx.Security.Authentication.SecurityAgent;
using Welririx.Core.Authorization;
using Welririx.CDR.Adjustments;

namespace Welririx.CDR.BusinessLicense
{
	public class LicenseFeeReverseApplet : ChildVisualApplet
	{
        /// <summary>
        /// These are the CompList IDs of the license application, fee transaction and billing
        /// payment components that the pages and actions share.
        /// </summary>
        private const string m_Trade = "LicenseApplication";
        private const string m_FeeTransaction = "FeeTransaction";
        private const string m_PageNav = "PageNav";

        /// <summary>
        /// This is the state key of the selected payment key. GetSelectedFeePayment or the
        /// two-argument InitView writes it, and OnFeePaymentReverse reads it.
        /// </summary>
        private const string m_PaymentKey = "PaymentKey";
        private const string m_Payment = "Payment";

		public LicenseFeeReverseApplet()
		{}
        protected override Result RetrieveStateSettings()
        {
            Result rlt = base.RetrieveStateSettings();

            return rlt;
        }
        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);
        }
        /// <summary>
        /// Clears the page stack and the selected payment key from state after the base cleanup, so
        /// no navigation history or selection is left behind.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();

            ClearStateValue(m_PageNav);
            ClearStateValue(m_PaymentKey);
        }
		/// <summary>
		/// Builds the starting state: a fresh page stack, then, after the base defaults, an emptied
		/// CompList holding a new license application, fee transaction and billing payment. Because
		/// the list was just cleared, the ID checks find nothing. A payment that does not come back
		/// as IPayment is left out. An exception is shown in an error box, and the result reached
		/// so far, such as the base result, is returned.
		/// </summary>
		protected override Result SetDefaultValues()
		{
			Result rlt = Result.Success;
			
			try
			{
                //Implement the stack for storing the applets states.
                Stack StatePagesStack = new Stack();
                if (StatePagesStack != null)
                {
                    this.SaveStateValue(m_PageNav, StatePagesStack);
                }

				rlt = base.SetDefaultValues();

				if(this.CompList != null)
					this.CompList.Clear();

                this.CompList.Add(base.NewComponent("Welririx.CDR.BusinessLicense.LicenseApplication", base.Context.CurrentUser), m_Trade);
                
                if (this.CompList.GetByID(m_FeeTransaction) == null)
                {
                    IFeeTransaction iFeeTransaction = (IFeeTransaction)ServerApplication.NewComponent("Welririx.CDR.FeeTransaction", null, base.CurrentUser);
                    if (iFeeTransaction != null)
                        this.CompList.Add(iFeeTransaction, m_FeeTransaction);
                }

                if (this.CompList.GetByID(m_Payment) == null)
                {
                    IPayment iPayment = ServerApplication.NewComponent("Welririx.Billing.Payment", null, base.CurrentUser) as IPayment;
                    if (iPayment != null)
                        this.CompList.Add(iPayment, m_Payment);
                }
			}
			catch( System.Exception error )
			{
				this.OpenErrorBox(error);
			}

			return rlt ;
		}
        /// <summary>
        /// Maps the grid page to the license application under m_Trade, and the detail page to the
        /// same type under the fee transaction ID.
        /// </summary>
        public override Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
        {
            BusObjColl = new BusObjPageCollection();
            BusObjColl.Add(new BusObjPageItem("LicenseFeeReverseGrid.aspx", "Welririx.CDR.BusinessLicense.LicenseApplication", m_Trade));
            BusObjColl.Add(new BusObjPageItem("LicenseFeeReverseDetail.aspx", "Welririx.CDR.BusinessLicense.LicenseApplication", m_FeeTransaction));
           return Result.Success;
        }
        /// <summary>
        /// After the base load, the grid is filled only when the top of the stack is exactly
        /// LicenseFeeReverseGrid.aspx. The billing grid and detail page names do not match, so
        /// those pages get no rows from here.
        /// </summary>
        protected override Result InitialLoad()
        {
            Result rlt = Result.Success;

            rlt += base.InitialLoad();

            if (rlt.IsSuccess)
            {
                string strCurrPage = GetCurrentPage();

                if (strCurrPage.CompareTo("LicenseFeeReverseGrid.aspx") == 0)
                    rlt = LoadFeePayments();
            }
            return rlt;
        }
		/// <summary>
		/// objKey must be a boxed int application key; any other value throws and ends in the error
		/// box. After a successful load, the 800 by 636 grid window opens and its name is pushed as
		/// the first stack entry, the page that Previous leads back to.
		/// </summary>
		public override Result InitView(object objKey)
		{
            Result rlt = Result.Success;
			
			try
			{
                int iApplicationKey = (int)objKey;

                ILicenseApplication iApp = (ILicenseApplication)this.CompList.GetByID(m_Trade);
                iApp.LicenseKey = iApplicationKey;

                rlt = iApp.LoadByKey();

                if (rlt.IsSuccess)
                {
                    if (CurrentUser.HasPurchasedServerLicense("CDR Billing"))
                    {
                        rlt = OpenWindow(PagePath + "/LicenseFeeReverseGridBilling.aspx", 800, 636);
                        AddCurrentPage("LicenseFeeReverseGridBilling.aspx");
                    }
                    else
                    {
                        rlt = OpenWindow(PagePath + "/LicenseFeeReverseGrid.aspx", 800, 636);
                        AddCurrentPage("LicenseFeeReverseGrid.aspx");
                    }
                   
                }
			}
			catch( System.Exception error )
			{
				this.OpenErrorBox(error);
			}

			return rlt;
		}
        /// <summary>
        /// Opens the detail page for a payment chosen elsewhere. The key is saved to state before
        /// the application loads so that OnFeePaymentReverse can read it, and
        /// LicenseFeeReverseDetailOnly.aspx is pushed on the stack.
        /// </summary>
        public Result InitView(object objKey, object oPaymentKey)
        {
            Result rlt = Result.Success;

            try
            {
                int iApplicationKey = (int)objKey;
                // Save the selected Payment key to the Applet page state
                this.SaveStateValue(m_PaymentKey, oPaymentKey);

                ILicenseApplication iApp = (ILicenseApplication)this.CompList.GetByID(m_Trade);
                iApp.LicenseKey = iApplicationKey;
                
                rlt = iApp.LoadByKey();

                if (rlt.IsSuccess)
                {
                    rlt = OpenWindow(PagePath + "/LicenseFeeReverseDetailOnly.aspx", 800, 636);
                    AddCurrentPage("LicenseFeeReverseDetailOnly.aspx");
                }
            }
            catch (System.Exception error)
            {
                this.OpenErrorBox(error);
            }

            return rlt;
        }
        #region Previous/Next Page
        private void AddCurrentPage(string sCurrentPageUrl)
        {
            Stack oStateStack = (Stack)GetStateValue(m_PageNav);

            if (oStateStack != null)
            {
                oStateStack.Push(sCurrentPageUrl);
            }
        }
        /// <summary>
        /// Pops the current page and returns the one below it without removing it. Example: with
        /// the grid and then the detail page pushed, the call pops the detail page and returns the
        /// grid page name. When no stack is in state, it returns an empty string.
        /// </summary>
        private string GetPreviousPage()
        {
            string strRet = "";

            Stack oStateStack = (Stack)GetStateValue(m_PageNav);
            if (oStateStack != null)
            {
                oStateStack.Pop();
                strRet = (string)(oStateStack.Peek());
            }

            return strRet;
        }
        /// <summary>
        /// Returns the top of the stack without changing it, or an empty string when no stack is in
        /// state.
        /// </summary>
        private string GetCurrentPage()
        {
            string sRet = "";

            Stack oStateStack = (Stack)GetStateValue(m_PageNav);
            if (oStateStack != null)
            {
                sRet = (string)(oStateStack.Peek());
            }

            return sRet;
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// Empties CompList before closing, so no application, transaction or payment component
        /// remains after the view closes.
        /// </summary>
        public Result OnFeeReverseClose()
        {
            Result rlt = Result.Success;

            this.CompList.Clear();

            rlt = this.CloseView(true);

            return rlt;
        }
        public void OnFeeReversePrevious()
        {
            string strBackPageName = ""; 
            string strPage = "";

            // GetPreviousPage pops only the page being left, which keeps the target on top as
            // the current page.
            strBackPageName = GetPreviousPage();

            // An empty name, as when no stack is in state, leaves the current view as it is.
            if(strBackPageName.Length > 0 )
            {
                strPage = this.PagePath + "/" + strBackPageName;
                this.SetViewPage(strPage);
            }            
        }
        public Result OnFeeReverseGridNext()
        {
            Result rlt = Result.Success;

            rlt = GetSelectedFeePayment();
            // NoDataFound, set when no row is selected, and any failure, such as a failed billing
            // payment load, stop navigation.
            if (rlt.IsSuccess && rlt.Code != Result.NoDataFound.Code)
            {
                // Uses the same license test as InitView, so the billing grid leads to the billing
                // detail page and the standard grid leads to the standard one.
                if (CurrentUser.HasPurchasedServerLicense("CDR Billing"))
                {
                    this.SetViewPage(this.PagePath + "/LicenseFeeReverseDetailBilling.aspx");
                    this.AddCurrentPage("LicenseFeeReverseDetailBilling.aspx");
                }
                else
                {
                    this.SetViewPage(this.PagePath + "/LicenseFeeReverseDetail.aspx");
                    this.AddCurrentPage("LicenseFeeReverseDetail.aspx");
                }
            }
            return rlt;
        }
        /// <summary>
        /// The reversal runs only when page validation passes. Without the billing license, a new
        /// FeePayment component carries the stored key into ReversePayment along with the fee
        /// transaction. With the license, the Payment component loaded in GetSelectedFeePayment
        /// goes to ReversePaymentBilling. A successful result closes the view, which also clears
        /// CompList.
        /// </summary>
        public Result OnFeePaymentReverse()
        {
            Result rlt = Result.Success;

            if (this.ValidatePageControls())
            {
                ILicenseApplication iApp = (ILicenseApplication)this.CompList.GetByID(m_Trade);
                if (!CurrentUser.HasPurchasedServerLicense("CDR Billing"))
                {
                    IFeeTransaction iTran = (IFeeTransaction)this.CompList.GetByID(m_FeeTransaction);
                    IFeePayment iPayment = (IFeePayment)ServerApplication.NewComponent("Welririx.CDR.FeePayment", null, base.CurrentUser);

                    if (iApp != null && iTran != null && iPayment != null)
                    {
                        // The stored state value is unboxed as int, so it must hold an int here.
                        iPayment.PaymentKey = (int)GetStateValue(m_PaymentKey);

                        // Keys of 1 or less are refused. GetSelectedFeePayment saves 1 when no row
                        // is selected.
                        if (iPayment.PaymentKey > 1)
                        {
                            rlt = iApp.ReversePayment(iPayment, iTran);
                        }
                        else
                        {
                            rlt = Result.Failure(-1, "There is no selected payment");
                        }
                    }
                }
                else
                {                    

                    IPayment iPayment = (IPayment)this.CompList.GetByID(m_Payment);
                    rlt += iApp.ReversePaymentBilling(iPayment);
                }
            }
            if(rlt.IsSuccess)
                rlt += OnFeeReverseClose();

            return rlt ;
        }
        #endregion
        #region Further Implementation
        /// <summary>
        /// Reads the selection from the gFeeReverseGrid state. With a selected row, the int key is
        /// saved under PaymentKey, and with the billing license the Payment component is loaded by
        /// that key. With no row selected, the user gets a message, 1 is saved as the key and
        /// NoDataFound is returned. When no grid state is found, the result stays Success and no
        /// key is saved.
        /// </summary>
        private Result GetSelectedFeePayment()
        {
            Result rlt = Result.Success;
            string sGridName = "gFeeReverseGrid";
            if (sGridName != null)
            {
                GridState oGrid = GetControlValue(sGridName) as GridState;
                if (oGrid != null)
                {
                    if (oGrid.SelectedRows.Count > 0)
                    {
                        int iPaymentKey = (int)oGrid.SelectedKey;

                        this.SaveStateValue(m_PaymentKey, iPaymentKey);

                        if (CurrentUser.HasPurchasedServerLicense("CDR Billing"))
                        {

                            IPayment iPayment = (IPayment)this.CompList.GetByID(m_Payment);
                            if (iPayment != null)
                            {
                                iPayment.PaymentKey = iPaymentKey;
                                rlt += iPayment.LoadByKey();
                            }
                        }
                    }
                    else
                    {
                        this.OpenMessageBox("There is no selected payment");
                        this.SaveStateValue(m_PaymentKey, 1);
                        rlt = Result.NoDataFound;
                    }
                }
            }
            return rlt;
        }
        /// <summary>
        /// Adds the first table of the data set to the grid. It uses the Grid control when
        /// FindControl finds it, and otherwise the GridState stored under that ID. A data set with
        /// no tables adds nothing, and any further tables are ignored.
        /// </summary>
        private Result LoadFeePaymentData(DataSetPager dsFeePaymentData)
        {
            Result rlt = Result.Success;
            string sGridName = "gFeeReverseGrid";

            Grid gFeePayment = (Grid)this.FindControl(sGridName);

            if (gFeePayment != null)
            {
                if (dsFeePaymentData.Tables.Count > 0)
                {
                    DataTablePager dtFeePayment = dsFeePaymentData.Tables[0];

                    gFeePayment.AddData(dtFeePayment);
                }
            }
            else
            {
                GridState oGrid = (GridState)this.GetControlValue(sGridName);

                if (oGrid != null)
                {
                    if (dsFeePaymentData.Tables.Count > 0)
                    {
                        DataTablePager dtFeePayment = dsFeePaymentData.Tables[0];

                        oGrid.AddData(dtFeePayment);
                    }
                }
            }
            return rlt;
        }
        /// <summary>
        /// Loads the application's paid fee payments for the Licenses product family into the grid.
        /// A missing application component, or an application key of 1 or less, loads nothing and
        /// returns Success. A failed fetch returns its result without touching the grid.
        /// </summary>
        private Result LoadFeePayments()
        {
            Result rlt = Result.Success;
            DataSetPager dsFeePaymentData;
            ILicenseApplication iApp = (ILicenseApplication)this.CompList.GetByID(m_Trade);
            
            if (iApp != null && iApp.Application.ApplicationKey > 1)
            {
                rlt = iApp.Application.GetPaidFeePayments(out dsFeePaymentData, CDRProductFamily.Licenses);
                if (rlt.IsSuccess)
                {
                    rlt = LoadFeePaymentData(dsFeePaymentData);
                }
            }
            return rlt;
        }
        #endregion
	}
}
