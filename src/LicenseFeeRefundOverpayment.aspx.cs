using System;
using System.ComponentModel;
using Welririx.Minder;
using Welririx.UI.Framework;
using Welririx.Minder.DataLib.MinderObjects;
using Welririx.Minder.Framework;


namespace Welririx.CDR.BusinessLicense
{
	/// <summary>
	/// Overpayment refund page; unlike the other refund pages, no header title is set here, so the
	/// base page's default applies.
	/// </summary>
	public class LicenseFeeRefundOverpayment : Welririx.UI.Web.Controls.Page
	{
		protected Welririx.UI.Web.Controls.NavigationBar nbTradeRefundOverpaymentDetail;
		protected Welririx.UI.Web.Controls.EditBox ebOverpaymentAmt;
		protected Welririx.UI.Web.Controls.EditBox ebAdjReason;
		protected Welririx.UI.Web.Controls.EditBox ebAuth;
		protected Welririx.UI.Web.Controls.EditBox ebComments;
		protected Welririx.UI.Web.Controls.EditBox ebRefundAmt;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
	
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
			// Base initialization runs after the Load handler is attached.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
