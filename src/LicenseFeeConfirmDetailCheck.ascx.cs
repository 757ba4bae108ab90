/*
 * Code-behind for the check variant of the detail control, which the applet swaps in when the
 * payment method is Check. It declares labels and edit boxes, and its Load handler does nothing.
 */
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
	public abstract class LicenseFeeConfirmDetailCheck : System.Web.UI.UserControl
	{

		protected Welririx.UI.Web.Controls.Label lbCheckBankTitle;
		protected Welririx.UI.Web.Controls.Label lbCheckBank;
		protected Welririx.UI.Web.Controls.Label lbCheckIDTitle;
		protected Welririx.UI.Web.Controls.Label lbCheckID;
		protected Welririx.UI.Web.Controls.Label lbCheckNameTitle;
		protected Welririx.UI.Web.Controls.Label lbCheckName;
		protected Welririx.UI.Web.Controls.Label lbCheckNumberTitle;
		protected Welririx.UI.Web.Controls.Label lbCheckNumber;
		protected Welririx.UI.Web.Controls.Label lbCheckAmtTitle;
		protected Welririx.UI.Web.Controls.Label lbCheckAmt;
		protected Welririx.UI.Web.Controls.Label lbAmtConfirmedTitle;
		protected Welririx.UI.Web.Controls.EditBox ebCheckBank;
		protected Welririx.UI.Web.Controls.EditBox ebCheckID;
		protected Welririx.UI.Web.Controls.EditBox ebCheckName;
		protected Welririx.UI.Web.Controls.EditBox ebCheckNumber;
		protected Welririx.UI.Web.Controls.EditBox ebComments;
		protected Welririx.UI.Web.Controls.EditBox ebPaymentAmt;
		protected Welririx.UI.Web.Controls.EditBox ebAmtConfirmed;
		/// <summary>
		/// The applet looks up a control with the ID ebConfirmAmt. It writes the still-unconfirmed
		/// amount into it and saves its ClientID, so the posted value can be read back when
		/// confirming.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebConfirmAmt;
		protected Welririx.UI.Web.Controls.Label lbAmtConfirmed;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Hooks the empty Page_Load handler, then runs the base initialization.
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
