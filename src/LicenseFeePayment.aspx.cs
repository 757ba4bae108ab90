/*
 * Code-behind for a fee payment page. It declares the server controls that the page markup binds
 * to: grids for fees, payments and at-cost fees, boxes for totals and balances, a contact-type
 * drop-down and a user control container. It wires the page Load event and the selected-fees
 * total's TextChanged event to handlers with empty bodies.
 */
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
	public class LicenseFeePayment : Welririx.UI.Web.Controls.Page
	{
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;

		protected Welririx.UI.Web.Controls.EditBox ebTotalSelectedFees;
		protected Welririx.UI.Web.Controls.EditBox ebOverPayments;
		protected Welririx.UI.Web.Controls.EditBox ebAmountOwed;
		protected Welririx.UI.Web.Controls.EditBox ebTotalPayments;
		protected Welririx.UI.Web.Controls.EditBox ebBalance;
		protected Welririx.UI.Web.Controls.Grid gFeePayments;
		protected Welririx.UI.Web.Controls.GroupBox Groupbox2;
		protected Welririx.UI.Web.Controls.Grid gFeePayGrid;
		protected Welririx.UI.Web.Controls.EditBox EditBox1;
		protected Welririx.UI.Web.Controls.EditBox ebLicenseType;
		protected Welririx.UI.Web.Controls.EditBox EditBox2;
		protected Welririx.UI.Web.Controls.UserControlContainer uccPayeeSwap;
		protected Welririx.UI.Web.Controls.DropDownBox ddbContactType;
		protected Welririx.UI.Web.Controls.Grid gAtCostFees;
		protected Welririx.UI.Web.Controls.EditBox ebTotalAtCostSelected;
		protected Welririx.UI.Web.Controls.EditBox ebDepositBalance;
		protected Welririx.UI.Web.Controls.GroupBox Groupbox3;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;

		private void Page_Load(object sender, System.EventArgs e)
		{}

		/// <summary>
		/// InitializeComponent attaches the Load and TextChanged handlers before base.OnInit runs,
		/// so they are in place when the page raises those later events.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.ebTotalSelectedFees.TextChanged += new System.EventHandler(this.ebTotalSelectedFees_TextChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Both handlers are empty, so loading the page or changing the selected-fees total does
		/// nothing in this class.
		/// </summary>
		private void ebTotalSelectedFees_TextChanged(object sender, System.EventArgs e)
		{}
	}
}
