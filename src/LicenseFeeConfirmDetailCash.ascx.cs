using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Welririx.UI.Web.Controls;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.CDR;
using Welririx.Core.CDR;

namespace Welririx.CDR.BusinessLicense
{
	/// <summary>
	/// Cash detail control swapped in by the applet. The applet finds ebConfirmAmt by that exact ID
	/// to pre-fill the awaited amount.
	/// </summary>
	public abstract class LicenseFeeConfirmDetailCash : System.Web.UI.UserControl
	{
		protected Welririx.UI.Web.Controls.EditBox ebCashAmt;
		protected Welririx.UI.Web.Controls.EditBox ebAmtConfirmed;
		protected Welririx.UI.Web.Controls.EditBox ebConfirmAmt;
		protected Welririx.UI.Web.Controls.EditBox ebComments;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
