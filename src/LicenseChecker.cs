using System;
using System.Net;
using System.Windows.Forms;

/// <summary>
/// The check at start-up after the licence is read. A licence that is not time-limited must not
/// expire before the date stored in the common data folder (LicenseChecker2.CheckExpiry); a
/// time-limited one is held against the release date when a run starts instead. Then the update
/// address is asked for the newest version: its answer is the version, the download link and the
/// message, one a line. When it is newer than this one, ConfirmDialog asks whether to go on (the
/// link opens the download page and goes on too); No stops the start. An unattended start asks
/// nothing, and an address that cannot be read goes on without asking.
/// </summary>
internal class LicenseChecker
{
	private string url;

	private string productVersion;

	private DateTime expiry;

	private string commonDataDirectory;

	private bool notTimeLimited;

	private IWin32Window owner;

	private bool unattended;

	private string errorMessage = string.Empty;

	public LicenseChecker(string url, string productVersion, DateTime expiry, string commonDataDirectory, string databaseName, bool notTimeLimited, IWin32Window owner, bool unattended)
	{
		this.url = url;
		this.productVersion = productVersion;
		this.expiry = expiry;
		this.commonDataDirectory = commonDataDirectory;
		this.notTimeLimited = notTimeLimited;
		this.owner = owner;
		this.unattended = unattended;
	}

	public bool Check()
	{
		if (notTimeLimited && !LicenseChecker2.CheckExpiry(expiry, commonDataDirectory, out errorMessage))
		{
			if (!unattended)
			{
				MessageBox.Show(owner, errorMessage);
			}

			return false;
		}

		if (unattended)
		{
			return true;
		}

		string[] lines;
		try
		{
			using (WebClient client = new WebClient())
			{
				lines = client.DownloadString(new Uri(url)).Split(new string[] { "\r\n", "\n" }, 3, StringSplitOptions.None);
			}
		}
		catch (UriFormatException)
		{
			return true;
		}
		catch (WebException)
		{
			return true;
		}

		Version newest;
		if (lines.Length < 3 || !Version.TryParse(lines[0].Trim(), out newest) || newest <= new Version(productVersion))
		{
			return true;
		}

		using (ConfirmDialog dialog = new ConfirmDialog())
		{
			dialog.Context = this;
			dialog.LinkUrl = lines[1].Trim();
			dialog.Message = lines[2];
			return dialog.ShowDialog(owner) == DialogResult.Yes;
		}
	}

	public string GetErrorMessage()
	{
		return errorMessage;
	}
}
