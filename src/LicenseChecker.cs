using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MonS3API;

internal class LicenseChecker
{
	public LicenseChecker(string url, string productVersion, DateTime startedAt, string commonDataDirectory, string databaseName, bool flag, IWin32Window owner, bool interactive) { throw new NotImplementedException("SKEL"); }
	public bool Check() { throw new NotImplementedException("SKEL"); }
	public string GetErrorMessage() { throw new NotImplementedException("SKEL"); }
}
