using System;
using System.Globalization;
using System.IO;

/// <summary>
/// The program's own licence: the file the maker issues, kept in the licence folder under the
/// product id, one value a line: the licence tag (name/check, as LicenseChecker2.IsValidKey checks
/// it), the state (2 time-limited, 1 limited), the expiry date as yyyyMMdd, then two flags as 1 or 0
/// (company check waived, delayed and unattended runs allowed). A missing file or one that does not
/// pass is refused, and the reason is kept for the caller to show.
/// </summary>
internal class ProductLicense
{
	private string path;

	private string tag;

	private int state;

	private DateTime expiry;

	private bool companyWaived;

	private bool runsAllowed;

	private string errorMessage = string.Empty;

	public ProductLicense(int productId, int version, string appName, string versionText, string a, string b, string folder, bool flag, string text)
	{
		path = Path.Combine(folder, productId.ToString(CultureInfo.InvariantCulture) + ".lic");
	}

	public bool gf()
	{
		return gf(false);
	}

	/// <summary>
	/// Reads the licence again on every call. The flag makes no difference to the reading.
	/// </summary>
	public bool gf(bool testMode)
	{
		try
		{
			string[] lines = File.ReadAllLines(path);
			tag = lines[0].Trim();
			if (!LicenseChecker2.IsValidKey(tag))
			{
				throw new FormatException();
			}

			state = int.Parse(lines[1].Trim(), CultureInfo.InvariantCulture);
			expiry = DateTime.ParseExact(lines[2].Trim(), "yyyyMMdd", CultureInfo.InvariantCulture);
			companyWaived = lines[3].Trim() == "1";
			runsAllowed = lines[4].Trim() == "1";
			return true;
		}
		catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is FormatException || ex is IndexOutOfRangeException)
		{
			errorMessage = path + Environment.NewLine + ex.Message;
			return false;
		}
	}

	public string GetErrorMessage()
	{
		return errorMessage;
	}

	public string buk()
	{
		return tag;
	}

	public int bub()
	{
		return state;
	}

	public DateTime bts()
	{
		return expiry;
	}

	public bool bul()
	{
		return companyWaived;
	}

	public bool bum()
	{
		return runsAllowed;
	}
}
