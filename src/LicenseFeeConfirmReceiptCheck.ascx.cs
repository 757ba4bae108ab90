using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Welririx.UI.Web.Controls;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.CDR;

namespace Welririx.CDR.BusinessLicense
{
	/// <summary>
	/// Check receipt control. It still declares ebConfirmAmt, and the applet hides a control with
	/// that ID on the receipt page, so the ID must stay unchanged.
	/// </summary>
	public abstract class LicenseFeeConfirmReceiptCheck : System.Web.UI.UserControl
	{

		protected Welririx.UI.Web.Controls.EditBox ebCheckBank;
		protected Welririx.UI.Web.Controls.EditBox ebCheckID;
		protected Welririx.UI.Web.Controls.EditBox ebCheckName;
		protected Welririx.UI.Web.Controls.EditBox ebCheckNumber;
		protected Welririx.UI.Web.Controls.EditBox ebComments;
		protected Welririx.UI.Web.Controls.EditBox ebPaymentAmt;
		protected Welririx.UI.Web.Controls.EditBox ebAmtConfirmed;
		protected Welririx.UI.Web.Controls.EditBox ebConfirmAmt;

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
