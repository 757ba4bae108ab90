/*
 * Declares the fields of the overpayment transfer page: application number, license type and
 * description, target license, overpayment and transfer amounts, and adjustment reason,
 * authorization and comments. The transfer applet reports amount errors against ebTransferAmt, and
 * this class attaches only an empty Load handler.
 */
using System;
using System.Web;
using Welririx.Core;
using System.Web.UI.WebControls;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.CDR.BusinessLicense;
using Welririx.CDR;
using Welririx.Core.Data;

namespace Welririx.CDR.BusinessLicense
{
	public class LicenseFeeTransferOverpayment : Page
	{
        protected NavigationBar nbTradeFeeTransfer;
        protected EditBox ebTransferTo;
        protected EditBox ebOverpaymentAmt;
        protected EditBox ebTransferAmt;
        protected EditBox ebAdjReason;
        protected EditBox ebAuth;
        protected EditBox ebComments;
        protected EditBox ebApNumber;
        protected EditBox ebLicenseType;
        protected EditBox ebApplTypeDesc;
        protected GroupBox GroupBox1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
		}


		protected override void OnInit(System.EventArgs e)
		{
			InitializeComponent();
			base.OnInit (e);
		}
		private void InitializeComponent()
		{			
			this.Load += new EventHandler(Page_Load);
		}
	}
}
