/*
 * Code-behind for the license application fee page: declares the fee form's controls (description,
 * group, quantity, value, lien and waived check boxes, amount, comments, navigation) and sets the
 * page header title during Init. It holds no logic of its own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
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
    /// The field names must match the control IDs in the page markup, because the applet reads and
    /// writes these controls by ID.
    /// </summary>
    public class LicenseFeeCreate : Welririx.UI.Web.Controls.Page
    {
        protected Welririx.UI.Web.Controls.GroupBox Groupbox3;
        protected Welririx.UI.Web.Controls.GroupBox Groupbox2;
        protected Welririx.UI.Web.Controls.EditBox ebFeeDescription;
        protected Welririx.UI.Web.Controls.EditBox ebFeeGroup;
        protected Welririx.UI.Web.Controls.EditBox ebQtyDecVal;
        protected Welririx.UI.Web.Controls.CheckBox cbLien;
        protected Welririx.UI.Web.Controls.EditBox ebValueDecVal;
        protected Welririx.UI.Web.Controls.CheckBox cbWaived;
        protected Welririx.UI.Web.Controls.EditBox ebFeeAmount;
        protected Welririx.UI.Web.Controls.HTMLComments hcComments;
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;



        /// <summary>
        /// Empty; no work is done when the page loads.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {

        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so HeaderTitle is already set and the Load
        /// handler is attached when the base page initializes.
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
            this.HeaderTitle = "License Application Fee";
            this.Load += new System.EventHandler(this.Page_Load);
   

        }
        #endregion
    }
}
