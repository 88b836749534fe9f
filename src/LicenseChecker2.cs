/*
 * Runs start-up checks: a usage counter kept in a file, a key check, a comparison of a tag inside
 * a URL with an expected tag, and two date comparisons, one of which reads its date from an INI
 * file. Each check returns true to let the caller continue. Where a check has an out parameter, it
 * fills it with a formatted message on failure. The methods share no state; TryCountUsage calls
 * IsValidKey and CheckBuildTag calls ExtractBuildTag.
 */
using System;
using System.IO;
using System.Windows.Forms;

internal static class LicenseChecker2
{

    /// <summary>
    /// The counter file holds one integer, and a missing file counts as zero. The count is written
    /// back only while it stays within limit, so once the limit is reached the file keeps that
    /// value and every later call checks the key instead. Example: with limit 3 and a file holding
    /// 3, count becomes 4, the key is checked and nothing is written. Any exception, such as
    /// unparsable file text, is swallowed and leaves result as it was.
    /// </summary>
    public static bool TryCountUsage(string key, string counterPath, int limit)
    {

        int count = 0;
        bool result = true;
        try
        {
            if (File.Exists(counterPath))
            {
                using (StreamReader reader = new StreamReader(counterPath))
                {
                    count = Convert.ToInt32(reader.ReadToEnd().Trim());
                    reader.Close();
                }
            }
            count++;
            if (count > limit)
            {
                if (!IsValidKey(key))
                {
                    MessageBox.Show(StringTable.Get(-389137114), StringTable.Get(-389137074), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    result = false;
                }
            }
            else
            {
                using (StreamWriter writer = new StreamWriter(counterPath, false))
                {
                    writer.Write(count.ToString());
                    writer.Flush();
                    writer.Close();
                }
            }
        }
        catch { }
        return result;
    }

    /// <summary>
    /// The key is split at its last '/': the part before it is the name and the part after it is
    /// the check text, and both must be non-empty. The name's character codes are summed, then the
    /// character codes (not digit values) of that sum's decimal text are summed. The key is valid
    /// when the product of the two sums, as text, equals the check text. Example: name "A" gives
    /// 65, the text "65" gives 54+53=107, and 65*107 is 6955.
    /// </summary>
    public static bool IsValidKey(string key)
    {

        bool result = false;
        if (string.IsNullOrEmpty(key)) { return result; }
        string checkText = string.Empty;
        string nameText = string.Empty;
        for (int i = key.Length - 1; i >= 0; i--)
        {

            if (key[i] == '/')
            {

                nameText = key.Substring(0, i);
                break;
            }
            checkText = key[i] + checkText;
        }
        if (string.IsNullOrEmpty(checkText) || string.IsNullOrEmpty(nameText)) { return result; }
        int sum = 0;
        string digits = nameText;
        int index;
        for (index = 0; index < digits.Length; index++)
        {

            char ch = digits[index];
            sum += ch;
        }
        int digitSum = 0;
        digits = sum.ToString();
        int digitIndex;
        for (digitIndex = 0; digitIndex < digits.Length; digitIndex++)
        {

            char ch = digits[digitIndex];
            digitSum += ch;
        }
        if ((sum * digitSum).ToString() == checkText) { result = true; }
        return result;
    }

    public static bool CheckBuildTag(string url, string updateTag, out string error)
    {

        bool result = true;
        error = string.Empty;
        // A URL without the marker has nothing to compare, so the check passes.
        if (!url.Contains(StringTable.Get(-389137070))) { return result; }
        string buildTag = ExtractBuildTag(url);
        if (buildTag != updateTag.Replace(StringTable.Get(-389129751), string.Empty))
        {

            error = string.Format(StringTable.Get(-389137051), buildTag, updateTag);
            result = false;
        }
        return result;
    }

    public static string ExtractBuildTag(string url)
    {

        // Returns empty when either string is missing. Otherwise the tag is the text from the last
        // separator up to the last end string, with separators removed.
        string result = string.Empty;
        int num = url.LastIndexOf(StringTable.Get(-389121108));
        if (num < 0) { return result; }
        string text = url.Substring(0, num);
        num = text.LastIndexOf(StringTable.Get(-389129751));
        if (num < 0) { return result; }
        result = text.Substring(num).Replace(StringTable.Get(-389129751), string.Empty);
        return result;
    }

    public static bool CheckStartDate(DateTime referenceDate, DateTime checkedDate, out string error)
    {

        bool result = true;
        error = string.Empty;
        if (checkedDate > referenceDate) { result = false; error = string.Format(StringTable.Get(-389137326), Environment.NewLine + Environment.NewLine, Environment.NewLine + Environment.NewLine); }
        return result;
    }

    public static bool CheckExpiry(DateTime referenceDate, string folder, out string error)
    {

        // The INI value is read as year, month and day from its first eight characters. A missing,
        // shorter or unparsable value passes, and only a date later than referenceDate fails.
        char separator = Path.DirectorySeparatorChar;
        bool result = true;
        error = string.Empty;
        if (!folder.EndsWith(separator.ToString()))
        {

            folder = folder + Path.DirectorySeparatorChar;
        }
        IniFile iniFile = new IniFile(string.Format(StringTable.Get(-389136692), folder));
        string dateText = iniFile.ReadValue(StringTable.Get(-389137904), StringTable.Get(-389136674), string.Empty);
        if (string.IsNullOrEmpty(dateText)) { return result; }
        if (dateText.Length >= 8)
        {

            try
            {

                int year = Convert.ToInt32(dateText.Substring(0, 4));
                int month = Convert.ToInt32(dateText.Substring(4, 2));
                int day = Convert.ToInt32(dateText.Substring(6, 2));
                DateTime dateTime = new DateTime(year, month, day);
                if (dateTime > referenceDate)
                {

                    result = false;
                    error = string.Format(StringTable.Get(-389136658), Environment.NewLine + Environment.NewLine, Environment.NewLine + Environment.NewLine);
                }
            }
            catch
            {
            }
        }
        return result;
    }
}
