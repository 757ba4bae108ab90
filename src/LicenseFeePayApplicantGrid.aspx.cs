using System;
using Welririx.Core;
using Welririx.CDR;
using Welririx.Core.Security.UserAdmin;
using Welririx.Core.WhatIf;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Utility;

namespace Welririx.CDR.BusinessLicense
{
	/// <summary>
	/// Code-behind for the applicant step of fee payment; the fields are bound to controls declared
	/// in the page markup, so their names must match the control IDs there.
	/// </summary>
	public class LicenseFeePayApplicantGrid : Welririx.UI.Web.Controls.Page
	{
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.EditBox ebApNumber;
		protected Welririx.UI.Web.Controls.EditBox ebLicenseType;
		protected Welririx.UI.Web.Controls.EditBox ebApplTypeDesc;
		protected Welririx.UI.Web.Controls.GridColumn gcTradeApplicantKey;
		protected Welririx.UI.Web.Controls.DropDownBox ddbContactType;
		protected Welririx.UI.Web.Controls.UserControlContainer uccPayeeSwap;
		protected Welririx.UI.Web.Controls.DropDownItem ddiLicensee;
		protected Welririx.UI.Web.Controls.DropDownItem ddiAdditionalContacts;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;

		private void Page_Load(object sender, System.EventArgs e)
		{		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit so the header title and Load handler are
			// set before the base page initializes.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			HeaderTitle = "Pay Fee - Applicants";
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
