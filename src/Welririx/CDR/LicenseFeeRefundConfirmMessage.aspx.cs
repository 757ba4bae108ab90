using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.Resources;
using Welririx.Core;
using Welririx.UI;

namespace Welririx.CDR
{	using Welririx.UI.Web.Controls;
	
	
    ///<summary>
    ///		Summary description for LicenseFeeRefundConfirmMessage.
    ///</summary>
    public class LicenseFeeRefundConfirmMessage : Welririx.UI.Web.Controls.Page
    {
		#region protected Controls
        /// <summary>
        /// Confirm refund button
        /// </summary>
        protected Welririx.UI.Web.Controls.TextButton tbFeeRefundConfirm;
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
        protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
		#endregion protected Controls
		
		///		<summary>
		///		WebForm Event Load
		///		</summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Repeats the title set in InitializeComponent, so change both together.
            this.HeaderTitle = @"Confirm Refund";


        }
		
		///		<summary>
		///		Override OnInit and call the InitializeComponent method
		///		</summary>
		protected override void OnInit(EventArgs e)
		{
			// Title and Load handler are set before base.OnInit; keep this order.
			InitializeComponent();
			base.OnInit(e);
		}
		
		///		<summary>
		///		The controls setup
		///		</summary>
		private void InitializeComponent()
		{
			this.HeaderTitle = @"Confirm Refund";
			this.Load += new System.EventHandler(this.Page_Load);
		}
    }
} // Welririx.CDR namespace
