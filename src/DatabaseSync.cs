using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MonS3API;

internal class DatabaseSync
{
	private int reportKind;

	private DataSet data;

	private string appDirectory;

	private string dataPath;

	private bool flag;

	private bool verbose;

	private string errorMessage = string.Empty;

	private bool hideKeys, hideTableNames, hideEmptyTables, nested, pageNumbers, landscape;

	/// <summary>
	/// The report kind and data are those of the report to show; the folders are the program's
	/// folder and the data folder the report templates are installed into.
	/// </summary>
	public DatabaseSync(int reportKind, DataSet data, string appDirectory, string dataPath, bool flag)
	{
		this.reportKind = reportKind;
		this.data = data;
		this.appDirectory = appDirectory;
		this.dataPath = dataPath;
		this.flag = flag;
	}

	public void SetVerbose(bool value)
	{
		verbose = value;
	}

	// The report options. The callers switch the first three off in verbose mode and the last three
	// always on. The first three hide the technical parts of the data (keys, table names, empty
	// tables), which verbose mode shows.
	public void SetHideKeys(bool value)
	{
		hideKeys = value;
	}

	public void SetHideTableNames(bool value)
	{
		hideTableNames = value;
	}

	public void SetHideEmptyTables(bool value)
	{
		hideEmptyTables = value;
	}

	public void SetNested(bool value)
	{
		nested = value;
	}

	public void SetPageNumbers(bool value)
	{
		pageNumbers = value;
	}

	public void SetLandscape(bool value)
	{
		landscape = value;
	}

	/// <summary>
	/// Shows the report of the data in the report window, from which it can be printed; returns
	/// when the window is closed.
	/// </summary>
	public void ShowReport()
	{
		ReportViewer.Report report = new ReportViewer.Report(data);
		report.HideKeys = hideKeys;
		report.HideTableNames = hideTableNames;
		report.HideEmptyTables = hideEmptyTables;
		report.Nested = nested;
		report.PageNumbers = pageNumbers;
		report.Landscape = landscape;
		report.Show(Form.ActiveForm);
	}

	/// <summary>
	/// Installs the report templates: every file the table names in its first column is copied
	/// from the program's template folder (ImportController.GetDatabaseFilePath) into the data
	/// folder, replacing an older copy. The first file that cannot be copied ends it;
	/// GetErrorMessage() says why.
	/// </summary>
	public bool InstallTemplates(DataTable table)
	{
		try
		{
			System.IO.Directory.CreateDirectory(dataPath);
			foreach (DataRow row in table.Rows)
			{
				string fileName = (string)row[0];
				System.IO.File.Copy(System.IO.Path.Combine(appDirectory + StringTable.bih(-389111039), fileName), System.IO.Path.Combine(dataPath, fileName), true);
			}
		}
		catch (Exception ex)
		{
			errorMessage = ex.Message;
			return false;
		}

		return true;
	}

	public string GetErrorMessage()
	{
		return errorMessage;
	}

	/// <summary>
	/// Lets go of the report data; the object is not used after this.
	/// </summary>
	public void ReleaseData()
	{
		data = null;
	}
}
