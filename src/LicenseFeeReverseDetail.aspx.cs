/*
 * Declares the fields of the standard fee payment reversal detail page: adjustment reason,
 * authorization and comment edit boxes in a payment group box, with a navigation bar. Its Load
 * handler does no work.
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
	public class LicenseFeeReverseDetail : Page
	{
        protected EditBox ebComments;
        protected EditBox ebAdjReason;
        protected EditBox ebAuth;
        protected NavigationBar nbFeePaymentReverse;
        protected GroupBox gbPayment;
		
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
