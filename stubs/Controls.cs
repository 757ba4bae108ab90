// Stand-in for the vendor framework's server controls (Welririx.UI.Web.Controls), built on the
// real System.Web controls. A control's Value is what it posts; Bind names the component property
// it shows; Handler names the applet method the control is wired to.
namespace Welririx.UI.Web.Controls
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Globalization;
	using System.Linq;
	using System.Web.UI.WebControls;

	public interface IValueControl
	{
		string Bind { get; }
		object Value { get; set; }
	}

	public class Page : System.Web.UI.Page
	{
		public string HeaderTitle { get; set; }
	}

	public class EditBox : TextBox, IValueControl
	{
		public string Bind { get; set; }
		public string Handler { get; set; }
		/// <summary>The type its text posts as, e.g. Decimal; empty text then posts null.</summary>
		public string DataType { get; set; }
		public override string ClientID { get { return ID; } }

		/// <summary>What it posts: its text, or with a DataType that text converted.</summary>
		public object Value
		{
			get
			{
				if (DataType == null) return Text;
				return Text.Length == 0 ? null : Convert.ChangeType(Text, Type.GetType("System." + DataType), CultureInfo.InvariantCulture);
			}
			set { Text = Convert.ToString(value, CultureInfo.InvariantCulture); }
		}
	}

	public class HTMLComments : EditBox
	{
	}

	public class Label : System.Web.UI.WebControls.Label, IValueControl
	{
		public string Bind { get; set; }
		public override string ClientID { get { return ID; } }
		public object Value { get { return Text; } set { Text = Convert.ToString(value, CultureInfo.InvariantCulture); } }
	}

	public class CheckBox : System.Web.UI.WebControls.CheckBox, IValueControl
	{
		public string Bind { get; set; }
		public string Handler { get; set; }
		public object Value { get { return Checked; } set { Checked = Convert.ToBoolean(value); } }
	}

	public class DropDownItem : System.Web.UI.Control
	{
		public string Value { get; set; }
		public string Text { get; set; }
	}

	public class DropDownBox : WebControl, IValueControl
	{
		public DropDownBox() { Items = new List<DropDownItem>(); }

		public List<DropDownItem> Items { get; private set; }
		public string Bind { get; set; }
		public string Handler { get; set; }
		public string DefaultValue { set { Value = value; } }
		public object Value { get; set; }
	}

	public class Button : System.Web.UI.WebControls.Button
	{
		public enum PredefinedButtons { None, CommitTransaction, Previous, Next, Close }

		public PredefinedButtons Predefined { get; set; }
		public string Handler { get; set; }
	}

	public class TextButton : Button
	{
	}

	public class NavBarItems : List<Button>
	{
		public int FindButton(Button.PredefinedButtons which) { return FindIndex(b => b.Predefined == which); }
	}

	public class NavigationBar : WebControl
	{
		public NavigationBar() { Items = new NavBarItems(); }

		public NavBarItems Items { get; private set; }
	}

	public class GroupBox : Panel
	{
	}

	/// <summary>Holds the user control or child applet view swapped into it.</summary>
	public class UserControlContainer : Panel
	{
		public Welririx.UI.Web.View Child { get; set; }
	}

	public class GridColumn : System.Web.UI.Control
	{
		public string Bind { get; set; } = "";
		public string InternalColumnID { get; set; }
	}

	public class Grid : WebControl, IValueControl
	{
		public Grid() { State = new GridState(); }

		public GridState State { get; private set; }
		public string Bind { get { return null; } }
		public string Handler { get; set; }
		public object Value { get { return State; } set { } }
		public void AddData(DataTable table) { State.AddData(table); }
		public void AddData(DataTable table, bool append) { State.AddData(table, append); }
	}

	/// <summary>A grid's posted state: its columns, rows and selected rows.</summary>
	public class GridState
	{
		public class GridCell
		{
			public GridColumn Column { get; set; }
			public object Value { get; set; }
		}

		public class GridRow
		{
			public GridRow() { Cells = new List<GridCell>(); }

			public List<GridCell> Cells { get; private set; }
		}

		public GridState() { Columns = new List<GridColumn>(); Rows = new List<GridRow>(); SelectedRows = new List<GridRow>(); }

		public List<GridColumn> Columns { get; private set; }
		public List<GridRow> Rows { get; private set; }
		public List<GridRow> SelectedRows { get; private set; }

		/// <summary>The first column's value of the first selected row.</summary>
		public object SelectedKey { get { return SelectedRows.Count == 0 ? null : SelectedRows[0].Cells[0].Value; } }

		public void AddData(DataTable table) { AddData(table, false); }

		/// <summary>A declared column takes the table column of its ID; other table columns are added.</summary>
		public void AddData(DataTable table, bool append)
		{
			foreach (DataColumn dc in table.Columns)
			{
				if (!Columns.Any(c => c.ID == dc.ColumnName)) Columns.Add(new GridColumn { ID = dc.ColumnName, Bind = dc.ColumnName });
			}
			if (!append) { Rows.Clear(); SelectedRows.Clear(); }
			foreach (DataRow dr in table.Rows)
			{
				var row = new GridRow();
				foreach (GridColumn column in Columns)
					row.Cells.Add(new GridCell { Column = column, Value = table.Columns.Contains(column.ID) ? dr[column.ID] : null });
				Rows.Add(row);
			}
		}

		public void Select(IEnumerable<int> rows)
		{
			SelectedRows.Clear();
			SelectedRows.AddRange(rows.Select(i => Rows[i]));
		}
	}
}
