using System;
using System.ComponentModel;
using Welririx.UI.Framework;
using Welririx.Minder.DataLib.MinderObjects;
using Welririx.Minder.Framework;

namespace Welririx.CDR.BusinessLicense
{
	/// <summary>
	/// Code-behind for the deposit refund receipt page; the label and group box fields are bound by
	/// name to the controls declared in the markup, so renaming one breaks that binding.
	/// </summary>
	public class LicenseFeeRefundDepositsReceipt : Welririx.UI.Web.Controls.Page
	{
		protected Welririx.UI.Web.Controls.Label lbAPTitle;
		protected Welririx.UI.Web.Controls.Label lbAPNo;
		protected Welririx.UI.Web.Controls.Label lbAPTypeTitle;
		protected Welririx.UI.Web.Controls.Label lbAPType;
		protected Welririx.UI.Web.Controls.Label lbAPTypeDesc;
		protected Welririx.UI.Web.Controls.Label lbCustomerTitle;
		protected Welririx.UI.Web.Controls.Label lbCustomer;
		protected Welririx.UI.Web.Controls.Label lbAddrTitle;
		protected Welririx.UI.Web.Controls.Label lbAddr;
		protected Welririx.UI.Web.Controls.GroupBox gbInfo;
		protected Welririx.UI.Web.Controls.NavigationBar NBLicenseFeeRefundDepositsReceipt;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Sets the same title as InitializeComponent, so the header still reads this if the
			// designer code is regenerated without it.
			this.HeaderTitle = "Deposit Refund Receipt";
		}
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs first so the Load handler is attached before the base page
			// raises its init-time events.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.HeaderTitle = "Deposit Refund Receipt";
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
