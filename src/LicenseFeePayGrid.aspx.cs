using System;
using Welririx.Core;
using Welririx.Utility;
using Welririx.CDR;
using Welririx.CDR.BusinessLicense;
using Welririx.Core.Security.UserAdmin;
using Welririx.Core.WhatIf;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.CDR.BusinessLicense
{
	/// <summary>
	/// Code-behind for the fee step of fee payment; field names must match control IDs in the page
	/// markup.
	/// </summary>
	public class LicenseFeePayGrid : Welririx.UI.Web.Controls.Page
	{
		protected Welririx.UI.Web.Controls.EditBox ebApNumber;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.EditBox ebLicenseType;
		protected Welririx.UI.Web.Controls.Grid gFeePayGrid;
		protected Welririx.UI.Web.Controls.GridColumn gcUnpaidAmt;
		protected Welririx.UI.Web.Controls.EditBox ebApplTypeDesc;
	
		private void Page_Load(object sender, System.EventArgs e)
		{}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Designer setup runs first so the title and Load handler are in place before the base
			// page initializes.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			HeaderTitle = "Pay Fee - Fees";
			this.Load += new System.EventHandler(this.Page_Load);
		}		
	}
}
