/*
 * Code-behind for the payment receipt page, titled "Payment Receipt". It runs no logic of its own.
 * When the receipt page is on top of the page stack, the applet's SetPaymentData swaps a
 * payment-method receipt control into uccFeePaymentSwap, fills lbCustomer and lbAddr from the
 * payment's contact and loads the gFeesPaid grid.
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
	public class LicenseFeeConfirmReceipt : Welririx.UI.Web.Controls.Page
	{
		protected Welririx.UI.Web.Controls.UserControlContainer uccFeePaymentSwap;
		protected Welririx.UI.Web.Controls.GroupBox gbPayment;
		/// <summary>
		/// Filled by the applet's LoadFeesGrid with fee key, description, budget number and amount
		/// columns, with amounts shown as absolute values.
		/// </summary>
		protected Welririx.UI.Web.Controls.Grid gFeesPaid;
		/// <summary>
		/// Receives "First M. Last" plus a newline, and is left unchanged when no contact name was
		/// built.
		/// </summary>
		protected Welririx.UI.Web.Controls.Label lbCustomer;
		protected Welririx.UI.Web.Controls.Label lbCustomerTitle;
		protected Welririx.UI.Web.Controls.Label lbAPTitle;
		protected Welririx.UI.Web.Controls.Label lbAPNo;
		protected Welririx.UI.Web.Controls.Label lbAPTypeTitle;
		protected Welririx.UI.Web.Controls.Label lbAPType;
		protected Welririx.UI.Web.Controls.Label lbAPTypeDesc;
		protected Welririx.UI.Web.Controls.Label lbPaymentNoTitle;
		protected Welririx.UI.Web.Controls.Label lbPaymentNo;
		protected Welririx.UI.Web.Controls.Label lbPaymentDateTitle;
		protected Welririx.UI.Web.Controls.Label lbPaymentDate;
		protected Welririx.UI.Web.Controls.Label lbPaymentMethodTitle;
		protected Welririx.UI.Web.Controls.Label lbPaymentMethod;
		protected Welririx.UI.Web.Controls.Label lbAddrTitle;
		/// <summary>
		/// Receives the address lines, city, state and postal code joined with newlines and spaces.
		/// </summary>
		protected Welririx.UI.Web.Controls.Label lbAddr;
		protected Welririx.UI.Web.Controls.NavigationBar nbTradeFeeConfirmReceipt;		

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
			this.HeaderTitle = "Payment Receipt";
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
