using System;
using System.ComponentModel;
using Welririx.UI.Framework;
using Welririx.Minder.DataLib.MinderObjects;
using Welririx.Minder.Framework;

namespace Welririx.CDR.BusinessLicense
{
	/// <summary>
	/// First step of fee refund entry; the edit box fields must keep the markup control IDs to be
	/// wired up.
	/// </summary>
	public class LicenseFeeRefundDetail : Welririx.UI.Web.Controls.Page
	{
		protected Welririx.UI.Web.Controls.NavigationBar nbFeeRefund;
		protected Welririx.UI.Web.Controls.EditBox ebAdjReason;
		protected Welririx.UI.Web.Controls.EditBox ebAuth;
		protected Welririx.UI.Web.Controls.GroupBox gbFeeRefund;
		protected Welririx.UI.Web.Controls.EditBox ebFeeDescription;
		protected Welririx.UI.Web.Controls.EditBox ebFeeAmount;
		protected Welririx.UI.Web.Controls.EditBox ebRefundAmount;
		protected Welririx.UI.Web.Controls.EditBox ebComments;
	
		/// <summary>
		/// Empty on purpose: the page only shows its fields, and the header title is set in
		/// InitializeComponent instead.
		/// </summary>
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
			// Order matters: the title and Load handler are set before base initialization runs.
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
