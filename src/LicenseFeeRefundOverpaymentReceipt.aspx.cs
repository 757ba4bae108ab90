/*
 * Declares the server-side fields of a receipt page that shows an application's number and type,
 * the customer and address, the overpayment and refund amounts, and the transaction number and
 * time, all under a navigation bar. The class itself sets none of these labels, and its Load
 * handler does no work.
 */
using System;
using System.Web;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.CDR;
using Welririx.CDR.BusinessLicense;
using Welririx.Billing;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Authorization;

namespace Welririx.CDR.BusinessLicense
{
	public class LicenseFeeRefundOverpaymentReceipt : Page
	{
        protected NavigationBar nbTradeFeeConfirmReceipt;
        protected Label lbAPTitle;
        protected Label lbAPNo;
        protected Label lbAPTypeTitle;
        protected Label lbAPType;
        protected Label lbAPTypeDesc;
        protected Label lbCustomerTitle;
        protected Label lbCustomer;
        protected Label lbAddrTitle;
        protected Label lbAddr;
        protected Label lbOverpayTitle;
        protected Label lbOverpayAmt;
        protected Label lbRefundAmtTitle;
        protected Label lbRefundAmt;
        protected Label lbTransNoTitle;
        protected Label lbTransNo;
        protected Label lbTransDateTimeTitle;
        protected Label lbTransDateTime;
        protected GroupBox gbInfo;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
		}


		/// <summary>
		/// InitializeComponent attaches the Load handler before base.OnInit carries out the rest of
		/// page initialization.
		/// </summary>
		protected override void OnInit(System.EventArgs e)
		{
			InitializeComponent();
			base.OnInit (e);
		}
		private void InitializeComponent()
		{			
			this.Load += new EventHandler(Page_Load);
		}
	}
}
