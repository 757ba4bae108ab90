/*
 * Moves all or part of an application's overpayment to another license application. InitView loads
 * the source application by key and opens the transfer page, and InitialLoad proposes the full
 * overpayment as the amount. OnFeeTransferOverpayment checks the amount, resolves the target
 * application and calls TransferOverPayments. The target can also be picked through a license
 * search popup: TradeLicensesPopup saves the calling control's ID in session, and PopupClosed
 * writes the chosen key back to the target component and that control.
 */
using System;
using System.Web.UI.WebControls;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data.OleDb;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.CDR;
using Welririx.CDR.BusinessLicense;

namespace Welririx.CDR.BusinessLicense
{
	public class LicenseFeeTransferOverpaymentApplet : ChildVisualApplet
	{
        private const string m_Trade = "LicenseApplication";
        /// <summary>
        /// This is the CompList ID of the target application. A license number entered on the page
        /// or the key set by PopupClosed fills it.
        /// </summary>
        private const string m_TradeTo = "TransTo";
        private const string m_FeeTransaction = "FeeTransaction";
        /// <summary>
        /// The session key is built from the instance ID, so separate applet instances in one
        /// session each keep their own calling-control ID.
        /// </summary>
        protected string SessionPopupSource {get{return this.VContext.InstanceId + "_SOURCE";}}


		public LicenseFeeTransferOverpaymentApplet()
		{}
        /// <summary>
        /// Runs the base defaults, then empties CompList and adds a new source application, target
        /// application and fee transaction. The ID checks find nothing after the clear.
        /// </summary>
        protected override Result SetDefaultValues()
        {
            Result rlt = Result.Success;

            try
            {
                rlt = base.SetDefaultValues();

                if (this.CompList != null)
                    this.CompList.Clear();

                this.CompList.Add(base.NewComponent("Welririx.CDR.BusinessLicense.LicenseApplication", base.Context.CurrentUser), m_Trade);
                
                if (this.CompList.GetByID(m_TradeTo) == null)
                {
                    ILicenseApplication iTradeTo = (ILicenseApplication)ServerApplication.NewComponent("Welririx.CDR.BusinessLicense.LicenseApplication", null, base.CurrentUser);
                    if (iTradeTo != null)
                        this.CompList.Add(iTradeTo, m_TradeTo);
                }

                if (this.CompList.GetByID(m_FeeTransaction) == null)
                {
                    IFeeTransaction iFeeTransaction = (IFeeTransaction)ServerApplication.NewComponent("Welririx.CDR.FeeTransaction", null, base.CurrentUser);
                    if (iFeeTransaction != null)
                        this.CompList.Add(iFeeTransaction, m_FeeTransaction);
                }
            }
            catch (System.Exception error)
            {
                this.OpenErrorBox(error);
            }

            return rlt;
        }
        /// <summary>
        /// Binds the transfer page to the license application type under the fee transaction ID.
        /// </summary>
        public override Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
        {
            BusObjColl = new BusObjPageCollection();

            BusObjColl.Add(new BusObjPageItem("LicenseFeeTransferOverpayment.aspx", "Welririx.CDR.BusinessLicense.LicenseApplication", m_FeeTransaction));

            return Result.Success;
        }
        /// <summary>
        /// Sets the transaction amount to the source application's total overpayments, so the full
        /// overpayment is the starting amount.
        /// </summary>
        protected override Result InitialLoad()
        {
            Result rlt = Result.Success;

            rlt += base.InitialLoad();

            if (rlt.IsSuccess)
            {
                ILicenseApplication iApp = (ILicenseApplication)this.CompList.GetByID(m_Trade);
                IFeeTransaction iTran = (IFeeTransaction)this.CompList.GetByID(m_FeeTransaction);

                if (iApp != null && iTran != null)
                {
                    iTran.Amount = iApp.Application.TotalOverpayments;
                }
            }
            return rlt;
        }
		/// <summary>
		/// objKey must be a boxed int. After the source application loads, the 800 by 636 transfer
		/// window opens, and any exception goes to the error box.
		/// </summary>
		public override Result InitView(object objKey)
		{
            Result rlt = Result.Success;
			
			try
			{
                int ApplicationKey = (int)objKey;
                ILicenseApplication iApp = (ILicenseApplication)this.CompList.GetByID(m_Trade);
                iApp.LicenseKey = ApplicationKey;
                rlt = iApp.LoadByKey();

                if (rlt.IsSuccess)
                {
                    rlt = OpenWindow(PagePath + "/LicenseFeeTransferOverpayment.aspx", 800, 636);
                }
			}
			catch( System.Exception error )
			{
				this.OpenErrorBox(error);
			}

			return rlt;
		}
        public Result OnFeeTransferOverpayment()
        {
            Result rlt = Result.Success;

            if (ValidatePageControls())
            {
                ILicenseApplication iApp = (ILicenseApplication)this.CompList.GetByID(m_Trade);
                IFeeTransaction iTran = (IFeeTransaction)this.CompList.GetByID(m_FeeTransaction);
                ILicenseApplication iTransTo = (ILicenseApplication)this.CompList.GetByID(m_TradeTo);

                if (iApp != null && iTran != null && iTransTo != null)
                {
                    // Accepts amounts from 0.001 up to the total overpayments. Example: with
                    // overpayments of 150.00, an amount of 150.00 passes, while 200.00, 0 and
                    // 0.0005 get a message on ebTransferAmt and no transfer is made.
                    if (iTran.Amount > iApp.Application.TotalOverpayments || iTran.Amount < 0.001m)
                    {
                        SetValidationMessage("ebTransferAmt", "Invalid transfer amount");
                    }
                    else
                    {
                        iTran.Application = iApp.Application;

                        // An empty license number skips the load, so the target keeps what it
                        // already holds, such as a LicenseKey set by PopupClosed.
                        if (iTransTo.LicenseNumber.Length > 0)
                            rlt = iTransTo.LoadByID();

                        if (rlt.IsSuccess)
                            rlt = iApp.TransferOverPayments(iTransTo, iTran);

                        if (rlt.IsSuccess)
                        {
                            this.CloseView(true);
                        }
                    }
                }
            }
            return rlt;
        }
        public Result TradeLicensesPopup()
        {
            Result rlt = Result.Success;
            
            object[] parameters = new object[1];
            // Set the parameters to call popup window with new search result
            // flag switch on
            parameters[0] = true;

            // The calling control's ID is stored before the child applet opens, so PopupClosed can
            // fill that control.
            this.VContext.Session[SessionPopupSource] = VContext.SourceID;

            // Open search results
            rlt = CallChildApplet("Welririx.CDR.BusinessLicense.LicensesPopupApplet", new EventDelegate(PopupClosed), parameters);
            return rlt;
        }
        /// <summary>
        /// Handles the popup's return. When the first item is a GridState, the saved control ID is
        /// read and removed from session. In each selected row, the cell bound to
        /// LicenseApplication.LicenseKey is parsed, and a key above 1 is set on the target
        /// application. Any other first item returns Success and leaves the session entry in place.
        /// </summary>
        public Result PopupClosed(params Object[] info)
        {
            if (info != null && info.Length > 0 && info[0] is GridState)
            {
                string sourceID = (string)VContext.Session[SessionPopupSource];
                VContext.Session.Remove(SessionPopupSource);
                GridState grid = info[0] as GridState;
                if (grid != null)
                {
                    if (grid.SelectedRows.Count > 0)
                    {
                        foreach (GridState.GridRow row in grid.SelectedRows)
                        {
                            foreach (GridState.GridCell oCell in row.Cells)
                            {
                                if (oCell.Column.ID != null && oCell.Column.Bind.CompareTo(m_Trade + ".LicenseKey") == 0)
                                {
                                    int iApplicationKey = int.Parse(oCell.Value.ToString());
                                    if (iApplicationKey <= 1)
                                    {
                                        // Each break leaves only the cell loop, so the next
                                        // selected row is still examined and a later row's key
                                        // replaces an earlier one.
                                        break;
                                    }
                                    else
                                    {
                                        ILicenseApplication iApp=(ILicenseApplication)this.CompList.GetByID(m_TradeTo);
                                        if(iApp==null)
                                        {
                                            break;
                                        }
                                        iApp.LicenseKey=iApplicationKey;
                                        break;
                                    }
                                }
                            }
                        }
                    }               
                    // The grid's selected key is written to the calling control as a string,
                    // whether or not a LicenseKey cell was found.
                    return SetControlValue(sourceID, Converter.CastToString(grid.SelectedKey));
                }
            }
            return Result.Success;
        }
    }
}
