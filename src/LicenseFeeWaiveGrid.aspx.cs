namespace Welririx.CDR.BusinessLicense
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web;

	/// <summary>
	/// Page listing the fees of a license application that can be waived.
	/// </summary>
	public class LicenseFeeWaiveGrid : Welririx.UI.Web.Controls.Page
	{
		#region Screen Controls

		/// <summary>
		/// Field names must match the control IDs in the markup; the applet looks up
		/// nbTradeFeeWaive and gFeeWaiveGrid by these IDs.
		/// </summary>
		protected NavigationBar nbTradeFeeWaive;
		protected GroupBox GroupBox1;
		protected EditBox ebTotalSelectedFees;
		protected Grid gFeeWaiveGrid;

		#endregion Screen Controls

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
			// Handlers are attached before the base OnInit so Page_Load is registered in time for
			// the load phase.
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
