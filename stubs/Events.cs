// Stand-in for the vendor framework's client commands and events (Welririx.UI.Web.Events): the
// commands an applet sends to the screen are recorded, and those that change a control apply to it.
namespace Welririx.UI.Web.Events
{
	using System.Linq;
	using Welririx.Core;
	using Welririx.UI.Web.Controls;

	public delegate Result EventDelegate(params object[] args);

	public abstract class ClientCommand
	{
		internal virtual void Apply(View view) { }
	}

	public class CmdSetPageLevelMsg : ClientCommand
	{
		readonly string message;

		public CmdSetPageLevelMsg(string controlId, string message, bool information) { this.message = message; }

		public override string ToString() { return "page message: " + message; }
	}

	public class CmdRemoveDropDownSelection : ClientCommand
	{
		readonly string id, text;

		public CmdRemoveDropDownSelection(string dropDownId, string itemText) { id = dropDownId; text = itemText; }

		internal override void Apply(View view)
		{
			var box = view.Find(id) as DropDownBox;
			if (box != null) box.Items.RemoveAll(i => i.Text == text);
		}

		public override string ToString() { return "remove item '" + text + "' from " + id; }
	}

	public class CmdSetControlAttribute : ClientCommand
	{
		readonly string id, attribute;
		readonly object value;

		public CmdSetControlAttribute(string controlId, string attributeName, object value) { id = controlId; attribute = attributeName; this.value = value; }

		internal override void Apply(View view)
		{
			var control = view.Find(id) as IValueControl;
			if (control != null && attribute == "TextValueNoFire") control.Value = value;
		}

		public override string ToString() { return "set " + id + "." + attribute + " = " + value; }
	}

	public class CmdSetInternalButtonDisabled : ClientCommand
	{
		readonly string id;
		readonly bool disabled;

		public CmdSetInternalButtonDisabled(string buttonId, bool disabled) { id = buttonId; this.disabled = disabled; }

		internal override void Apply(View view)
		{
			var button = view.Find(id) as Button;
			if (button != null) button.Enabled = !disabled;
		}

		public override string ToString() { return (disabled ? "disable " : "enable ") + id; }
	}

	/// <summary>A message box; one with a callback waits for a button.</summary>
	public class CmdShowMessageBox : ClientCommand
	{
		public enum MessageBoxButton { OK, Cancel, HELP }
		public enum MessageBoxType { Information, Confirm }

		public CmdShowMessageBox(string message, EventDelegate callback, MessageBoxButton[] buttons)
		{
			Message = message; Callback = callback; Buttons = buttons;
		}

		public string Message { get; private set; }
		public EventDelegate Callback { get; private set; }
		public MessageBoxButton[] Buttons { get; private set; }

		public override string ToString()
		{
			return "message box: " + Message + (Buttons.Length > 0 ? " [" + string.Join(" ", Buttons.Select(b => b.ToString())) + "]" : "");
		}
	}
}
