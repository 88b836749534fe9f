// Stand-in for the host's API (MonS3API): works on an agenda kept as plain files in a data folder.
// Layout: <data>/users.csv (the users: Login, ID, Jmeno, ConfigName) and one folder per agenda,
// <data>/<agenda key>/, holding agenda.csv (Name, IC), years.csv (Year, Ext, DateFrom, DateTo) and
// one <table>.csv per table. Program-wide tables are read from <data>, agenda tables from the
// agenda folder. The file format is described in TableFile.cs; conditions in MonS3APIRows.cs.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace MonS3API
{
	public class MonS3APIDataMain
	{
		private string libraryPath;
		private string dataPath;

		public void LoadDLL(string path, string name)
		{
			if (!File.Exists(path))
				throw new FileNotFoundException("API library not found: " + path, path);
			libraryPath = path;
		}

		public void UnLoadDLL()
		{
			libraryPath = null;
		}

		public void SetDataPath(string path)
		{
			dataPath = path;
		}

		public MonS3APIDataProgram GetProgramInstance()
		{
			return new MonS3APIDataProgram(this);
		}

		public MonS3APIDataAgenda GetAgendaInstance()
		{
			return new MonS3APIDataAgenda(this);
		}

		internal string GetDataPath()
		{
			if (libraryPath == null)
				throw new InvalidOperationException("API library not loaded");
			if (string.IsNullOrEmpty(dataPath) || !Directory.Exists(dataPath))
				throw new DirectoryNotFoundException("data folder not found: " + dataPath);
			return dataPath;
		}
	}

	public class MonS3APIDataBase
	{
		protected readonly MonS3APIDataMain main;
		private int connections;

		internal MonS3APIDataBase(MonS3APIDataMain main)
		{
			this.main = main;
		}

		public bool SettingErrorIfColNotFound { get; set; }

		// Connections nest: every ConnectData needs its DisconnectData before the data is closed.
		public void ConnectData()
		{
			if (!Directory.Exists(GetFolder()))
				throw new DirectoryNotFoundException("data not found: " + GetFolder());
			connections++;
		}

		public void DisconnectData()
		{
			if (connections > 0)
				connections--;
		}

		protected virtual string GetFolder()
		{
			return main.GetDataPath();
		}

		internal TableFile OpenTable(string tableName)
		{
			if (connections == 0)
				throw new InvalidOperationException("data not connected");
			return TableFile.Load(Path.Combine(GetFolder(), tableName + TableFile.Extension));
		}

		public MonS3APIDataSelectResult GetRows(string tableName, MonS3APIDataWhatList what, MonS3APIDataWhereList where, MonS3APIDataSortList sort, int offset, int limit)
		{
			TableFile file = OpenTable(tableName);
			List<DataColumn> columns = new List<DataColumn>();
			foreach (MonS3APIDataWhat item in what)
			{
				if (item.Value != MonS3APIDataWhatList.All)
					columns.Add(file.GetColumn(item.Value));
				else
					foreach (DataColumn column in file.Table.Columns)
						columns.Add(column);
			}
			DataRow[] rows = file.Select(where, sort == null ? string.Empty : sort.ToString());
			List<DataRow> page = new List<DataRow>();
			for (int i = Math.Max(offset, 0); i < rows.Length && (limit < 0 || page.Count < limit); i++)
				page.Add(rows[i]);
			return new MonS3APIDataSelectResult(page, columns, SettingErrorIfColNotFound);
		}

		public MonS3APITableColumnList GetTableColumns(string tableName)
		{
			return new MonS3APITableColumnList(OpenTable(tableName).Table.Columns);
		}
	}

	public class MonS3APIDataProgram : MonS3APIDataBase
	{
		private MonS3APIUserInfo user;

		internal MonS3APIDataProgram(MonS3APIDataMain main) : base(main)
		{
		}

		public bool Login(string login)
		{
			user = null;
			foreach (DataRow row in OpenTable("users").Table.Rows)
				if (!string.IsNullOrEmpty(login) && login == row["Login"] as string)
					user = new MonS3APIUserInfo(Convert.ToString(row["ConfigName"]), Convert.ToString(row["ID"]), Convert.ToString(row["Jmeno"]));
			return user != null;
		}

		public MonS3APIUserInfo GetUserInfo()
		{
			if (user == null)
				throw new InvalidOperationException("not logged in");
			return user;
		}
	}

	public class MonS3APIUserInfo
	{
		internal MonS3APIUserInfo(string configName, string id, string jmeno)
		{
			ConfigName = configName;
			ID = id;
			Jmeno = jmeno;
		}

		public string ConfigName { get; }
		public string ID { get; }
		public string Jmeno { get; }
	}

	public class MonS3APIDataAgenda : MonS3APIDataBase
	{
		private string agendaKey;

		internal MonS3APIDataAgenda(MonS3APIDataMain main) : base(main)
		{
		}

		public void SetAgenda(string agendaKey)
		{
			this.agendaKey = agendaKey;
		}

		protected override string GetFolder()
		{
			if (string.IsNullOrEmpty(agendaKey))
				throw new InvalidOperationException("no agenda set");
			return Path.Combine(main.GetDataPath(), agendaKey);
		}

		public MonS3APIAgendaInfo GetAgendaInfo()
		{
			DataRow row = OpenTable("agenda").Table.Rows[0];
			return new MonS3APIAgendaInfo(Convert.ToString(row["Name"]), Convert.ToString(row["IC"]));
		}

		public IEnumerable<MonS3APIYear> GetYearList()
		{
			List<MonS3APIYear> years = new List<MonS3APIYear>();
			foreach (DataRow row in OpenTable("years").Table.Rows)
				years.Add(new MonS3APIYear((int)row["Year"], Convert.ToString(row["Ext"]), (DateTime)row["DateFrom"], (DateTime)row["DateTo"]));
			return years;
		}

		public void UpdateRows(string tableName, MonS3APIDataValueList values, MonS3APIDataWhereList where)
		{
			TableFile file = OpenTable(tableName);
			DataRow[] rows = file.Select(where, string.Empty);
			foreach (KeyValuePair<string, MonS3APIValue> value in values.Values)
			{
				DataColumn column = file.GetColumn(value.Key);
				foreach (DataRow row in rows)
					row[column] = value.Value.Value ?? DBNull.Value;
			}
			file.Save();
		}
	}

	public class MonS3APIAgendaInfo
	{
		internal MonS3APIAgendaInfo(string name, string ic)
		{
			Name = name;
			IC = ic;
		}

		public string Name { get; }
		public string IC { get; }
	}

	public class MonS3APIYear
	{
		internal MonS3APIYear(int year, string ext, DateTime dateFrom, DateTime dateTo)
		{
			Year = year;
			Ext = ext;
			DateFrom = dateFrom;
			DateTo = dateTo;
		}

		public int Year { get; }
		public string Ext { get; }
		public DateTime DateFrom { get; }
		public DateTime DateTo { get; }
	}
}
