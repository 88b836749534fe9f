using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net.Mail;
using System.Windows.Forms;
using System.Xml;

namespace Helpers
{
	/// <summary>
	/// Path, text, e-mail, XML and grid-layout helpers shared by the forms and the session.
	/// </summary>
	internal static class GridHelpers
	{
		/// <summary>
		/// An empty path stays empty, so what is appended stays relative to the current folder.
		/// </summary>
		public static string AppendDirectorySeparator(string path)
		{
			if (path.Length == 0 || path.EndsWith(Path.DirectorySeparatorChar.ToString()) || path.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
			{
				return path;
			}

			return path + Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// The path without its trailing separators.
		/// </summary>
		public static string RemoveDirectorySeparator(string path)
		{
			return path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
		}

		/// <summary>
		/// The last element of the path.
		/// </summary>
		public static string GetLastPathElement(string path)
		{
			return Path.GetFileName(path);
		}

		public static string ReplacePlaceholder(string text, string placeholder, string value)
		{
			return text.Replace(placeholder, value);
		}

		/// <summary>
		/// Merges a value into a comma separated list of distinct values.
		/// </summary>
		public static string MergeIntoList(string list, string value)
		{
			if (string.IsNullOrEmpty(value) || Array.IndexOf(list.Split(new string[] { ", " }, StringSplitOptions.None), value) >= 0)
			{
				return list;
			}

			return string.IsNullOrEmpty(list) ? value : list + ", " + value;
		}

		/// <summary>
		/// Checks one e-mail address; the error is the parser's own message.
		/// </summary>
		public static bool ValidateEmail(string email, out string error)
		{
			error = string.Empty;
			try
			{
				MailAddress address = new MailAddress(email.Trim());
				return true;
			}
			catch (Exception ex) when (ex is FormatException || ex is ArgumentException)
			{
				error = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// True when the agenda's outgoing-mail settings can be loaded and name a server.
		/// </summary>
		public static bool HasMailSettings(ImportController context)
		{
			AppSettings settings = new AppSettings(context);
			return settings.Load() && !string.IsNullOrEmpty(settings.GetMailServer().Trim());
		}

		/// <summary>
		/// One element per column holding the row's value, in the column order of its table.
		/// </summary>
		public static string RowToXml(DataRow row)
		{
			XmlDocument document = new XmlDocument();
			XmlDocumentFragment root = document.CreateDocumentFragment();
			foreach (DataColumn column in row.Table.Columns)
			{
				XmlElement element = document.CreateElement(XmlConvert.EncodeLocalName(column.ColumnName));
				element.InnerText = ToXmlText(row[column]);
				root.AppendChild(element);
			}

			return root.InnerXml;
		}

		/// <summary>
		/// Adds the row's values as the user sees them (current culture) as attributes of the node,
		/// next to the XML forms that RowToXml wrote.
		/// </summary>
		public static void AddRowAttributes(XmlNode node, DataRow row)
		{
			foreach (DataColumn column in row.Table.Columns)
			{
				XmlAttribute attribute = node.OwnerDocument.CreateAttribute(XmlConvert.EncodeLocalName(column.ColumnName));
				attribute.Value = row[column] is DateTime ? ((DateTime)row[column]).ToShortDateString() : row[column].ToString();
				node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// Restores a layout written by GetColumnLayout: order, width and visibility per column.
		/// Columns the layout does not name keep theirs.
		/// </summary>
		public static void SetColumnLayout(DataGridView grid, string layout)
		{
			foreach (string item in layout.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] parts = item.Split('|');
				if (parts.Length == 4 && grid.Columns.Contains(parts[0]))
				{
					DataGridViewColumn column = grid.Columns[parts[0]];
					column.DisplayIndex = Math.Min(int.Parse(parts[1]), grid.Columns.Count - 1);
					column.Width = int.Parse(parts[2]);
					column.Visible = bool.Parse(parts[3]);
				}
			}
		}

		public static string GetColumnLayout(DataGridView grid)
		{
			List<string> items = new List<string>();
			foreach (DataGridViewColumn column in grid.Columns)
			{
				items.Add(string.Join("|", column.Name, column.DisplayIndex, column.Width, column.Visible));
			}

			return string.Join(";", items);
		}

		private static string ToXmlText(object value)
		{
			if (value is DateTime)
			{
				return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.Unspecified);
			}

			if (value is decimal)
			{
				return XmlConvert.ToString((decimal)value);
			}

			if (value is bool)
			{
				return XmlConvert.ToString((bool)value);
			}

			return value.ToString();
		}
	}
}
