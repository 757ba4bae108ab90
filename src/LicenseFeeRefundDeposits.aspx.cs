using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.UI.Web.Controls;
using Welririx.Resources;
using Welririx.Core;
using Welririx.UI;

namespace Welririx.CDR.BusinessLicense
{	
    ///<summary>
    ///		Summary description for LicenseFeeRefundDeposits.
    ///</summary>
    public class LicenseFeeRefundDeposits : Welririx.UI.Web.Controls.Page
    {
		#region protected Controls

        /// <summary>
        /// Ap Number edit box
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox ebApNumber;
        /// <summary>
        /// License Type edit box
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox ebLicenseType;
        /// <summary>
        /// AP Type Desc Edit Box
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox ebApplTypeDesc;
        /// <summary>
        /// Group Box File Information
        /// </summary>
        protected Welririx.UI.Web.Controls.GroupBox Groupbox2;
        /// <summary>
        /// Adjust Reason Editor
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox ebAdjReason;
        /// <summary>
        /// Auth Edit Box
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox ebAuth;
        /// <summary>
        /// Comments Edit Box
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox ebComments;
        protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
        /// <summary>
        /// Deposit Account
        /// </summary>
        protected Welririx.UI.Web.Controls.Grid gDepositAccts;
        /// <summary>
        /// user container for Deposit Acct Payee to Swap
        /// </summary>
        protected Welririx.UI.Web.Controls.UserControlContainer uccPayeeSwap;
        /// <summary>
        /// Dropdown box for contact type selection
        /// </summary>
        protected Welririx.UI.Web.Controls.DropDownBox ddbContactType;
        /// <summary>
        /// Navigation Bar - License Fee Deposit
        /// </summary>
        protected Welririx.UI.Web.Controls.NavigationBar NBLicenseFeeRefundDeposits;
		#endregion protected Controls
		
		///		<summary>
		///		WebForm Event Load
		///		</summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // This title repeats the one set in InitializeComponent, so change both together.
            this.HeaderTitle = @"Refund Deposit";


        }
		
		///		<summary>
		///		Override OnInit and call the InitializeComponent method
		///		</summary>
		protected override void OnInit(EventArgs e)
		{
			// InitializeComponent runs first so the title is set and Page_Load is attached before
			// base.OnInit. The title is set again in Page_Load, so both places must match.
			InitializeComponent();
			base.OnInit(e);
		}
		
		///		<summary>
		///		The controls setup
		///		</summary>
		private void InitializeComponent()
		{
			this.HeaderTitle = @"Refund Deposit";
			this.Load += new System.EventHandler(this.Page_Load);
		}
    }
} // Welririx.CDR.BusinessLicense namespace
