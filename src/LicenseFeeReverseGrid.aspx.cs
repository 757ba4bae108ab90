/*
 * Declares the fields of the page that lists an application's paid fee payments. It has edit boxes
 * for the application number, license type and type description, plus the gFeeReverseGrid grid,
 * whose selection the reversal applet reads by that ID. Its Load handler is empty.
 */
using System;
using System.Web;
using Welririx.Core;
using System.Web.UI.WebControls;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.CDR;
using Welririx.CDR.BusinessLicense;
using Welririx.Core.Data;

namespace Welririx.CDR.BusinessLicense
{
	public class LicenseFeeReverseGrid : Page
	{
        protected NavigationBar nbTradeFeeReverseGrid;
        protected EditBox ebApNumber;
        protected EditBox ebLicenseType;
        protected EditBox ebApplTypeDesc;
        protected GroupBox GroupBox1;
        protected Grid gFeeReverseGrid;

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
