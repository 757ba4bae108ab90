namespace Welririx.CDR.BusinessLicense
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web;

	/// <summary>
	/// Page listing the fee payments of a license application that can be voided.
	/// </summary>
	public class LicenseFeeVoidGrid : Welririx.UI.Web.Controls.Page
	{
		// screen controls.
		protected NavigationBar nbFeeVoidPayment;
		/// <summary>
		/// These field names must match the control IDs in the markup for ASP.NET to bind them.
		/// </summary>
		protected EditBox ebApNumber;
		protected EditBox ebLicenseType;
		protected EditBox ebApplTypeDesc;
		protected GroupBox GroupBox1;
		protected Grid gFeeVoidGrid;

		#region Life-Cycle

		/// <summary>
		/// Called each time the page loads
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		/// <summary>
		/// This call is required by the ASP.NET Web Form Designer.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(System.EventArgs e)
		{
			// Component setup runs before the base OnInit so the Load handler is attached before
			// the page lifecycle continues.
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#endregion Life-Cycle

	}
}
