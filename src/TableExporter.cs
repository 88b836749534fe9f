/*
 * Builds DataTables for reporting: a one-row header DataSet filled from the session's run data and
 * the report title, and copies of table rows. CopyRows copies rows reached through a
 * BindingSource, and CopyChildRows copies the rows of a DataSet table whose link column holds the
 * Guid key of a parent row. Both copiers clone an existing table's schema and copy values column
 * by column by name, so each source row must have every column of the clone. A table returned by
 * CopyRows can serve as the parent table for CopyChildRows.
 */
using System;
using System.Data;
using System.Windows.Forms;

/// <summary>
/// Класс выгрузки табличных данных
/// </summary>
internal sealed class TableExporter
{
    /// <summary>
    /// Supplies the run data read by BuildSummaryDataSet.
    /// </summary>
    private ImportController session;
    private string reportTitle;

    /// <summary>
    /// Конструктор
    /// </summary>
    public TableExporter(ImportController session, string reportTitle)
    {
        Session(session);
        ReportTitle(reportTitle);
    }

    /// <summary>
    /// Объект доступа к базе данных
    /// </summary>
    public ImportController Session()
    {
        return session;
    }

    /// <summary>
    /// Объект доступа к базе данных
    /// </summary>
    public void Session(ImportController value)
    {
        session = value;
    }

    /// <summary>
    /// Заголовок отчета
    /// </summary>
    public string ReportTitle()
    {
        return reportTitle;
    }

    /// <summary>
    /// Заголовок отчета
    /// </summary>
    public void ReportTitle(string value)
    {
        reportTitle = value;
    }

    /// <summary>
    /// Метод создания заголовка
    /// </summary>
    public DataSet BuildSummaryDataSet()
    {
        // Builds a one-row header table from the session's run data, the year of the GetYear date and
        // the report title.
        DataSet mdsHead = new DataSet(StringTable.bih(-389109165));
        // All header columns are strings except the year, which is an int.
        DataTable mdtMain = new DataTable(StringTable.bih(-389137630));
        mdtMain.Columns.Add(StringTable.bih(-389101863), typeof(string));
        mdtMain.Columns.Add(StringTable.bih(-389109138), typeof(string));
        mdtMain.Columns.Add(StringTable.bih(-389102034), typeof(string));
        mdtMain.Columns.Add(StringTable.bih(-389109122), typeof(int));
        mdtMain.Columns.Add(StringTable.bih(-389108338), typeof(string));

        mdsHead.Tables.Add(mdtMain);

        DataRow dr = mdtMain.NewRow();
        dr[StringTable.bih(-389101863)] = Session().GetRunData().GetCompanyName();
        dr[StringTable.bih(-389109138)] = Session().GetRunData().GetCompanyId();
        dr[StringTable.bih(-389102034)] = Session().GetRunData().GetCurrencyName();
        // Only the Year component of the GetYear date is kept.
        dr[StringTable.bih(-389109122)] = Session().GetRunData().GetYear().Year;
        dr[StringTable.bih(-389108338)] = ReportTitle();
        mdtMain.Rows.Add(dr);

        return mdsHead;
    }

    /// <summary>
    /// Метод выборки строк таблицы
    /// </summary>
    public DataTable CopyRows(BindingSource boSource, string tableName, bool single, DataSet dSet, DataRow[] rows)
    {
        // Picks the rows to copy: an explicit row array wins over single, and with neither, every
        // row the binding source exposes is copied.
        DataTable objOutTable = null;
        if (dSet == null)
        {
            // The schema comes from the binding source's DataSource, which must be a DataTable;
            // the clone is renamed to tableName. In the other branch, the DataSet table's name is
            // kept.
            objOutTable = ((DataTable)boSource.DataSource).Clone();
            objOutTable.TableName = tableName;
        }
        else
        {
            objOutTable = dSet.Tables[tableName].Clone();
        }
        DataRow drNew, dr;
        if (rows != null)
        {
            int ind;
            foreach (DataRow r in rows)
            {
                // Each given row is matched by its Guid key through the binding source; a row the
                // source cannot find returns -1 and is skipped.
                ind = boSource.Find(StringTable.bih(-389129542), (Guid)r[StringTable.bih(-389129542)]);
                if (ind > -1)
                {
                    dr = ((DataRowView)boSource[ind]).Row;
                    drNew = objOutTable.NewRow();
                    foreach (DataColumn column in objOutTable.Columns)
                    {
                        drNew[column.ColumnName] = dr[column.ColumnName];
                    }
                    objOutTable.Rows.Add(drNew);
                }
            }
        }
        else if (single)
        {
            // Copies only the row at the binding source's current position.
            dr = ((DataRowView)boSource.Current).Row;
            drNew = objOutTable.NewRow();
            foreach (DataColumn column in objOutTable.Columns)
            {
                drNew[column.ColumnName] = dr[column.ColumnName];
            }
            objOutTable.Rows.Add(drNew);
        }
        else
        {
            // Follows the binding source's order, so any sort or filter on it carries over into
            // the copy.
            for (int i = 0; i < boSource.Count; i++)
            {
                dr = ((DataRowView)boSource[i]).Row;
                drNew = objOutTable.NewRow();
                foreach (DataColumn column in objOutTable.Columns)
                {
                    drNew[column.ColumnName] = dr[column.ColumnName];
                }
                objOutTable.Rows.Add(drNew);
            }
        }
        return objOutTable;
    }

    /// <summary>
    /// For each parent row, in order, selects the matching rows of the tableName table with a
    /// filter built from wName and the parent's Guid key, then appends copies of them. The pKeyName
    /// column must hold a Guid, and a parent key that appears twice yields its children twice.
    /// </summary>
    public DataTable CopyChildRows(DataTable dt, string pKeyName, DataSet ds, string tableName, string wName)
    {
        // The clone takes the child table's schema and name, with no rows.
        DataTable resValue = ds.Tables[tableName].Clone();
        foreach (DataRow drPr in dt.Rows)
        {
            DataRow[] mnRow = ds.Tables[tableName].Select(String.Format(StringTable.bih(-389094307), wName, ((Guid)drPr[pKeyName]).ToString()));
            for (int j = 0; j < mnRow.Length; j++)
            {
                DataRow dr = mnRow[j];
                DataRow drNew = resValue.NewRow();
                foreach (DataColumn column in resValue.Columns)
                {
                    drNew[column.ColumnName] = dr[column.ColumnName];
                }
                resValue.Rows.Add(drNew);
            }
        }
        return resValue;
    }
}
