/*
 * Drives a multi-page license fee refund flow: a grid of paid fees, a page to enter the refund
 * amount, an optional supervisor page, and finally a refund call on the license application.
 * SetDefaultValues fills the shared component list with a license application, a fee transaction,
 * a fee and a supervisor approval under fixed IDs, and the later handlers read those same
 * components back by ID. A stack of page names kept in state records the path taken: InitView
 * pushes the grid page, the Next handlers push the page they show, and InitialLoad peeks at the
 * top to decide what to load. A refund is submitted only after range checks and an
 * available-balance check; when the balance is short, a confirm box offers a second route through
 * CheckValid.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.ConfigurationNew.Derived.CDR;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web;
using Welririx.CDR;
using Welririx.CDR.Activity;
using Welririx.CDR.ActivityBase;
using Welririx.Resources;
using Welririx.UI.Web.Events;

namespace Welririx.CDR.BusinessLicense
{
    /// <summary>
    /// Summary description for LicenseFeeRefundApplet.
    /// </summary>
    public class LicenseFeeRefundApplet : Welririx.UI.Web.ChildVisualApplet
    {
        /// <summary>
        /// IDs under which the components are stored in CompList; m_PageNav is instead the state
        /// key of the navigation stack.
        /// </summary>
        const string m_Trade = "LicenseApplication";
        const string m_FeeTransaction = "FeeTransaction";
        const string m_Fee = "Fee";
        const string m_SupervisorApproval = "SupervisorApproval";
        const string m_PageNav = "PageNav";

        #region Constructor
        public LicenseFeeRefundApplet()
            : base()
        {
        }
        #endregion Constructor

        #region StateSettings
        protected override Result RetrieveStateSettings()
        {
            Result result = base.RetrieveStateSettings();

            return result;
        }

        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);
        }

        /// <summary>
        /// Removes the navigation stack and the cached available refund amount along with the base
        /// state.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            ClearStateValue(m_PageNav);
            ClearStateValue("AvailRefundAmt");
        }
        #endregion

        protected override Result SetDefaultValues()
        {
            Result result = Result.Success;
            try
            {
                // A new empty stack replaces any earlier navigation history, and InitView pushes
                // the first page onto it.
                Stack stPageNav = new Stack();
                if (stPageNav != null)
                {
                    SaveStateValue(m_PageNav, stPageNav);
                }

                result = base.SetDefaultValues();

                if (this.CompList != null)
                {
                    this.CompList.Clear();
                }
                // The license application is created on every call, while each of the other three
                // components is added only when its ID is absent from the list. A component is
                // skipped without notice when the factory result does not implement the expected
                // interface.
                this.CompList.Add(this.NewComponent(typeof(LicenseApplication).FullName, this.Context.CurrentUser), m_Trade);
                //fee transaction
                if (CompList.GetByID(m_FeeTransaction) == null)
                {
                    IFeeTransaction feeTran = Core.ServerApplication.NewComponent(typeof(FeeTransaction).FullName, null, this.CurrentUser) as IFeeTransaction;
                    if (feeTran != null)
                    {
                        CompList.Add(feeTran, m_FeeTransaction);
                    }
                }
                //fee
                if (CompList.GetByID(m_Fee) == null)
                {
                    IFee fee = Core.ServerApplication.NewComponent(typeof(Fee).FullName, null, this.CurrentUser) as IFee;
                    if (fee != null)
                    {
                        CompList.Add(fee, m_Fee);
                    }
                }
                //Supervisor Approval
                if (CompList.GetByID(m_SupervisorApproval) == null)
                {
                    ISupervisorApproval superApproval = Core.ServerApplication.NewComponent(typeof(SupervisorApproval).FullName, null, this.CurrentUser) as ISupervisorApproval;
                    if (superApproval != null)
                    {
                        CompList.Add(superApproval, m_SupervisorApproval);
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is shown in an error box, and result keeps the value it held at
                // that point, so a throw after base.SetDefaultValues succeeded still returns
                // success.
                base.OpenErrorBox(e);
            }
            return result;
        }

        /// <summary>
        /// Maps the grid page to the license application ID and the detail page to the fee
        /// transaction ID; both entries carry the LicenseApplication type name.
        /// </summary>
        public override Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
        {
            BusObjColl = new Welririx.UI.Web.BusObjPageCollection();
            BusObjColl.Add(new Welririx.UI.Web.BusObjPageItem("LicenseFeeRefundGrid.aspx", typeof(Welririx.CDR.BusinessLicense.LicenseApplication).FullName, m_Trade));
            BusObjColl.Add(new Welririx.UI.Web.BusObjPageItem("LicenseFeeRefundDetail.aspx", typeof(Welririx.CDR.BusinessLicense.LicenseApplication).FullName, m_FeeTransaction));
            return Result.Success;
        }

        /// <summary>
        /// Chooses what to load from the page on top of the navigation stack: the grid page fills
        /// the grid with paid fees, and either detail page prefills the refund amount; any other
        /// page gets only the base load.
        /// </summary>
        protected override Result InitialLoad()
        {
            Result result = Result.Success;

            result += base.InitialLoad();

            if (result.IsSuccess)
            {
                string sCurrentPageName = GetCurrentPage();
                if (sCurrentPageName.CompareTo("LicenseFeeRefundGrid.aspx") == 0)
                {
                    result = LoadPaidFees();
                }
                else if (sCurrentPageName.CompareTo("LicenseFeeRefundDetail.aspx") == 0 || sCurrentPageName.CompareTo("LicenseFeeRefundDetailNext.aspx") == 0)
                {
                    IFee fee = CompList.GetByID(m_Fee) as IFee;
                    if (fee != null)
                    {
                        // The default refund is the paid amount, replaced by the paid-at-cost
                        // amount when that is nonzero; for example, paid 120 with at-cost 100
                        // gives 100, and with at-cost 0 gives 120. The value is also written to
                        // fee.TotalAmount, so the later range checks start from it.
                        decimal dmRefundAmt = fee.TotalPaidAmount;
                        if (fee.TotalPaidAtCost != decimal.Zero)
                        {
                            dmRefundAmt = fee.TotalPaidAtCost;
                        }
                        fee.TotalAmount = dmRefundAmt;
                        EditBox ebFeeAmount = (EditBox)FindControl("ebFeeAmount");
                        if (ebFeeAmount != null)
                        {
                            ebFeeAmount.Text = dmRefundAmt.ToString();
                        }
                    }
                }
            }
            return result;
        }

        public override Result InitView(object objKey)
        {
            Result result = Result.Success;
            try
            {
                // objKey must be a boxed int; any other type throws InvalidCastException, which
                // the catch shows in an error box.
                int appKey = (int)objKey;
                ILicenseApplication licApp = CompList.GetByID(m_Trade) as ILicenseApplication;
                licApp.LicenseKey = appKey;
                result = licApp.LoadByKey();
                if (result.IsSuccess)
                {
                    // The grid window opens only after the application loads, and the grid page
                    // becomes the first entry on the navigation stack.
                    result = this.OpenWindow(PagePath + "/LicenseFeeRefundGrid.aspx", 800, 636);
                    AddCurrentPage("LicenseFeeRefundGrid.aspx");
                }
            }
            catch (Exception e)
            {
                base.OpenErrorBox(e);
            }

            return result;
        }

        /// <summary>
        /// Pushes the page name onto the stack held in state; when no stack is stored, the call
        /// does nothing.
        /// </summary>
        private void AddCurrentPage(string sCurrentPageUrl)
        {
            Stack stPageNav = (Stack)GetStateValue(m_PageNav);
            if (stPageNav != null)
            {
                stPageNav.Push(sCurrentPageUrl);
            }
        }

        /// <summary>
        /// Drops the current page and returns the one now on top; with [Grid, Detail] it returns
        /// Grid and leaves only Grid on the stack.
        /// </summary>
        private string GetPreviousPage()
        {
            string sPrevPage = "";
            Stack stPageNav = (Stack)GetStateValue(m_PageNav);
            if (stPageNav != null)
            {
                stPageNav.Pop();
                sPrevPage = (string)stPageNav.Peek();
            }
            return sPrevPage;
        }

        /// <summary>
        /// Returns the top of the stack without removing it; Stack.Peek throws
        /// InvalidOperationException on an empty stack, so a page must have been pushed first.
        /// </summary>
        private string GetCurrentPage()
        {
            string sCurrPage = "";
            Stack stPageNav = (Stack)GetStateValue(m_PageNav);
            if (stPageNav != null)
            {
                sCurrPage = (string)stPageNav.Peek();
            }
            return sCurrPage;
        }

        /// <summary>
        /// Callback for the confirm box opened by CheckAvailRefundBalance, with args[0] holding the
        /// pressed button. OK submits the refund through CheckValid(true), HELP only closes the
        /// view through CheckValid(false), and Cancel or any other button returns success with no
        /// action.
        /// </summary>
        public Result OnRefundConfirmMessageBoxClosed(params object[] args)
        {
            Result result = Result.Success;
            String sClosedButton = "";
            if (args != null)
            {
                if (args.Length > 0)
                {
                    sClosedButton = args[0].ToString();
                    if (sClosedButton == CmdShowMessageBox.MessageBoxButton.OK.ToString())
                    {
                        result = CheckValid(true);
                    }
                    else if (sClosedButton == CmdShowMessageBox.MessageBoxButton.HELP.ToString())
                    {
                        result = CheckValid(false);
                    }
                }
            }
            return result;
        }

        public Result OnFeeRefundConfirmOK()
        {
            Result result = Result.Success;
            // Closes the modal view and passes true to CheckValid; the close result is not kept,
            // so this handler always returns success.
            CloseModalView("CheckValid", new Object[] { true });
            return result;
        }

        public Result OnFeeRefundConfirmCancel()
        {
            Result result = Result.Success;
            // Same as the OK handler but passes false, and here the close result is returned.
            result = this.CloseModalView("CheckValid", new Object[] { false });
           
            return result;
        }

        /// <summary>
        /// obj[0] must be a bool: true submits the refund, false closes the view, and null does
        /// nothing. An empty array throws IndexOutOfRangeException.
        /// </summary>
        public Result CheckValid(params object[] obj)
        {
            Result result = Result.Success;

            if (obj[0] != null)
            {
                if ((bool)obj[0])
                {
                    ILicenseApplication licApp = (ILicenseApplication)CompList.GetByID(m_Trade);
                    IFeeTransaction feeTran = (IFeeTransaction)CompList.GetByID(m_FeeTransaction);
                    IFee fee = (IFee)CompList.GetByID(m_Fee);
                    ISupervisorApproval superApproval = (ISupervisorApproval)CompList.GetByID(m_SupervisorApproval);
                    if (licApp != null && feeTran != null && fee != null && superApproval != null)
                    {
                        feeTran.Application.ApplicationKey = licApp.Application.ApplicationKey;
                        superApproval.LicenseApplication = licApp;
                        // The refund total is replaced with the balance that GetAvailRefundBalance
                        // cached in state, so this path depends on that value having been saved;
                        // with 100 requested and 60 available, 60 is submitted.
                        fee.TotalAmount = (decimal)this.GetStateValue("AvailRefundAmt");
                        result = licApp.RefundFee(fee, feeTran, superApproval);
                        if (result.IsSuccess)
                        {
                            // The view closes only on success; on failure it stays open and the
                            // failed result is returned.
                            this.CloseView(true);
                        }
                    }
                }
                else
                {
                    this.CloseView(true);
                }
            }
            return result;

        }

        public void OnFeeRefundPrevious()
        {
            string sPrevPage = "";
            string sUrl = "";

            sPrevPage = GetPreviousPage();
            // An empty previous-page name leaves the current page in place.
            if (sPrevPage.Length > 0)
            {
                sUrl = PagePath + "/" + sPrevPage;
                this.SetViewPage(sUrl);
            }
        }

        public Result OnFeeRefundGridNext()
        {
            Result result = Result.Success;
            result = this.GetSelectedFee();
            // Only the NoDataFound code stops navigation; any other result from GetSelectedFee
            // continues to the next page.
            if (result.Code != Result.NoDataFound.Code)
            {
                IFee fee = (IFee)CompList.GetByID(m_Fee);
                // Fees that need approval go to the page that leads on to the supervisor page, and
                // the rest go to the plain detail page.
                if (NeedsApproval(fee))
                {
                    SetViewPage(PagePath + "/LicenseFeeRefundDetailNext.aspx");
                    AddCurrentPage("LicenseFeeRefundDetailNext.aspx");
                }
                else
                {
                    SetViewPage(PagePath + "/LicenseFeeRefundDetail.aspx");
                    AddCurrentPage("LicenseFeeRefundDetail.aspx");
                }
            }
             
            return result;
        }

        /// <summary>
        /// A refundable fee never needs approval. A non-refundable fee needs it unless the CDR
        /// config is present and reports that its product family does not require approval; when
        /// the config is missing, the answer stays true.
        /// </summary>
        private bool NeedsApproval(IFee fee)
        {
            bool needsApproval = (!fee.IsRefundable); //If fee is refundable it does not need to be approved
            if (needsApproval)
            {
                CDRConfig cdrConfig = (CDRConfig)Welririx.Core.ServerApplication.ConfigContext.GetConfig("CDR");
                if (cdrConfig != null)
                {
                    needsApproval = cdrConfig.RefundFeeRequiresApproval(fee.Application.CDRProductFamily);
                }
            }
            return needsApproval;
        }


        /// <summary>
        /// Allows 0 &lt;= TotalAmount &lt;= TotalPaidAtCost when at-cost is nonzero, and otherwise
        /// 0 &lt;= TotalAmount &lt;= TotalPaidAmount; with at-cost 100, an amount of 101 is
        /// rejected. Invalid input only sets a field message, and the handler still returns
        /// success.
        /// </summary>
        public Result OnFeeRefundDetailNext()
        {
            Result result = Result.Success;
            IFee fee = (IFee)CompList.GetByID(m_Fee);
            bool isValid = true;
            if (fee.TotalPaidAtCost != decimal.Zero)
            {
                if (fee.TotalAmount < decimal.Zero || fee.TotalAmount > fee.TotalPaidAtCost)
                {
                    isValid = false;
                    SetValidationMessage("ebRefundAmount", "Invalid Refund Amount");
                }
            }
            else
            {
                if (fee.TotalAmount > fee.TotalPaidAmount || fee.TotalAmount < decimal.Zero)
                {
                    isValid = false;
                    SetValidationMessage("ebRefundAmount", "Invalid Refund Amount");
                }
            }
            
            if (isValid)
            {
                // Moves to the supervisor page and records it on the navigation stack only when
                // the amount passed.
                SetViewPage(PagePath + "/LicenseFeeRefundSupervisor.aspx");
                AddCurrentPage("LicenseFeeRefundSupervisor.aspx");
            }

            return result;
        }


        /// <summary>
        /// Final submit: page control validation, supervisor check, amount range, available
        /// balance, then RefundFee. Each failed check sets isValid or result, and any later steps
        /// are skipped.
        /// </summary>
        public Result OnFeeRefund()
        {
            Result result = Result.Success;
            bool isValid = true;

            if (ValidatePageControls())
            {
                ILicenseApplication licApp = (ILicenseApplication)CompList.GetByID(m_Trade);
                IFeeTransaction feeTran = (IFeeTransaction)CompList.GetByID(m_FeeTransaction);
                IFee fee = (IFee)CompList.GetByID(m_Fee);
                ISupervisorApproval superApproval = (ISupervisorApproval)CompList.GetByID(m_SupervisorApproval);
                if (licApp != null && feeTran != null && fee != null && superApproval != null)
                {

                    // Any user name other than empty or a single space triggers supervisor
                    // verification, even for fees that need no approval; only a blank name falls
                    // back to NeedsApproval.
                    if (superApproval.Supervisor.UserName.Length > 0 && superApproval.Supervisor.UserName.CompareTo(" ") !=0)
                    {
                        // A failed load makes result fail, so the range checks and the refund are
                        // skipped and that failure is returned.
                        result = superApproval.Supervisor.Load(); //Load to verify that such a user exists
                        if (result.IsSuccess)
                        {
                            if (!superApproval.Supervisor.Employee.IsSupervisor)
                            {
                                SetValidationMessage("ebUserName", "This user name does not belong to a supervisor");
                                isValid = false;
                            }
                            else
                            {
                                // Check whether password is correct or not
                                IAccessUser user = (IAccessUser)Core.ServerApplication.NewComponent(typeof(AccessUser).FullName, null, this.CurrentUser);
                                if (user != null)
                                {
                                    // Set the user name and load the right data
                                    string strPassword = "";
                                    strPassword = (string)GetControlValue("ebPassword");
                                    user.UserName = superApproval.Supervisor.UserName;
                                    user.Load();

                                    // Validate password
                                    bool bmatch = true;
                                    // The compare result is merged into result, and the password
                                    // message is set only when the compare succeeded and reported
                                    // no match.
                                    result += user.ComparePassword(strPassword, ref bmatch);
                                    if (result.IsSuccess && !bmatch)
                                    {
                                        SetValidationMessage("ebPassword", "Invalid Password");
                                        isValid = false;
                                    }
                                }
                            }
                        }
                    }
                    else if (NeedsApproval(fee))
                    {
                        SetValidationMessage("ebUserName", "Supervisor approval is required");
                        isValid = false;
                    }
                    if (result.IsSuccess)
                    {
                        if (isValid)
                        {
                            // Repeats the range rule from OnFeeRefundDetailNext against the amount
                            // now in the fee.
                            if (fee.TotalPaidAtCost != decimal.Zero)
                            {
                                if (fee.TotalAmount < decimal.Zero || fee.TotalAmount > fee.TotalPaidAtCost)
                                {
                                    isValid = false;
                                    SetValidationMessage("ebRefundAmount", "Invalid Refund Amount");
                                }
                            }
                            else
                            {
                                if (fee.TotalAmount > fee.TotalPaidAmount || fee.TotalAmount < decimal.Zero)
                                {
                                    isValid = false;
                                    SetValidationMessage("ebRefundAmount", "Invalid Refund Amount");
                                }
                            }
                            if (isValid)
                            {
                               // False here means either the balance lookup failed or the
                               // available balance is below the request; in the second case the
                               // refund can still go ahead through the confirm box and CheckValid.
                               isValid = CheckAvailRefundBalance();
                            }
                        }
                    }
                    if (result.IsSuccess)
                    {
                        if (isValid)
                        {
                            // Links the fee transaction to the application key and the approval to
                            // the application before the refund. This path submits the requested
                            // TotalAmount, while CheckValid submits the cached available balance.
                            feeTran.Application.ApplicationKey = licApp.Application.ApplicationKey;
                            superApproval.LicenseApplication = licApp;
                            result = licApp.RefundFee(fee, feeTran, superApproval);
                            if (result.IsSuccess)
                            {
                                this.CloseView(true);
                            }
                        }
                        
                    }
                }
            }
           
            return result;

        }

        /// <summary>
        /// Puts the fee key into slot 1 of a 15-slot key array, asks for balance due and money
        /// available, and reads slot 1 of the balances. The result is TotalAmount plus that value,
        /// so a shortfall arises exactly when the value is negative; 100 and -40 give 60. The sum
        /// is cached in state as AvailRefundAmt only on success.
        /// </summary>
        private Result GetAvailRefundBalance(out decimal dmAvailRefundBal)
        {
            Result result = Result.Success;
            IFee fee = (IFee)CompList.GetByID(m_Fee);
            // Starts as the requested amount, which is what the caller gets back if the lookup
            // fails.
            dmAvailRefundBal = fee.TotalAmount;
            decimal dmMoneyAvail = decimal.Zero;
            decimal[] balances = new decimal[15];
            int[] feeKeys = new int[15];
            if (balances != null && fee != null && feeKeys != null)
            {
                feeKeys.SetValue(fee.ApplicationFeeKey, 1);
                result = fee.Application.GetAllBalances(balances
                   , APFeeBalanceFlags.BalanceDue | APFeeBalanceFlags.MoneyAvailable
                   , feeKeys, CDRProductFamily.Licenses);
                if (result.IsSuccess && balances != null)
                {
                    dmMoneyAvail = (decimal)balances.GetValue(1);
                    dmAvailRefundBal = fee.TotalAmount + dmMoneyAvail;
                    SaveStateValue("AvailRefundAmt", dmAvailRefundBal);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true when the fee component is missing or the balance covers the request. A
        /// lookup failure shows its message and returns false. A shortfall also returns false and,
        /// when the RefundConfirm string loads, opens a confirm box with OK, Cancel and HELP routed
        /// to OnRefundConfirmMessageBoxClosed; otherwise it returns false with no box.
        /// </summary>
        private bool CheckAvailRefundBalance()
        {
            bool result = true;
            decimal dmAvailRefundBal = decimal.Zero;
            IFee fee = (IFee)CompList.GetByID(m_Fee);
            if (fee != null)
            {
                Result balanceResult = GetAvailRefundBalance(out dmAvailRefundBal);
                if (balanceResult.HasFailed)
                {
                    result = false;
                    OpenMessageBox(balanceResult.Message);
                }
                else if (dmAvailRefundBal < fee.TotalAmount)
                {
                    result = false;
                    Result resVariable = Result.Success;
                    String sMsg = null;
                    if (Core.ServerApplication.Strings != null)
                    {
                        resVariable = Welririx.Core.ServerApplication.Strings.LoadLocalString(ref sMsg, this, "RefundConfirm");
                    }
                    if (resVariable.IsSuccess && sMsg != null && sMsg.Length > 0)
                    {
                        // The {0} placeholder gets the available balance in "N" format, with group
                        // separators and two decimals in the current culture, such as 1,234.50.
                        sMsg = string.Format(sMsg, dmAvailRefundBal.ToString("N"));
                        OpenMessageBox(sMsg, CmdShowMessageBox.MessageBoxType.Confirm,
                             this.OnRefundConfirmMessageBoxClosed, CmdShowMessageBox.MessageBoxButton.OK, CmdShowMessageBox.MessageBoxButton.Cancel, CmdShowMessageBox.MessageBoxButton.HELP);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the grid state and, for each selected row, finds the cell bound to
        /// Fee.ApplicationFeeKey. A key above 1 reloads the fee component, and a key of 1 or less
        /// shows a message and returns NoDataFound. When several rows are selected, each is loaded
        /// in turn and the last one decides the fee and the result.
        /// </summary>
        private Result GetSelectedFee()
        {
            Result result = Result.Success;

            string gridName = @"gFeeRefundGrid";
            if (gridName != null)
            {
                // When the grid state is missing, the method returns success without loading a
                // fee.
                GridState fGrid = GetControlValue(gridName) as GridState;
                if (fGrid != null)
                {
                    if (fGrid.SelectedRows.Count > 0)
                    {
                        foreach (GridState.GridRow gSelRow in fGrid.SelectedRows)
                        {
                            foreach (GridState.GridCell gSelCell in gSelRow.Cells)
                            {
                                if ((gSelCell.Column.ID != null) && (gSelCell.Column.Bind.CompareTo(@"Fee.ApplicationFeeKey") == 0))
                                {

                                    int appFeeKey = (int.Parse(gSelCell.Value.ToString()));
                                    if (appFeeKey > 1)
                                    {
                                        IFee fee = (IFee)CompList.GetByID(m_Fee);
                                        if (fee != null)
                                        {
                                            fee.Clear();
                                            fee.ApplicationFeeKey = appFeeKey;
                                            result = fee.LoadByKey();
                                        }
                                    }
                                    else
                                    {
                                        OpenMessageBox("Invalid License Fee Key");
                                        result = Result.NoDataFound;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // No selection yields NoDataFound, which keeps OnFeeRefundGridNext on the
                        // grid page.
                        OpenMessageBox("There is no fee selected");
                        result = Result.NoDataFound;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Adds only the first table of the data set, using the Grid control when it is found on
        /// the page and the grid state otherwise; a data set with no tables adds nothing.
        /// </summary>
        Result LoadFeeData(DataSet dsFeeData)
        {
            Result result = Result.Success;
            string gridName = @"gFeeRefundGrid";
            Grid fGrid = (Grid)FindControl(gridName);
            if (fGrid != null)
            {

                if (dsFeeData.Tables.Count > 0)
                {
                    DataTable dTable = dsFeeData.Tables[0];
                    fGrid.AddData(dTable);
                }
            }
            else
            {
                GridState fGridSt = (GridState)GetControlValue(gridName);
                if (fGridSt != null)
                {
                    if (dsFeeData.Tables.Count > 0)
                    {
                        DataTable dTable = dsFeeData.Tables[0];
                        fGridSt.AddData(dTable);
                    }
                }
            }

            return result;
        }

        Result LoadPaidFees()
        {
            Result result = Result.Success;
            DataSet ds;
            ILicenseApplication licApp = (ILicenseApplication)CompList.GetByID(m_Trade);
            if (licApp != null)
            {
                // Paid fees for the Licenses family are fetched only for an application key above
                // 1; otherwise success is returned and the grid stays empty.
                if (licApp.Application.ApplicationKey > 1)
                {
                    result = licApp.Application.GetPaidFees(out ds, CDRProductFamily.Licenses);
                    if (result.IsSuccess)
                    {
                        result = LoadFeeData(ds);
                    }
                }
            }
            return result;
        }
    }
}
