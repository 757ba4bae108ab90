/*
 * Shared base for every test class: it gives each test its own database file, a Host signed in as
 * a named user, and helpers that read controls, grids, messages and SQL results. Controls are
 * reached by ID through Host.Find and cast to their control type. Dispose deletes the database
 * file when the test ends.
 */
using System;
using System.IO;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test gets a fresh database made from the script, and a host signed in as the clerk.</summary>
public abstract class Fixture : IDisposable
{
	protected readonly Host Host;

	protected Fixture() : this("clerk") { }

	protected Fixture(string user)
	{
		// A GUID in the file name keeps each test's database apart. It is set before the Host is
		// created.
		ServerApplication.DatabaseFile = Path.Combine(Path.GetTempPath(), "cdr-test-" + Guid.NewGuid().ToString("N") + ".db");
		Host = new Host(user);
	}

	public void Dispose() { File.Delete(ServerApplication.DatabaseFile); }

	protected static DataProvider Db { get { return DataProvider.Current; } }

	protected static object Scalar(string sql, params object[] args) { return Db.Scalar(sql, args); }

	protected static decimal Money(string sql, params object[] args) { return DataProvider.GetDecimal(Db.Scalar(sql, args)); }

	/// <summary>
	/// Drops the "Views/" prefix so tests compare bare page names. Gives null when no window is
	/// open.
	/// </summary>
	protected string Page { get { return Host.Top == null ? null : Host.Top.View.Url.Replace("Views/", ""); } }

	/// <summary>
	/// Invariant culture keeps decimals such as 37.04 in the same form on any machine.
	/// </summary>
	protected string Value(string id) { return Convert.ToString(((IValueControl)Host.Find(id)).Value, System.Globalization.CultureInfo.InvariantCulture); }

	protected GridState Grid(string id) { return ((Grid)Host.Find(id)).State; }

	/// <summary>The values of a grid column, row by row.</summary>
	protected object[] Column(string gridId, string columnId)
	{
		// First throws if a row has no cell for that column.
		return Grid(gridId).Rows.Select(r => r.Cells.First(c => c.Column.ID == columnId).Value).ToArray();
	}

	/// <summary>Selects the grid rows whose first column holds the keys.</summary>
	protected void SelectKeys(string gridId, params int[] keys)
	{
		GridState state = Grid(gridId);
		// Turns keys into row indices. With rows holding 7, 8 and 9, the keys 7 and 9 select rows
		// 0 and 2. Keys not found are skipped.
		Host.Select(gridId, Enumerable.Range(0, state.Rows.Count).Where(i => keys.Contains(Convert.ToInt32(state.Rows[i].Cells[0].Value))).ToArray());
	}

	/// <summary>
	/// Joins commands, validation and errors into one string, so Assert.Contains matches any
	/// fragment of any message.
	/// </summary>
	protected string Messages { get { return string.Join("\n", Host.Commands.Select(c => c.ToString()).Concat(Host.Validation).Concat(Host.Errors)); } }

	/// <summary>
	/// Builds an application object with only the key set and reads its total overpayments.
	/// </summary>
	protected static decimal Overpayment(int applicationKey)
	{
		return new Welririx.CDR.CDRApplication { ApplicationKey = applicationKey }.TotalOverpayments;
	}
}
