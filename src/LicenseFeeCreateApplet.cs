/*
 * Drives the modal form for adding a fee to a business license application. SetDefaultValues
 * registers a license application component and a fee component in CompList, and InitView loads
 * the license by key and opens LicenseFeeCreate.aspx as a modal window. The page's event handlers
 * then edit that shared fee component: they resolve its fee type from typed text or popup picks,
 * recompute the total, and apply waive and hide choices only where the user's permission paths
 * allow. OnLicFeeCreate copies the fee into a new component, adds it to the license, then either
 * closes the modal or stays open with a success message. An endorsement key in applet state, where
 * values above 1 mark an endorsement, changes part of this flow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Welririx.Core;
using Welririx.Core.Messaging;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Data.Delta;
using Welririx.Core.Utility;
using Welririx.Core.Security;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Framework;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Skins.Base.Classes;
using Welririx.Core.Exceptions;
using Welririx.Core.Business;


namespace Welririx.CDR.BusinessLicense
{
    /// <summary>
    /// This applet creates new LIC_FEEs in Enterprise
    /// </summary>
    public class LicenseFeeCreateApplet : ChildVisualApplet
    {
        /// <summary>
        /// CompList IDs under which the license application and fee components are registered and
        /// looked up by every handler.
        /// </summary>
        private string m_Lic = "BusinessLicense";
        private string m_Fee = "Fee";
        private string m_FeeTrans = "FeeTransaction";

        /// <summary>
        /// Page opened as the modal window by both InitView overloads.
        /// </summary>
        protected override string PageUrl
        {
            get { return base.PagePath + "/LicenseFeeCreate.aspx"; }
        }


        public LicenseFeeCreateApplet()
        {
        }

         /// <summary>
         /// Session key scoped to this applet instance by its InstanceId, so two open instances
         /// keep separate popup-source entries.
         /// </summary>
         protected string SessionPopupSource
        {
            get { return this.VContext.InstanceId + "_SOURCE"; }
        }

        #region Persisted State Maintenance Methods

        /// <summary>
        /// Retrieves the applet state values.
        /// </summary>
        /// <returns></returns>
        protected override Result RetrieveStateSettings()
        {
            Result res = base.RetrieveStateSettings();
            return res;
        }

        /// <summary>
        /// Saves the applet state values.
        /// </summary>
        /// <param name="final">Whether this is the last save state call in this request processing cycle.</param>

        protected override void SaveStateSettings(bool final)
        {
            // Save Applet's persistant variables.
            base.SaveStateSettings(final);
        }

        /// <summary>
        /// Cleans up the applet state values.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            // Clears the per-instance values set by InitialLoad, SetDefaultValues and the InitView
            // overload, and drops any leftover popup-source entry from the session.
            base.CleanUpStateSettings();
            this.ClearStateValue("FeeGroupID");
            this.ClearStateValue("final");
            this.ClearStateValue("EndorsementKey");
            this.VContext.Session.Remove(SessionPopupSource);
        }


        #endregion


        #region Applet Initialize methods

        /// <summary>
        /// Builds a fresh working set: clears CompList, then registers a new license application
        /// and a new fee component. EndorsementKey starts at 1, so later checks for values above 1
        /// treat the form as a non-endorsement fee.
        /// </summary>
        protected override Result SetDefaultValues()
        {
            Result result = Result.Success;

            try
            {
                result = base.SetDefaultValues();

                this.SaveStateValue("EndorsementKey", 1);

                // Clearing first ensures repeated initialization does not leave earlier components
                // under the same IDs.
                if (CompList != null)
                {
                    CompList.Clear();
                }

                ILicenseApplication objLic = (ILicenseApplication)ServerApplication.NewComponent("Welririx.CDR.BusinessLicense.LicenseApplication", null, CurrentUser);

                if (objLic != null)
                {
                    this.CompList.Add(objLic, m_Lic);
                }

                IFee fee = (IFee)ServerApplication.NewComponent("Welririx.CDR.Fee", null, CurrentUser);

                if (fee != null)
                {
                    CompList.Add(fee, m_Fee);
                }
            }
            catch (Exception e)
            {
                // Exceptions are shown in an error box, and the Result from the base call is still
                // returned.
                OpenErrorBox(e);
            }

            return result;
        }

        /// <summary>
        /// Loads the license whose key is passed and, only on a successful load, opens the fee page
        /// as a 700 by 636 modal window; a key of 1 or less does nothing and returns Success.
        /// objKey must be a boxed int or the cast throws, which ends in the error box.
        /// </summary>
        public override Result InitView(object objKey)
        {
            Result result = Result.Success;
            try
            {

                int LicenseKey = ((int)objKey);

                if (LicenseKey > 1)
                {
                    ILicenseApplication lic = (ILicenseApplication)CompList.GetByID(m_Lic);
                    lic.LicenseKey = LicenseKey;

                    result = lic.LoadByKey();

                    if (result.IsSuccess)
                    {

                        result = this.OpenModalWindow(this.PageUrl, 700, 636, "Create Fee");
                    }                   
                }



            }
            catch (Exception e)
            {
                OpenErrorBox(e);
            }
            return result;
        }


        /// <summary>
        /// Same flow as InitView(objKey), but first stores the endorsement key so OnLicFeeCreate
        /// can stamp it on the fee and OnFeeDescPopup can restrict fee types; the value must be a
        /// boxed int, because later reads cast it to int.
        /// </summary>
        public Result InitView(object objKey, object objEndrKey)
        {
            Result result = Result.Success;
            try
            {
                this.SaveStateValue("EndorsementKey", objEndrKey);
                int LicenseKey = ((int)objKey);

                if (LicenseKey > 1)
                {
                    ILicenseApplication lic = (ILicenseApplication)CompList.GetByID(m_Lic);
                    lic.LicenseKey = LicenseKey;

                    result = lic.LoadByKey();

                    if (result.IsSuccess)
                    {

                        result = this.OpenModalWindow(this.PageUrl, 700, 636, "Create Fee");
                    }
                }

            }
            catch (Exception e)
            {
                OpenErrorBox(e);
            }
            return result;
        }

        /// <summary>
        /// After the base load, records the fee group box's client ID for FeeDescPopupClosed and,
        /// for users lacking either Hide Fees permission path, removes the waive-and-hide option
        /// from the waive drop-down.
        /// </summary>
        protected override Result InitialLoad()
        {
            Result result = Result.Success;

            try
            {
                result = base.InitialLoad();

                if (result.IsSuccess)
                {

                    EditBox feegroupControl = (EditBox)this.FindControl("ebFeeGroup");

                    if (feegroupControl != null)
                    {
                        // The stored value is the rendered ClientID, not the server ID, because
                        // FeeDescPopupClosed passes it straight to SetControlValue.
                        this.SaveStateValue("FeeGroupID", feegroupControl.ClientID);
                    }



                    ILicenseApplication lic = CompList.GetById<ILicenseApplication>(m_Lic);

                    if (lic != null)
                    {
                        this.PageValidationMode = PageValidationMode.Both;

                        // Permission is checked twice, once under the license's application type
                        // and once under its current status code; access requires both.
                        string[] licSetPath = new string[] { "CDR", "Business License", "Application Types", lic.LicenseType.LicenseType, "License", "View License", "View Fees", "Hide Fees" };

                        string[] licStatusSetPath = new string[] { "CDR", "Business License", "Status Codes", "License", "View License", "View Fees", "Hide Fees", "Status", lic.BusinessLicenseStatus.Code };

                        bool hasAccess = this.CurrentUser.HasAccess(licSetPath) && this.CurrentUser.HasAccess(licStatusSetPath);
                        if (!hasAccess)
                        {
                            DropDownBox ddb = this.FindControl<DropDownBox>(this.GetDecoratedName("ddbWaive"));
                            if (ddb != null)
                            {
                                string removeItem = "";
                                // Finds the display text of the WaiveHide entry, since the removal
                                // command is issued by item text rather than value; if no such
                                // item exists, removeItem stays empty and no command is sent.
                                foreach (DropDownItem item in ddb.Items)
                                {
                                    if (item.Value == "WaiveHide")
                                    {
                                        removeItem = item.Text;
                                    }
                                }

                                if (removeItem.Length > 0)
                                {
                                    this.Page.AddCommand(new CmdRemoveDropDownSelection(this.GetDecoratedName("ddbWaive"), removeItem));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                this.OpenErrorBox(e);
            }

            return result;
        }
        #endregion

        #region Method Handlers


        /// <summary>
        /// Quantity and value edits both recompute the total through CalculateTotalAmount and
        /// always return Success.
        /// </summary>
        public Result OnQtyChange()
        {
            Result result = Result.Success;

            this.CalculateTotalAmount();

            return result;
        }


        public Result OnValueChange()
        {
            Result result = Result.Success;

            this.CalculateTotalAmount();

            return result;
        }

        /// <summary>
        /// Resolves a fee type from the description and code the user typed. When both are nonblank
        /// it searches fee types matching them and the license type: exactly one row loads that
        /// type, no data sets an invalid-type message on the description box, and two or more rows
        /// change nothing. When either is blank, LoadFeeTypeInfo(1) sets the fee type back to 1,
        /// which it treats as no type and loads nothing for.
        /// </summary>
        public Result OnFeeTextChange()
        {
            Result result = Result.Success;
            IFee fee = (IFee)CompList.GetByID(m_Fee);

            if (fee != null)
            {
                if (!String.IsNullOrEmpty(fee.FeeDescription.Trim()) && !String.IsNullOrEmpty(fee.FeeCode.Trim()))
                {
                    ILicenseApplication lic = (ILicenseApplication)CompList.GetByID(m_Lic);

                    IFeeType ift = this.NewComponent<IFeeType>();
                    ift.FeeDescription = fee.FeeDescription;
                    ift.FeeCode = fee.FeeCode;
                    ift.LicenseType.LicenseTypeKey = lic.LicenseType.LicenseTypeKey; 
                    
                    DataSetPager pager;
                    result = ift.GetFeeTypes(out pager);
                    if (result.IsSuccess && !result.IsNoDataFound)
                    {
                        // Requires exactly one row with a non-empty APLICFEETYPEKEY; the column
                        // value is parsed as int, so a non-numeric value would throw here.
                        if (pager.Tables != null && pager.Tables.Count > 0 && pager.Tables[0].Rows.Count == 1 && !String.IsNullOrEmpty(pager.Tables[0].Rows[0]["APLICFEETYPEKEY"].ToString()))
                        {
                            int feeTypeKey = int.Parse(pager.Tables[0].Rows[0]["APLICFEETYPEKEY"].ToString());
                            result += LoadFeeTypeInfo(feeTypeKey);
                        }
                    }
                    else if (result.IsSuccess)
                    {
                        SetValidationMessage("ebFeeDescription", LoadLocalString("InvalidFeeType"));
                    }
                }
                else
                {
                    result += LoadFeeTypeInfo(1);
                }
            }

            return result;
        }

        /// <summary>
        /// Maps the waive drop-down to the fee flags. Any waive choice the user may not make falls
        /// back to None. For example, WaiveHide chosen by a user who may waive but not hide becomes
        /// None, so the fee is neither waived nor hidden rather than just waived. The status then
        /// follows IsWaived: Waived or Invoiced.
        /// </summary>
        public Result OnWaivedDropDownSelectionChanged()
        {
            Result result = Result.Success;
            IFee fee = (IFee)CompList.GetByID(m_Fee);

            if (fee != null)
            {
                string drpVal = GetControlValue("ddbWaive").ToString();
                // The waive check runs first, so WaiveHide must pass both the waive and the hide
                // checks to survive.
                if ((drpVal == "Waive" || drpVal == "WaiveHide") && !CanWaiveFee(fee))
                {
                    drpVal = "None";
                }
                if (drpVal == "WaiveHide" && !CanHideFee())
                {
                    drpVal = "None";
                }
                switch (drpVal)
                {
                    case "Waive":
                        fee.IsWaived = true;
                        fee.IsHiddenInApplication = false;
                        break;
                    case "WaiveHide":
                        fee.IsWaived = true;
                        fee.IsHiddenInApplication = true;
                        break;
                    default:
                        fee.IsWaived = false;
                        fee.IsHiddenInApplication = false;
                        break;
                }

                if(fee.IsWaived)
                {
                    fee.FeeStatus = FeeStatus.Waived;
                }
                else
                {
                    fee.FeeStatus = FeeStatus.Invoiced;
                }
            }
            return result;
        }

        /// <summary>
        /// Sets only FeeStatus from the waived check box and the waive permission; unlike the
        /// drop-down handler it leaves IsWaived and IsHiddenInApplication unchanged.
        /// </summary>
        public Result OnWaivedCheckboxChange()
        {
            Result result = Result.Success;
            IFee fee = (IFee)CompList.GetByID(m_Fee);

            if (fee != null)
            {
                bool waived = (bool)GetControlValue("cbWaived") && CanWaiveFee(fee);

                if (waived)
                {
                    fee.FeeStatus = FeeStatus.Waived;
                }
                else
                {
                    fee.FeeStatus = FeeStatus.Invoiced;
                }
            }
            return result;
        }

         /// <summary>
         /// Discards both working components and closes the modal, reporting "Close" to the opener.
         /// </summary>
         public Result CloseLicFeeCreateWindow()
        {
            this.CompList.Clear();

            return this.CloseModalView(true, "Close");
        }

         /// <summary>
         /// Runs the same save as the Save button, but the "SaveClose" argument makes
         /// OnLicFeeCreate close the modal on success.
         /// </summary>
         public Result OnSaveAndClose()
         {
             Result result = Result.Success;

             result += this.OnLicFeeCreate(new object[]{"SaveClose"});
             return result;
         }


        /// <summary>
        /// Saves the fee after the page's own validation and a 300-character comment limit pass.
        /// The current waive selection is reapplied, the fee is copied into a new component, and
        /// that copy is added to the license with the fee code from the form. The original fee
        /// component stays in CompList, so the form keeps its values. objValues[0], when it is the
        /// string "SaveClose", selects closing the modal with "Save" instead of staying open.
        /// </summary>
        public Result OnLicFeeCreate(params object[] objValues)
        {
            Result result = Result.Success;

            if (this.ValidatePageControls())
            {
                bool errorFound = false;

                //Comment length restriction of 300 characters
                string commentVal = (string)GetControlValue("hcComments");

                // A comment over the limit sets a page-level message and skips the save; the
                // handler still returns with the earlier result.
                if (commentVal.Length > 300)
                {
                    result += this.Page.AddCommand(new CmdSetPageLevelMsg("", "Comments exceed max length of 300", false));
                    errorFound = true;
                }

                ILicenseApplication lic = (ILicenseApplication)CompList.GetByID(m_Lic);
                IFee fee = (IFee)CompList.GetByID(m_Fee);

                string FeeGroup = (string)GetControlValue("ebFeeGroup");
                string feeCode = (string)GetControlValue("ebFeeCode");

                if (lic != null && fee != null && !errorFound)
                {
                    // EndorsementKey is cast to int, so it must have been set by SetDefaultValues
                    // or InitView before any save.
                    int endorseKey = (int)this.GetStateValue("EndorsementKey");

                    if (endorseKey > 1)
                    {
                        fee.EndorsementKey = endorseKey;
                    }
                    // Reapplies the drop-down choice so the copied fee carries waive, hide and
                    // status values that match the current selection and permissions.
                    result += this.OnWaivedDropDownSelectionChanged();

                    IFee nfee = this.NewComponent<IFee>();
                    nfee.CopyFrom(fee, true);


                    // The AddFee result replaces what was accumulated before, so the branches
                    // below depend on it alone.
                    result = lic.AddFee(nfee, feeCode);



                    if (result.HasFailed)
                    {
                        switch (result.Code)
                        {
                            // For an endorsement (key above 1) this failure code is handled like a
                            // successful save: it closes on SaveClose, or otherwise marks the form
                            // clean and shows the saved message. For a non-endorsement it produces
                            // no message.
                            case ErrorCode.EnglishTraceKey + (int)FeeResultCode.InvalidFeeTypeKeyCombination:
                                   if (endorseKey > 1)
                                    {
                                        string endorseOperation = Converter.CastToString(NullDefault.StringDefault);

                                        if (objValues != null && objValues.Length > 0 && objValues[0] is string)
                                        {
                                            endorseOperation = Converter.CastToString(objValues[0]);
                                        }

                                        if (endorseOperation.Equals("SaveClose"))
                                        {
                                            this.CompList.Clear();
                                            return this.CloseModalView(true, "Save");
                                        }

                                        this.IsClean = true;
                                        string endorseMsg = LoadLocalString("FeeSavedSuccessfully");
                                        this.Page.AddCommand(new CmdSetPageLevelMsg(null, endorseMsg, true));
                                    }
                                break;
                            // Group and type errors are reported on the matching form fields;
                            // failure codes not listed here produce no message from this handler.
                            case ErrorCode.EnglishTraceKey + (int)FeeResultCode.InvalidFeeGroup:
                                SetValidationMessage("ebFeeGroup", "Invalid value for Fee Group");
                                break;
                            case ErrorCode.EnglishTraceKey + (int)FeeResultCode.InvalidFeeGroupTypeCombination:
                                SetValidationMessage("ebFeeGroup", "Fee Group and Fee Type are not defined for each other");

                                break;
                            case ErrorCode.EnglishTraceKey + (int)FeeResultCode.InvalidFeeType:
                                SetValidationMessage("ebFeeDescription", LoadLocalString("InvalidFeeType"));
                                break;
                        }
                    }
                    else if (result.IsSuccess)
                    {
                        // operation defaults to the framework's string default and is replaced
                        // only when the first argument is a string, so any other argument keeps
                        // the form open.
                        string operation = Converter.CastToString(NullDefault.StringDefault);

                        if (objValues != null && objValues.Length > 0 && objValues[0] is string)
                        {
                            operation = Converter.CastToString(objValues[0]);
                        }

                        if (operation.Equals("SaveClose"))
                        {
                            this.CompList.Clear();
                            return this.CloseModalView(true, "Save");
                        }
                        else
                        {
                            // Marking the form clean after a successful add means leaving the page
                            // does not treat the shown values as unsaved changes.
                            this.IsClean = true;
                            string successMsg = LoadLocalString("FeeSavedSuccessfully");
                            this.Page.AddCommand(new CmdSetPageLevelMsg(null, successMsg, true));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Opens the fee description search popup with a FeeType filter built from the fee group
        /// box (only if nonempty), the fee's description and the license type. During an
        /// endorsement, the hide flag passed to the popup is true. The opener's SourceID is kept in
        /// session until FeeDescPopupClosed removes it.
        /// </summary>
        public Result OnFeeDescPopup()
        {
            IFee fee = (IFee)CompList.GetByID(m_Fee);
            ILicenseApplication lic = (ILicenseApplication)CompList.GetByID(m_Lic);
            Result result = Result.Success;
            IFeeType feeType = (IFeeType)ServerApplication.NewComponent("Welririx.CDR.BusinessLicense.FeeType", null, CurrentUser);

            string feeGroup = (string)GetControlValue("ebFeeGroup");

            if (feeType != null && fee != null)
            {
                if (feeGroup != null && feeGroup.Length > 0)
                {
                    feeType.FeeGroup.Code = feeGroup;
                }
                feeType.FeeDescription = fee.FeeDescription;
                feeType.LicenseType = lic.LicenseType;
                this.VContext.Session[this.SessionPopupSource] = this.VContext.SourceID;

                bool isHideFeeTypeForEndrsmnt = false;
                int endrsmntKey = 1;
                // When the state value is missing, endrsmntKey stays 1 and the flag is false.
                if (this.GetStateValue("EndorsementKey") != null)
                {
                    endrsmntKey = (int)this.GetStateValue("EndorsementKey");
                }
                isHideFeeTypeForEndrsmnt = (endrsmntKey > 1);

                result = this.CallChildApplet("Welririx.CDR.BusinessLicense.LicenseFeeDescPopupApplet",
                                                                  new EventDelegate(this.FeeDescPopupClosed), feeType, isHideFeeTypeForEndrsmnt);
            }

            return result;
        }

        /// <summary>
        /// Copies the picked row back into the form by column binding: the fee type key (loaded
        /// only if above 1), the fee group (written through the ClientID saved in InitialLoad), the
        /// description and the fee code. Cells without a column ID are ignored. The session
        /// popup-source entry is removed only when a GridState arrives. The handler always returns
        /// Success, even when LoadFeeTypeInfo fails.
        /// </summary>
        public Result FeeDescPopupClosed(params object[] val)
        {
            if (val != null && val.Length > 0 && val[0] is GridState)
            {

                GridState gs = val[0] as GridState;
                if (gs != null && gs.SelectedRows.Count > 0)
                {
                    foreach (GridState.GridRow row in gs.SelectedRows)
                    {
                        foreach (GridState.GridCell cell in row.Cells)
                        {
                            if (cell.Column.ID != null)
                            {
                                if (cell.Column.Bind.CompareTo("FeeType.FeeTypeKey") == 0)
                                {
                                    // The key cell is parsed as int; a non-numeric value throws
                                    // here.
                                    int feeTypeKey = int.Parse(cell.Value.ToString());
                                    if (feeTypeKey > 1)
                                    {
                                        LoadFeeTypeInfo(feeTypeKey);
                                    }
                                }
                                else if (cell.Column.Bind.CompareTo("FeeType.FeeLibraryType.FeeGroup") == 0)
                                {
                                    string value = cell.Value.ToString();
                                    if (value != null)
                                    {
                                        string txtID = (string)this.GetStateValue("FeeGroupID");
                                        if (txtID.Length > 0)
                                        {
                                            this.SetControlValue(txtID, value);
                                        }
                                    }
                                }
                                else if (cell.Column.Bind.CompareTo("FeeType.FeeLibraryType.FeeDescription") == 0)
                                {
                                     string value = cell.Value.ToString();
                                     if (value != null)
                                    {
                                         this.SetControlValue("ebFeeDescription", value);
                                     }

                                }
                                else if (cell.Column.Bind.CompareTo("FeeType.FeeLibraryType.FeeCode") == 0)
                                {
                                    string value = cell.Value.ToString();
                                    if (value != null)
                                    {
                                        this.SetControlValue("ebFeeCode", value);
                                    }
                                }
                            }
                        }
                    }
                }
                this.VContext.Session.Remove(this.SessionPopupSource);
            }
            return Result.Success;
        }
          
        /// <summary>
        /// Stores the caller's SourceID in session and opens a generic FeeGroup search keyed on
        /// FeeGroup.Code; FeeGroupPopupClosed uses that stored ID as the target control.
        /// </summary>
        public void OnFeeGroupPopup()
        {
            this.VContext.Session[this.SessionPopupSource] = this.VContext.SourceID;
            this.OpenGenericSearchWindow(new EventDelegate(this.FeeGroupPopupClosed), true, true, "Welririx.CDR.FeeGroup", "FeeGroup.Code");
        }

        /// <summary>
        /// Writes the selected key into the control whose ID was saved in session by
        /// OnFeeGroupPopup, then always removes that session entry, even when no GridState is
        /// returned.
        /// </summary>
        public Result FeeGroupPopupClosed(params object[] val)
        {
            if (val != null && val.Length > 0 && val[0] is GridState)
            {

                GridState gs = val[0] as GridState;
                if (gs != null)
                {
                    string value = "";
                    value = gs.SelectedKey.ToString();
                    if (value != null)
                    {
                        string txtID = (string)this.VContext.Session[this.SessionPopupSource];
                        this.SetControlValue(txtID, value);
                    }
                }
            }
            this.VContext.Session.Remove(this.SessionPopupSource);
            return Result.Success;
        }


        #endregion

        #region internal methods

        /// <summary>
        /// A fee is waivable here only when a license component exists, the fee has a real type
        /// (key above 1), the fee type allows waiving, and the user holds Waive Fees under both the
        /// license's application type and its status code.
        /// </summary>
        private bool CanWaiveFee(IFee fee)
        {
            ILicenseApplication lic = CompList.GetById<ILicenseApplication>(m_Lic);
            if (lic == null || fee == null || fee.FeeType <= 1 || !fee.IsWaivable)
            {
                return false;
            }

            string[] licSetPath = new string[] { "CDR", "Business License", "Application Types", lic.LicenseType.LicenseType, "License", "View License", "View Fees", "Waive Fees" };
            string[] licStatusSetPath = new string[] { "CDR", "Business License", "Status Codes", "License", "View License", "View Fees", "Waive Fees", "Status", lic.BusinessLicenseStatus.Code };

            return this.CurrentUser.HasAccess(licSetPath) && this.CurrentUser.HasAccess(licStatusSetPath);
        }

        /// <summary>
        /// Needs a license component and Hide Fees access under both the application type and the
        /// status code; unlike CanWaiveFee, it does not look at the fee itself.
        /// </summary>
        private bool CanHideFee()
        {
            ILicenseApplication lic = CompList.GetById<ILicenseApplication>(m_Lic);
            if (lic == null)
            {
                return false;
            }

            string[] licSetPath = new string[] { "CDR", "Business License", "Application Types", lic.LicenseType.LicenseType, "License", "View License", "View Fees", "Hide Fees" };
            string[] licStatusSetPath = new string[] { "CDR", "Business License", "Status Codes", "License", "View License", "View Fees", "Hide Fees", "Status", lic.BusinessLicenseStatus.Code };

            return this.CurrentUser.HasAccess(licSetPath) && this.CurrentUser.HasAccess(licStatusSetPath);
        }

        /// <summary>
        /// TotalAmount is Value times Quantity rounded to two places, or 0 when either factor is 0.
        /// Math.Round on a decimal rounds halves to even: 2.555 × 3 = 7.665 gives 7.66, not 7.67.
        /// Minimum and maximum fee limits are not applied here.
        /// </summary>
        private void CalculateTotalAmount()
        {
            IFee fee = (IFee)CompList.GetByID(m_Fee);

            if (fee != null)
            {
                if (fee.Value != 0 && fee.Quantity != 0)
                {
                    fee.TotalAmount = fee.Value * (decimal)fee.Quantity;

                    fee.TotalAmount = Math.Round(fee.TotalAmount, 2);
                }
                else
                {
                    fee.TotalAmount = 0;
                }

            }
        }

        /// <summary>
        /// Sets the fee's type and, only when the key changed and is above 1, reloads its details.
        /// Value and Quantity are zeroed before GetFeeTypeInfo fills the fee by reference, so stale
        /// numbers from the previous type do not carry over. A key of 1 or an unchanged key just
        /// stores the key and returns Success.
        /// </summary>
        private Result LoadFeeTypeInfo(int feeTypeKey)
        {
            Result result = Result.Success;
            IFee fee = (IFee)CompList.GetByID(m_Fee);

            if (fee != null)
            {
                bool hasChanged = (fee.FeeType != feeTypeKey);
                fee.FeeType = feeTypeKey;

                if (hasChanged && fee.FeeType > 1)
                {

                    fee.Value = 0;
                    fee.Quantity = 0;

                    ILicenseApplication lic = CompList.GetById<ILicenseApplication>(m_Lic);

                    if (lic != null)
                    {
                        result += lic.GetFeeTypeInfo(ref fee);
                    }

                    if (result.IsSuccess)
                    {
                        //Refresh total amount
                        decimal origAmt = fee.Value * (decimal)fee.Quantity;
                        // The limits apply only when the stored total differs from the rounded
                        // Value × Quantity. Example: Value 5, Quantity 2 gives 10; with a minimum
                        // of 25 in use and a stored total other than 10, TotalAmount becomes 25
                        // and a notice is shown. A maximum is handled the same way, and if both
                        // apply the maximum is set last and wins.
                        if (Math.Round(origAmt, 2) != fee.TotalAmount)
                        {
                            if (fee.FeeTypeVersion.UseMinimumFeeAmount && origAmt < fee.FeeTypeVersion.MinimumFeeAmount)
                            {
                                fee.TotalAmount = fee.FeeTypeVersion.MinimumFeeAmount;
                                this.Page.AddCommand(new CmdSetPageLevelMsg("", LoadLocalString("MinimumFeeAmountApplied"), true)).Assert("Unable to add page msg");
                            }
                            if (fee.FeeTypeVersion.UseMaximumFeeAmount && origAmt > fee.FeeTypeVersion.MaximumFeeAmount)
                            {
                                fee.TotalAmount = fee.FeeTypeVersion.MaximumFeeAmount;
                                this.Page.AddCommand(new CmdSetPageLevelMsg("", LoadLocalString("MaximumFeeAmountApplied"), true)).Assert("Unable to add page msg");
                            }
                        }

                        result += ToChildApplets();
                    }

                    // Waiving and Hiding fee check
                    string[] licSetPath = new string[] { "CDR", "Business License", "Application Types", lic.LicenseType.LicenseType, "License", "View License", "View Fees", "Waive Fees" };

                    string[] licStatusSetPath = new string[] { "CDR", "Business License", "Status Codes", "License", "View License", "View Fees", "Waive Fees", "Status", lic.BusinessLicenseStatus.Code };

                    // Recomputes waivability with the same permission paths as CanWaiveFee, and
                    // forces it off if loading failed.
                    bool isWaivable = fee.IsWaivable && this.CurrentUser.HasAccess(licSetPath) && this.CurrentUser.HasAccess(licStatusSetPath);

                    if (result.HasFailed || feeTypeKey == 1)
                    {
                        isWaivable = false; 
                    }

                    this.EnableControl("ddbWaive", isWaivable);

                    // When waiving is not allowed, the flags are cleared and the drop-down is
                    // reset to None, so an earlier waive choice is not kept for the new fee type.
                    if (!isWaivable)
                    {
                        fee.IsWaived = false;
                        fee.IsHiddenInApplication = false;
                        this.SetControlValue("ddbWaive", "None");
                    }
                    // Pushes the loaded quantity and value into their edit boxes through the
                    // TextValueNoFire attribute.
                    this.Page.AddCommand(new CmdSetControlAttribute("ebQtyDecVal", "TextValueNoFire", fee.Quantity));
                    this.Page.AddCommand(new CmdSetControlAttribute("ebValueDecVal", "TextValueNoFire", fee.Value));
                }
            }

            return result;
        }
        #endregion

    }
}
