/*
 * Copies rows from a MonS3 data base into a typed DataTable, picks years out of an agenda's year
 * list, and builds where lists from condition texts. ToDataTable first builds the table's columns
 * from the table's column list and then fills rows through GetFirstRow, which returns a result
 * already positioned on its first row. Each DataTable column's Caption holds the source column
 * name used to read values, while ColumnName may differ. A null where list means an empty list,
 * and a null what list means AddAll.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MonS3API;

internal static class MonS3DataHelper
{
	/// <summary>
	/// Returns the result positioned on its first row, or null when the select gives no rows or
	/// Next fails, so callers read the current row before calling Next again.
	/// </summary>
	public static MonS3APIDataSelectResult GetFirstRow(MonS3APIDataBase dataBase, string tableName, MonS3APIDataWhereList whereList, MonS3APIDataWhatList whatList, MonS3APIDataSortList sortList, int offset, int limit)
	{
		if (whereList == null)
		{
			whereList = new MonS3APIDataWhereList();
		}
		if (whatList == null)
		{
			whatList = new MonS3APIDataWhatList();
			whatList.AddAll();
		}
		MonS3APIDataSelectResult selectResult = dataBase.GetRows(tableName, whatList, whereList, sortList, offset, limit);
		if (selectResult.Count > 0)
		{
			if (selectResult.Next())
			{
				return selectResult;
			}
			return null;
		}
		return null;
	}

	public static DataTable ToDataTable(MonS3APIDataBase dataBase, string tableName, MonS3APIDataWhereList whereList, MonS3APIDataWhatList whatList, MonS3APIDataSortList sortList, int offset, int limit, bool addRowId = true)
	{
		DataTable dataTable = new DataTable(tableName);
		if (whereList == null)
		{
			whereList = new MonS3APIDataWhereList();
		}
		if (whatList == null)
		{
			whatList = new MonS3APIDataWhatList();
			whatList.AddAll();
		}
		if (addRowId)
		{
			dataTable.Columns.Add(StringTable.bih(-389129542), typeof(Guid)).Caption = string.Empty;
		}
		MonS3APITableColumnList tableColumns = dataBase.GetTableColumns(tableName);
		List<string> list = new List<string>();
		// A what list holding only the entry equal to StringTable.bih(-389133263) takes its
		// columns from the table's full column list; any other list uses its entries' values.
		if (whatList.Count == 1 && whatList[0].Value == StringTable.bih(-389133263))
		{
			foreach (MonS3APITableColumn item in tableColumns)
			{
				list.Add(item.Name);
			}
		}
		else
		{
			foreach (MonS3APIDataWhat what in whatList)
			{
				list.Add(what.Value);
			}
		}
		foreach (string columnName in list)
		{
			MonS3APITableColumn tableColumn = tableColumns.GetByName(columnName);
			string text = tableColumn.Name;
			string text2 = tableColumn.Name;
			// A source column whose upper-cased name equals the added column's name gets a
			// different ColumnName to keep column names distinct. Its Caption is set to the added
			// column's name, which matches the source name apart from case and is used later to
			// read the value.
			if (addRowId && text2.ToUpper() == StringTable.bih(-389129542))
			{
				text = StringTable.bih(-389121084);
				text2 = StringTable.bih(-389129542);
			}
			// Date and datetime both map to DateTime, and autoinc and int64 both map to long; any
			// type not listed is stored as string.
			switch (tableColumn.DataType)
			{
			case MonS3APIColumnDataType.mos3api_bool:
				dataTable.Columns.Add(text, typeof(bool)).Caption = text2;
				break;
			case MonS3APIColumnDataType.mos3api_date:
			case MonS3APIColumnDataType.mos3api_datetime:
				dataTable.Columns.Add(text, typeof(DateTime)).Caption = text2;
				break;
			case MonS3APIColumnDataType.mos3api_time:
				dataTable.Columns.Add(text, typeof(TimeSpan)).Caption = text2;
				break;
			case MonS3APIColumnDataType.mos3api_decimal:
				dataTable.Columns.Add(text, typeof(decimal)).Caption = text2;
				break;
			case MonS3APIColumnDataType.mos3api_GUID:
				dataTable.Columns.Add(text, typeof(Guid)).Caption = text2;
				break;
			case MonS3APIColumnDataType.mos3api_autoinc:
			case MonS3APIColumnDataType.mos3api_int64:
				dataTable.Columns.Add(text, typeof(long)).Caption = text2;
				break;
			case MonS3APIColumnDataType.mos3api_int:
				dataTable.Columns.Add(text, typeof(int)).Caption = text2;
				break;
			case MonS3APIColumnDataType.mos3api_varchar:
				dataTable.Columns.Add(text, typeof(string)).Caption = text2;
				break;
			default:
				dataTable.Columns.Add(text, typeof(string)).Caption = text2;
				break;
			}
		}
		// Columns must exist before rows are read; with no rows the table keeps its columns and
		// has no rows.
		MonS3APIDataSelectResult selectResult = GetFirstRow(dataBase, tableName, whereList, whatList, sortList, offset, limit);
		if (selectResult != null)
		{
			// A do-while loop is used because GetFirstRow has already advanced to the first row.
			do
			{
				DataRow dataRow = dataTable.NewRow();
				if (addRowId)
				{
					// The added column gets a fresh value per row, since its empty Caption keeps
					// the loop below from reading it from the result.
					dataRow[StringTable.bih(-389129542)] = Guid.NewGuid();
				}
				foreach (DataColumn column in dataTable.Columns)
				{
					// Columns are read by Caption rather than ColumnName because a renamed column
					// keeps the source name only in its Caption.
					if (!string.IsNullOrEmpty(column.Caption))
					{
						if (column.DataType == typeof(bool))
						{
							dataRow[column.ColumnName] = selectResult.GetColByName(column.Caption).AsBool;
						}
						else if (column.DataType == typeof(DateTime))
						{
							dataRow[column.ColumnName] = selectResult.GetColByName(column.Caption).AsDateTime;
						}
						else if (column.DataType == typeof(TimeSpan))
						{
							dataRow[column.ColumnName] = selectResult.GetColByName(column.Caption).AsTime;
						}
						else if (column.DataType == typeof(decimal))
						{
							dataRow[column.ColumnName] = selectResult.GetColByName(column.Caption).AsDecimal;
						}
						else if (column.DataType == typeof(Guid))
						{
							// The column text must be in a form the Guid constructor accepts, or
							// it throws.
							dataRow[column.ColumnName] = new Guid(selectResult.GetColByName(column.Caption).AsString);
						}
						else if (column.DataType == typeof(long))
						{
							dataRow[column.ColumnName] = selectResult.GetColByName(column.Caption).AsInt64;
						}
						else if (column.DataType == typeof(int))
						{
							dataRow[column.ColumnName] = selectResult.GetColByName(column.Caption).AsInt;
						}
						else
						{
							dataRow[column.ColumnName] = selectResult.GetColByName(column.Caption).AsString;
						}
					}
				}
				dataTable.Rows.Add(dataRow);
			}
			while (selectResult.Next());
		}
		return dataTable;
	}

	public static MonS3APIYear FindYearByExt(MonS3APIDataAgenda agenda, string ext)
	{
		// The match ignores case by lower-casing both sides, and the first matching year wins;
		// null means no match.
		MonS3APIYear result = null;
		foreach (MonS3APIYear year in agenda.GetYearList())
		{
			if (year.Ext.ToLower() == ext.ToLower())
			{
				result = year;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// The first year with an equal Year is returned, or null when none has it.
	/// </summary>
	public static MonS3APIYear FindYearByNumber(MonS3APIDataAgenda agenda, int yearNumber)
	{
		MonS3APIYear result = null;
		foreach (MonS3APIYear year in agenda.GetYearList())
		{
			if (year.Year == yearNumber)
			{
				result = year;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// A year is dropped only when skipEnded is set and its DateTo is strictly before date; a year
	/// ending exactly on date is kept. With skipEnded false every year is returned in list order.
	/// </summary>
	public static List<MonS3APIYear> FilterYearsFrom(MonS3APIDataAgenda agenda, bool skipEnded, DateTime date)
	{
		List<MonS3APIYear> list = new List<MonS3APIYear>();
		foreach (MonS3APIYear year in agenda.GetYearList())
		{
			bool flag = true;
			if (skipEnded && year.DateTo < date)
			{
				flag = false;
			}
			if (flag)
			{
				list.Add(year);
			}
		}
		return list;
	}

	/// <summary>
	/// Turns condition texts into where lists: each text is one condition, joined to the next by AND.
	/// </summary>
	internal static class QueryBuilder
	{
		public static MonS3APIDataWhereList BuildWhere(params string[] conditions)
		{
			MonS3APIDataWhereList whereList = new MonS3APIDataWhereList();
			AppendWhere(ref whereList, conditions);
			return whereList;
		}

		// No operator is put before the first condition; a caller appending to a list adds its own.
		public static void AppendWhere(ref MonS3APIDataWhereList whereList, params string[] conditions)
		{
			// Conditions "a", "b", "c" give a AND b AND c; an empty array leaves the list
			// unchanged.
			for (int i = 0; i < conditions.Length; i++)
			{
				if (i > 0)
				{
					whereList.AddOperatorAND();
				}
				whereList.AddCondition(conditions[i]);
			}
		}

		// A date literal of the API's conditions.
		public static string FormatDate(DateTime date)
		{
			// The invariant culture keeps the slashes and digits fixed across locales; for
			// example, the fifth of March gives "#03/05/" followed by the four-digit year and a
			// closing "#".
			return date.ToString("'#'MM'/'dd'/'yyyy'#'", System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
