using System;
using System.ComponentModel;
using Welririx.UI.Framework;
using Welririx.Minder.DataLib.MinderObjects;
using Welririx.Minder.Framework;

namespace Welririx.CDR.BusinessLicense
{
	/// <summary>
	/// Second step of fee refund entry, declaring the same fields as LicenseFeeRefundDetail; field
	/// names must match this page's markup.
	/// </summary>
	public class LicenseFeeRefundDetailNext : Welririx.UI.Web.Controls.Page
	{
		protected Welririx.UI.Web.Controls.NavigationBar nbFeeRefund;
		protected Welririx.UI.Web.Controls.EditBox ebFeeDescription;
		protected Welririx.UI.Web.Controls.EditBox ebFeeAmount;
		protected Welririx.UI.Web.Controls.EditBox ebRefundAmount;
		protected Welririx.UI.Web.Controls.EditBox ebAdjReason;
		protected Welririx.UI.Web.Controls.EditBox ebAuth;
		protected Welririx.UI.Web.Controls.EditBox ebComments;
		protected Welririx.UI.Web.Controls.GroupBox gbFeeRefund;
	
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
			// Handler wiring in InitializeComponent has to precede base.OnInit so Page_Load is
			// subscribed when Load fires.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.HeaderTitle = "Fee Refund";
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
