/*
 * Declares the fields of the reversal detail page opened directly for one payment: reason,
 * authorization and comment edit boxes in a payment group box, under its own navigation bar. Its
 * Load handler is empty.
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
	public class LicenseFeeReverseDetailOnly : Page
	{
        protected NavigationBar nbFeePaymentReverseDetailOnly;
        protected EditBox ebAdjReason;
        protected EditBox ebAuth;
        protected EditBox ebComments;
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
