// Stand-in for the vendor framework's data provider: SQLite through Mono.Data.Sqlite in place of
// the vendor's SQL server, and the paged data sets its queries return.
namespace Welririx.Core.Data
{
	using System;
	using System.Data;
	using System.IO;
	using System.Linq;
	using Mono.Data.Sqlite;

	public class DataProvider
	{
		readonly string file;

		public DataProvider(string file) { this.file = file; }

		/// <summary>The provider of the database file the setting names.</summary>
		public static DataProvider Current { get { return new DataProvider(ServerApplication.DatabaseFile); } }

		SqliteConnection Open()
		{
			bool create = !File.Exists(file);
			var connection = new SqliteConnection("Data Source=" + file);
			connection.Open();
			if (create)
			{
				using (var cmd = new SqliteCommand(Script(), connection)) cmd.ExecuteNonQuery();
			}
			return connection;
		}

		/// <summary>The schema and seed script embedded in the business layer (Database.sql).</summary>
		static string Script()
		{
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
			{
				string name = asm.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("Database.sql"));
				if (name != null)
					using (var reader = new StreamReader(asm.GetManifestResourceStream(name))) return reader.ReadToEnd();
			}
			throw new InvalidOperationException("Database.sql not found");
		}

		static SqliteCommand Command(SqliteConnection connection, string sql, object[] args)
		{
			var cmd = new SqliteCommand(sql, connection);
			for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
			return cmd;
		}

		/// <summary>Runs a query with parameters @p0, @p1...; whole numbers come back as int, others as decimal.</summary>
		public T Query<T>(string sql, params object[] args) where T : DataTable, new()
		{
			var table = new T();
			using (var connection = Open())
			using (var cmd = Command(connection, sql, args))
			using (var reader = cmd.ExecuteReader())
			{
				for (int i = 0; i < reader.FieldCount; i++) table.Columns.Add(reader.GetName(i), typeof(object));
				while (reader.Read())
				{
					object[] values = new object[reader.FieldCount];
					for (int i = 0; i < values.Length; i++) values[i] = Normalize(reader.GetValue(i));
					table.Rows.Add(values);
				}
			}
			return table;
		}

		public DataTable Query(string sql, params object[] args) { return Query<DataTable>(sql, args); }

		public DataRow Row(string sql, params object[] args)
		{
			DataTable table = Query(sql, args);
			return table.Rows.Count > 0 ? table.Rows[0] : null;
		}

		public object Scalar(string sql, params object[] args)
		{
			DataRow row = Row(sql, args);
			return row == null ? null : row[0];
		}

		/// <summary>Runs a statement; returns the last inserted row key.</summary>
		public int Execute(string sql, params object[] args)
		{
			using (var connection = Open())
			using (var cmd = Command(connection, sql, args))
			{
				cmd.ExecuteNonQuery();
				using (var last = new SqliteCommand("SELECT last_insert_rowid()", connection)) return Convert.ToInt32(last.ExecuteScalar());
			}
		}

		static object Normalize(object value)
		{
			if (value is long) return (int)(long)value;
			if (value is double) return Math.Round((decimal)(double)value, 4);
			return value;
		}

		public int GetInt(object dbValue) { return dbValue == null || dbValue is DBNull ? 0 : Convert.ToInt32(dbValue); }
		public static decimal GetDecimal(object dbValue) { return dbValue == null || dbValue is DBNull ? 0m : Convert.ToDecimal(dbValue); }
		public static string GetString(object dbValue) { return dbValue == null || dbValue is DBNull ? "" : dbValue.ToString(); }
	}
}

namespace Welririx.Core.Data.Paging
{
	using System.Collections.Generic;
	using System.Data;

	public class DataTablePager : DataTable
	{
		public bool AutoPage { get; set; }
	}

	public class DataTablePagerCollection : List<DataTablePager>
	{
	}

	public class DataSetPager
	{
		public DataSetPager(params DataTablePager[] tables) { Tables = new DataTablePagerCollection(); Tables.AddRange(tables); }

		public DataTablePagerCollection Tables { get; private set; }
	}
}
