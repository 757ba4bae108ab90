/*
 * Declares an abstract ASP.NET user control whose only content is a set of label fields for a
 * payment receipt: check amount, card type, authorization, bank, cardholder name, expiry and
 * confirmed amount. Its only behavior is attaching an empty Load handler during Init.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Security;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web;
using Welririx.Utility.Log;
using Welririx.Core.Messaging;
using Welririx.UI.Web.Framework;
using Welririx.UI.Web.Events;


namespace Welririx.CDR.BusinessLicense
{
    /// <summary>
    /// Abstract, so only a subclass or the markup's generated class is instantiated; the label
    /// fields are bound by name to controls declared in that markup.
    /// </summary>
    public abstract class LicenseConfirmReceiptCreditDebit : System.Web.UI.UserControl
    {
        protected Welririx.UI.Web.Controls.Label lbCheckAmtTitle;
        protected Welririx.UI.Web.Controls.Label lbCheckAmt;
        protected Welririx.UI.Web.Controls.Label lbAmtConfirmedTitle;
        protected Welririx.UI.Web.Controls.Label lbCardTypeTitle;
        protected Welririx.UI.Web.Controls.Label lbCardType;
        protected Welririx.UI.Web.Controls.Label lbCardAuthTitle;
        protected Welririx.UI.Web.Controls.Label lbCardAuth;
        protected Welririx.UI.Web.Controls.Label lbCardBankTitle;
        protected Welririx.UI.Web.Controls.Label lbCardBank;
        protected Welririx.UI.Web.Controls.Label lbCardNameTitle;
        protected Welririx.UI.Web.Controls.Label lbCardName;
        protected Welririx.UI.Web.Controls.Label lbExpireTitle;
        protected Welririx.UI.Web.Controls.Label lbExpire;
        protected Welririx.UI.Web.Controls.Label lbAmtConfirmed;


        /// <summary>
        /// Empty; nothing is computed or set on load.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {

        }


        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs during Init, so the Load handler is attached before the Load
        /// event is raised.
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
