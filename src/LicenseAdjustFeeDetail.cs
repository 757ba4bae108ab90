/*
 * Sets the page's header title during initialization from the resource string keyed "EditFeeTitle"
 * for the application "Welririx.CDR", and wires an empty Load handler.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel;

using Welririx.Core;
using Welririx.Core.BusinessRules;
using Welririx.Core.BusinessRules.RuleResult;
using Welririx.Core.Exceptions;
using Welririx.Data;
using Welririx.Security.SecurityServiceRef;
using Welririx.UI.Common;
using Welririx.UI.Web;
using Welririx.UI.Web.Common;
using Welririx.UI.Web.Controls;

using Welririx.UI.XUIScriptAPI;

namespace Welririx.CDR.BusinessLicense
{
	public class LicenseAdjustFeeDetail : Page
	{
		/// <summary>
		/// None of these protected controls is read or written in this class.
		/// </summary>
		protected GroupBox gbFeeRefund;
		protected EditBox ebFeeDescription;
		protected NavigationBar nbAdjustFee;
		protected EditBox ebQtyDecVal;
		protected EditBox ebValueDecVal;
		protected EditBox ebFeeAmount;
		protected EditBox ebDestBudgetNo;
		protected HTMLComments ebComments;

		
		/// <summary>
		/// Attached to Load in InitializeComponent, so it runs on each request but does no work.
		/// </summary>
		private void Page_Load(System.Object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs first so the title and Load handler are set before base
			// initialization and the later Load event.
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			string adjustFeeTitle = "";
			string key = "EditFeeTitle";
			string appName = "Welririx.CDR";
			Welririx.Core.ServerApplication.Strings.LoadStringFromResourceFile(ref adjustFeeTitle, 
				                                                             key, appName);

			this.HeaderTitle = adjustFeeTitle;
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
