/*
 * Code-behind for the payment confirmation detail page, titled "Payment Confirm". It runs no logic
 * of its own; the applet fills it by swapping a payment-method control into uccFeePaymentSwap and
 * reads the confirm amount back.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.KernelTrace;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.CDR;

namespace Welririx.CDR.BusinessLicense
{
	public class LicenseFeeConfirmDetail : Welririx.UI.Web.Controls.Page
	{
		protected Welririx.UI.Web.Controls.NavigationBar nbFeePaymentConfirm;
		protected Welririx.UI.Web.Controls.GroupBox gbPayment;
		protected Welririx.UI.Web.Controls.EditBox ebPaymentMethod;
		protected Welririx.UI.Web.Controls.EditBox ebPaymentRecdDate;
		/// <summary>
		/// Container whose content the applet replaces, through SwapView, with the cash, check,
		/// credit/debit or misc detail control.
		/// </summary>
		protected Welririx.UI.Web.Controls.UserControlContainer uccFeePaymentSwap;		

		private void Page_Load(object sender, System.EventArgs e)
		{
}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.HeaderTitle = "Payment Confirm";
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
