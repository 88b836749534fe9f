using System;
using System.Collections.Generic;
using MonS3API;

/// <summary>
/// The rights of the logged-in MonS3 user, read once by LoadRights() while the data is connected: the
/// program table named by the user's configuration has one column per right, named by the right,
/// and its first row holds each right's FileStatus as a number. A right the table does not name is
/// Missing. The document and list rights are named by the tables they guard.
/// </summary>
internal sealed class DataValidator
{
	private MonS3APIDataProgram program;

	private Dictionary<string, FileStatus> rights;

	private string message;

	public DataValidator(MonS3APIDataProgram program)
	{
		this.program = program;
		rights = new Dictionary<string, FileStatus>(StringComparer.OrdinalIgnoreCase);
		message = string.Empty;
	}

	/// <summary>
	/// False when the user's rights cannot be read; GetErrorMessage() then names the reason.
	/// </summary>
	public bool LoadRights()
	{
		try
		{
			string configName = program.GetUserInfo().ConfigName;
			MonS3APIDataSelectResult row = MonS3DataHelper.GetFirstRow(program, configName, null, null, null, 0, 1);
			if (row == null)
			{
				message = configName;
				return false;
			}

			foreach (MonS3APITableColumn column in program.GetTableColumns(configName))
			{
				rights[column.Name] = (FileStatus)row.GetColByName(column.Name).AsInt;
			}
		}
		catch (Exception ex)
		{
			message = ex.Message;
			return false;
		}

		return true;
	}

	public string GetErrorMessage()
	{
		return message;
	}

	public FileStatus GetFileStatus(string name)
	{
		FileStatus status;
		return rights.TryGetValue(name, out status) ? status : FileStatus.Missing;
	}

	/// <summary>
	/// The right asked for by name, as a number.
	/// </summary>
	public object ExecuteScalar(string query)
	{
		return (int)GetFileStatus(query);
	}

	/// <summary>
	/// The right to the program's manual run, the one ValidateRun names in its messages.
	/// </summary>
	public FileStatus GetMode()
	{
		return GetFileStatus(StringTable.Get(-389099506));
	}

	public FileStatus StandardStatus()
	{
		return GetFileStatus(StringTable.bih(-389120279));
	}

	public FileStatus ExtendedStatus()
	{
		return GetFileStatus(StringTable.bih(-389120509));
	}

	/// <summary>
	/// Whether the user's rights name the received invoices at all.
	/// </summary>
	public bool HasExtendedData()
	{
		return ExtendedStatus() != FileStatus.Missing;
	}

	public FileStatus DetailStatus()
	{
		return GetFileStatus(StringTable.bih(-389120494));
	}

	public FileStatus SummaryStatus()
	{
		return GetFileStatus(StringTable.bih(-389120469));
	}

	/// <summary>
	/// The right to the list of excluded addresses; while it is None the list is applied.
	/// </summary>
	public FileStatus ExcludedAddressesStatus()
	{
		return GetFileStatus(StringTable.bih(-389095278));
	}

	/// <summary>
	/// Full right to the liabilities; without it the ledger narrows what it reads of them.
	/// </summary>
	public bool HasFullLiabilityRight()
	{
		return SummaryStatus() == FileStatus.Ready;
	}

	public FileStatus PrivateStatus()
	{
		return GetFileStatus(StringTable.bih(-389099975));
	}

	public FileStatus DepartmentStatus()
	{
		return GetFileStatus(StringTable.bih(-389099944));
	}

	public FileStatus ManagerBranchStatus()
	{
		return GetFileStatus(StringTable.bih(-389099922));
	}

	/// <summary>
	/// The user's name.
	/// </summary>
	public string GetUserName()
	{
		return program.GetUserInfo().Jmeno;
	}
}
