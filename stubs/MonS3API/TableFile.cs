// Stand-in for the host's API (MonS3API): one table kept as a plain text file, <table>.csv.
// UTF-8, fields separated by ';'; a field holding ';', '"' or a line break is put in quotes, a quote
// inside doubled. The first line names the columns as name:type, the type being one of bool, date,
// datetime, time, decimal, GUID, autoinc, int64, int, varchar. An empty field is an empty value.
// Values: bool 1/0, date yyyy-MM-dd, datetime yyyy-MM-dd HH:mm:ss, time HH:mm:ss, numbers with '.'.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace MonS3API
{
	internal sealed class TableFile
	{
		internal const string Extension = ".csv";
		private const string TypeKey = "type";
		private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
		private readonly string path;

		private TableFile(string path, DataTable table)
		{
			this.path = path;
			Table = table;
		}

		public DataTable Table { get; }

		public static TableFile Load(string path)
		{
			if (!File.Exists(path))
				throw new ArgumentException("unknown table: " + Path.GetFileNameWithoutExtension(path));
			List<List<string>> lines = Parse(File.ReadAllText(path, Encoding.UTF8));
			DataTable table = new DataTable(Path.GetFileNameWithoutExtension(path));
			foreach (string head in lines[0])
			{
				string[] parts = head.Split(':');
				MonS3APIColumnDataType type = (MonS3APIColumnDataType)Enum.Parse(typeof(MonS3APIColumnDataType), "mos3api_" + parts[1]);
				table.Columns.Add(parts[0], GetClrType(type)).ExtendedProperties[TypeKey] = type;
			}
			for (int i = 1; i < lines.Count; i++)
			{
				DataRow row = table.NewRow();
				for (int c = 0; c < table.Columns.Count; c++)
					row[c] = ToValue(c < lines[i].Count ? lines[i][c] : string.Empty, GetType(table.Columns[c]));
				table.Rows.Add(row);
			}
			return new TableFile(path, table);
		}

		public void Save()
		{
			StringBuilder text = new StringBuilder();
			List<string> fields = new List<string>();
			foreach (DataColumn column in Table.Columns)
				fields.Add(column.ColumnName + ":" + GetType(column).ToString().Substring("mos3api_".Length));
			AppendLine(text, fields);
			foreach (DataRow row in Table.Rows)
			{
				fields.Clear();
				foreach (DataColumn column in Table.Columns)
					fields.Add(ToText(row[column], GetType(column)));
				AppendLine(text, fields);
			}
			File.WriteAllText(path, text.ToString(), new UTF8Encoding(false));
		}

		public DataColumn GetColumn(string name)
		{
			DataColumn column = Table.Columns[name];
			if (column == null)
				throw new ArgumentException("unknown column " + name + " in table " + Table.TableName);
			return column;
		}

		// The where list is a System.Data filter expression; one that cannot be evaluated is an error.
		public DataRow[] Select(MonS3APIDataWhereList where, string sort)
		{
			string filter = where == null ? string.Empty : where.ToString();
			try
			{
				return Table.Select(filter, sort);
			}
			catch (Exception ex)
			{
				throw new ArgumentException("cannot evaluate " + Table.TableName + " [" + filter + "] " + sort + ": " + ex.Message, ex);
			}
		}

		internal static MonS3APIColumnDataType GetType(DataColumn column)
		{
			return (MonS3APIColumnDataType)column.ExtendedProperties[TypeKey];
		}

		internal static string ToText(object value, MonS3APIColumnDataType type)
		{
			if (value == null || value is DBNull)
				return string.Empty;
			switch (type)
			{
				case MonS3APIColumnDataType.mos3api_bool: return (bool)value ? "1" : "0";
				case MonS3APIColumnDataType.mos3api_date: return ((DateTime)value).ToString("yyyy-MM-dd", Invariant);
				case MonS3APIColumnDataType.mos3api_datetime: return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", Invariant);
				case MonS3APIColumnDataType.mos3api_time: return ((TimeSpan)value).ToString("c", Invariant);
				default: return Convert.ToString(value, Invariant);
			}
		}

		private static object ToValue(string text, MonS3APIColumnDataType type)
		{
			if (text.Length == 0)
				return DBNull.Value;
			switch (type)
			{
				case MonS3APIColumnDataType.mos3api_bool: return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
				case MonS3APIColumnDataType.mos3api_time: return TimeSpan.Parse(text, Invariant);
				case MonS3APIColumnDataType.mos3api_GUID: return new Guid(text);
				default: return Convert.ChangeType(text, GetClrType(type), Invariant);
			}
		}

		private static Type GetClrType(MonS3APIColumnDataType type)
		{
			switch (type)
			{
				case MonS3APIColumnDataType.mos3api_bool: return typeof(bool);
				case MonS3APIColumnDataType.mos3api_date:
				case MonS3APIColumnDataType.mos3api_datetime: return typeof(DateTime);
				case MonS3APIColumnDataType.mos3api_time: return typeof(TimeSpan);
				case MonS3APIColumnDataType.mos3api_decimal: return typeof(decimal);
				case MonS3APIColumnDataType.mos3api_GUID: return typeof(Guid);
				case MonS3APIColumnDataType.mos3api_autoinc:
				case MonS3APIColumnDataType.mos3api_int64: return typeof(long);
				case MonS3APIColumnDataType.mos3api_int: return typeof(int);
				default: return typeof(string);
			}
		}

		private static List<List<string>> Parse(string text)
		{
			List<List<string>> lines = new List<List<string>>();
			List<string> fields = new List<string>();
			StringBuilder field = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i <= text.Length; i++)
			{
				char c = i < text.Length ? text[i] : '\n';
				if (quoted && c == '"' && i + 1 < text.Length && text[i + 1] == '"')
				{
					field.Append(c);
					i++;
				}
				else if (c == '"')
					quoted = !quoted;
				else if (quoted || (c != ';' && c != '\n' && c != '\r'))
					field.Append(c);
				else if (c != '\r')
				{
					fields.Add(field.ToString());
					field.Clear();
					if (c == '\n')
					{
						if (fields.Count > 1 || fields[0].Length > 0)
							lines.Add(fields);
						fields = new List<string>();
					}
				}
			}
			return lines;
		}

		private static void AppendLine(StringBuilder text, List<string> fields)
		{
			for (int i = 0; i < fields.Count; i++)
			{
				string field = fields[i];
				if (field.IndexOfAny(new[] { ';', '"', '\n', '\r' }) >= 0)
					field = "\"" + field.Replace("\"", "\"\"") + "\"";
				text.Append(i == 0 ? string.Empty : ";").Append(field);
			}
			text.Append('\n');
		}
	}
}
