/*
 * Declares the fields of a supervisor approval page: user name and password edit boxes, a comments
 * control and two group boxes under a navigation bar. Initialization only sets the header title
 * and attaches an empty Load handler.
 */
using System;
using System.Web;
using Welririx.Core;
using System.Web.UI.WebControls;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.CDR;
using Welririx.CDR.BusinessLicense;
using Welririx.Billing;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Authorization;

namespace Welririx.CDR.BusinessLicense
{
	public class LicenseFeeRefundSupervisor : Page
	{
        protected NavigationBar nbFeeRefundSupervisor;
      	protected EditBox ebUserName;
        protected HTMLComments HTMLSupervisorComments;
        protected GroupBox gbComments;
        protected EditBox ebPassword;
        protected GroupBox gbFeeRefundSupervisor;
		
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
            this.HeaderTitle = "Supervisor Approval";
			this.Load += new EventHandler(Page_Load);
		}

	}
}
