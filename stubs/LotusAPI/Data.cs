// Stand-in for the maker's LotusAPI database layer (no registry serves it), over SQLite
// (Mono.Data.Sqlite, part of Debian's Mono).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using LotusAPI.Data;
using LotusAPI.Settings;

namespace LotusAPI
{
	public abstract class Database
	{
		public abstract bool Connect();
		public abstract void AddTable(Table table);
		internal abstract void Execute(string sql, object[] values);
	}

	public class SqliteDatabase : Database
	{
		readonly string _path;
		SqliteConnection _connection = null;

		public SqliteDatabase(string path) { _path = path; }

		/// <summary>
		/// Opens the file, creating it where it is missing.
		/// </summary>
		public override bool Connect()
		{
			try
			{
				_connection = new SqliteConnection("Data Source=" + _path);
				_connection.Open();
				return true;
			}
			catch (Exception ex)
			{
				Logger.Error(ex.Message);
				return false;
			}
		}
		public override void AddTable(Table table)
		{
			table.Database = this;
			Execute($"CREATE TABLE IF NOT EXISTS \"{table.Name}\" ({string.Join(", ", table.Columns.Select(x => $"\"{x.Name}\" {x.SqlType}"))})", new object[0]);
			foreach (var col in table.Columns.Where(x => x.Indexed))
				Execute($"CREATE INDEX IF NOT EXISTS \"IX_{table.Name}_{col.Name}\" ON \"{table.Name}\" (\"{col.Name}\")", new object[0]);
		}
		/// <summary>
		/// Runs one statement whose values are the parameters @p0, @p1...
		/// </summary>
		internal override void Execute(string sql, object[] values)
		{
			using (var cmd = new SqliteCommand(sql, _connection))
			{
				for (int i = 0; i < values.Length; i++)
					cmd.Parameters.AddWithValue("@p" + i, values[i]);
				cmd.ExecuteNonQuery();
			}
		}
	}
}

namespace LotusAPI.Data
{
	public abstract class Column
	{
		public string Name { get; }
		internal object DefaultValue { get; }
		internal bool Indexed { get; }
		internal abstract string SqlType { get; }

		protected Column(string name, object defaultValue, bool indexed)
		{
			Name = name;
			DefaultValue = defaultValue;
			Indexed = indexed;
		}
		/// <summary>
		/// The value as stored; a setting property gives its value.
		/// </summary>
		internal object ToDb(object value) => Convert(value is PropertyBase p ? p.ObjValue : value);
		protected abstract object Convert(object value);
	}

	public class IntColumn : Column
	{
		public IntColumn(string name, int defaultValue, bool indexed = false) : base(name, defaultValue, indexed) { }
		internal override string SqlType => "INTEGER";
		protected override object Convert(object value) => System.Convert.ToInt64(value);
	}

	public class FloatColumn : Column
	{
		public FloatColumn(string name, float defaultValue, string format) : base(name, defaultValue, false) { }
		internal override string SqlType => "REAL";
		protected override object Convert(object value) => System.Convert.ToDouble(value);
	}

	public class TextColumn : Column
	{
		public TextColumn(string name, string defaultValue, bool indexed) : base(name, defaultValue, indexed) { }
		internal override string SqlType => "TEXT";
		protected override object Convert(object value) => value?.ToString();
	}

	public class CharColumn : TextColumn
	{
		readonly int _length;
		public CharColumn(string name, string defaultValue, int length, bool indexed) : base(name, defaultValue, indexed) { _length = length; }
		internal override string SqlType => $"CHAR({_length})";
	}

	public class DatetimeColumn : Column
	{
		readonly string _format;
		public DatetimeColumn(string name, DateTime defaultValue, string format) : base(name, defaultValue, false) { _format = format; }
		internal override string SqlType => "TEXT";
		protected override object Convert(object value) => ((DateTime)value).ToString(_format);
	}

	public class Table
	{
		public string Name { get; }
		internal Column[] Columns { get; }
		internal LotusAPI.Database Database { get; set; } = null;

		public Table(string name, Column[] columns)
		{
			Name = name;
			Columns = columns;
		}
		/// <summary>
		/// A row holding every column's default, indexed by column name.
		/// </summary>
		public Dictionary<string, object> NewRow() => Columns.ToDictionary(x => x.Name, x => x.DefaultValue);
		public void InsertRow(Dictionary<string, object> row)
		{
			var cols = Columns.Where(x => row.ContainsKey(x.Name)).ToArray();
			Database.Execute($"INSERT INTO \"{Name}\" ({string.Join(", ", cols.Select(x => $"\"{x.Name}\""))}) VALUES ({string.Join(", ", cols.Select((x, i) => "@p" + i))})",
				cols.Select(x => x.ToDb(row[x.Name])).ToArray());
		}
	}

	public class CommonQuery
	{
		public Table Table { get; }
		public string DateColumnName { get; set; } = "";
		public string ResultColumnName { get; set; } = "";

		public CommonQuery(Table table) { Table = table; }
	}
}
