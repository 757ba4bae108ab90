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
	/// Cash receipt control swapped into the receipt page by the applet when the payment method is
	/// Cash.
	/// </summary>
	public abstract class LicenseFeeConfirmReceiptCash : System.Web.UI.UserControl
	{

		protected Welririx.UI.Web.Controls.Label lbCashTitle;
		protected Welririx.UI.Web.Controls.Label lbAmtConfirmedTitle;
		protected Welririx.UI.Web.Controls.Label lbAmtConfirmed;
		protected Welririx.UI.Web.Controls.Label lbCashAmt;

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
