// Stand-in for the host's API (MonS3API): rows, values and the lists that select and change them.
// A condition (MonS3APIDataWhereList.AddCondition) is a System.Data filter expression over the
// table's columns, e.g. "[ID] = 5", "[Datum] >= #01/31/2026#", "[Cislo] <> ''"; conditions are
// joined with AddOperatorAND and grouped with AddBracketStart/AddBracketEnd.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace MonS3API
{
	// A forward cursor over one page of rows; it starts before the first row.
	public class MonS3APIDataSelectResult
	{
		private readonly List<DataRow> rows;
		private readonly List<DataColumn> columns;
		private readonly bool errorIfColNotFound;
		private int position = -1;

		internal MonS3APIDataSelectResult(List<DataRow> rows, List<DataColumn> columns, bool errorIfColNotFound)
		{
			this.rows = rows;
			this.columns = columns;
			this.errorIfColNotFound = errorIfColNotFound;
		}

		public int Count
		{
			get { return rows.Count; }
		}

		public bool Next()
		{
			if (position < rows.Count)
				position++;
			return position < rows.Count;
		}

		public MonS3APIColumnValue GetColByName(string name)
		{
			if (position < 0 || position >= rows.Count)
				throw new InvalidOperationException("no current row");
			foreach (DataColumn column in columns)
				if (string.Equals(column.ColumnName, name, StringComparison.OrdinalIgnoreCase))
					return new MonS3APIColumnValue(rows[position][column], TableFile.GetType(column));
			if (errorIfColNotFound)
				throw new ArgumentException("unknown column " + name);
			return new MonS3APIColumnValue(DBNull.Value, MonS3APIColumnDataType.mos3api_varchar);
		}
	}

	// An empty value reads as "", 0, false and new DateTime().
	public class MonS3APIColumnValue
	{
		private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
		private readonly object value;
		private readonly MonS3APIColumnDataType type;

		internal MonS3APIColumnValue(object value, MonS3APIColumnDataType type)
		{
			this.value = value is DBNull ? null : value;
			this.type = type;
		}

		public bool AsBool
		{
			get { return value is string ? (string)value == "1" || string.Equals((string)value, "true", StringComparison.OrdinalIgnoreCase) : Convert.ToBoolean(value, Invariant); }
		}

		public DateTime AsDate
		{
			get { return AsDateTime.Date; }
		}

		public DateTime AsDateTime
		{
			get { return Convert.ToDateTime(value, Invariant); }
		}

		public TimeSpan AsTime
		{
			get { return value is TimeSpan ? (TimeSpan)value : AsDateTime.TimeOfDay; }
		}

		public decimal AsDecimal
		{
			get { return Convert.ToDecimal(value, Invariant); }
		}

		public string AsString
		{
			get { return TableFile.ToText(value, type); }
		}

		public long AsInt64
		{
			get { return Convert.ToInt64(value, Invariant); }
		}

		public int AsInt
		{
			get { return Convert.ToInt32(value, Invariant); }
		}
	}

	public class MonS3APIDataWhereList
	{
		private readonly List<string> parts = new List<string>();

		public void AddCondition(string condition)
		{
			parts.Add("(" + condition + ")");
		}

		public void AddOperatorAND()
		{
			parts.Add("AND");
		}

		public void AddBracketStart()
		{
			parts.Add("(");
		}

		public void AddBracketEnd()
		{
			parts.Add(")");
		}

		public override string ToString()
		{
			return string.Join(" ", parts);
		}
	}

	public class MonS3APIDataWhat
	{
		internal MonS3APIDataWhat(string value)
		{
			Value = value;
		}

		public string Value { get; }
	}

	public class MonS3APIDataWhatList : IEnumerable
	{
		internal const string All = "*";
		private readonly List<MonS3APIDataWhat> items = new List<MonS3APIDataWhat>();

		public void AddAll()
		{
			items.Add(new MonS3APIDataWhat(All));
		}

		public int Count
		{
			get { return items.Count; }
		}

		public MonS3APIDataWhat this[int index]
		{
			get { return items[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	public class MonS3APIDataSortList
	{
		private readonly List<string> parts = new List<string>();

		public void AddSort(string column, MonS3APIDataSortType type)
		{
			parts.Add("[" + column + "] " + type);
		}

		public override string ToString()
		{
			return string.Join(", ", parts);
		}
	}

	public enum MonS3APIDataSortType
	{
		DESC,
	}

	public class MonS3APITableColumn
	{
		internal MonS3APITableColumn(string name, MonS3APIColumnDataType dataType)
		{
			Name = name;
			DataType = dataType;
		}

		public string Name { get; }
		public MonS3APIColumnDataType DataType { get; }
	}

	public class MonS3APITableColumnList : IEnumerable
	{
		private readonly List<MonS3APITableColumn> items = new List<MonS3APITableColumn>();

		internal MonS3APITableColumnList(DataColumnCollection columns)
		{
			foreach (DataColumn column in columns)
				items.Add(new MonS3APITableColumn(column.ColumnName, TableFile.GetType(column)));
		}

		public MonS3APITableColumn GetByName(string name)
		{
			return items.Find(item => string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	public enum MonS3APIColumnDataType
	{
		mos3api_bool,
		mos3api_date,
		mos3api_datetime,
		mos3api_time,
		mos3api_decimal,
		mos3api_GUID,
		mos3api_autoinc,
		mos3api_int64,
		mos3api_int,
		mos3api_varchar,
	}

	public class MonS3APIDataValueList
	{
		internal readonly List<KeyValuePair<string, MonS3APIValue>> Values = new List<KeyValuePair<string, MonS3APIValue>>();

		public void AddValue(string column, MonS3APIValue value)
		{
			Values.Add(new KeyValuePair<string, MonS3APIValue>(column, value));
		}
	}

	public class MonS3APIValue
	{
		private MonS3APIValue(object value)
		{
			Value = value;
		}

		internal object Value { get; }

		public static MonS3APIValue CreateDate(DateTime date)
		{
			return new MonS3APIValue(date.Date);
		}
	}
}
