// Stand-ins for other modules of the vendor's application that the fee screens reach:
// Welririx.Resources' read-only contact panel, and the Welririx.Billing types, which only code
// behind the "CDR Billing" licence check reaches (that check always refuses here).
namespace Welririx.Resources
{
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;

	/// <summary>Shows the contact it is given.</summary>
	public class ContactReadOnlyApplet : ChildVisualApplet
	{
		internal View Show(object contact)
		{
			var view = new View("ContactReadOnly", new System.Web.UI.UserControl());
			view.Controls.Add(new Label { ID = "lbContact", Text = contact == null ? "" : contact.ToString() });
			return view;
		}
	}
}

namespace Welririx.Billing
{
	using System;
	using Welririx.Core;
	using Welririx.UI.Web;

	public enum PenaltyRunType { PienaltyWaiverOnly, WaiverCancelled }

	public interface IPayment : IComponent
	{
		int PaymentKey { set; }
	}

	public interface ILineItem : IComponent
	{
		int LineItemKey { set; }
	}

	public class Payment : IPayment
	{
		public int PaymentKey { get; set; }
		public Result LoadByKey() { throw new NotSupportedException("CDR Billing is not licensed"); }
	}

	public class LineItem : ILineItem
	{
		public int LineItemKey { get; set; }
		public Result LoadByKey() { throw new NotSupportedException("CDR Billing is not licensed"); }
	}

	public class PenaltyRunWaivePenaltyApplet : ChildVisualApplet
	{
	}
}
