/*
 * Declares the fields of a supervisor approval page with user name and password edit boxes, a
 * comments control and an escrow account grid under a navigation bar. Initialization sets the
 * header title and attaches an empty Load handler.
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
	public class LicenseFeeSupervisor : Page
	{
        protected NavigationBar nbFeeSupervisor;
      	protected EditBox ebUserName;
        protected HTMLComments HTMLSupervisorComments;
        protected GroupBox gbComments;
        protected EditBox ebPassword;
        protected Grid gEscrowAccount;
        protected GroupBox gbFeeSupervisor;
		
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
