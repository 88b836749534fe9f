using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MonS3API;

internal class ReportOptions
{
	public ReportOptions(ImportController context) { throw new NotImplementedException("SKEL"); }
	public bool bzl() { throw new NotImplementedException("SKEL"); }
	public OutputFormat GetFormat() { throw new NotImplementedException("SKEL"); }
	public decimal GetAmount() { throw new NotImplementedException("SKEL"); }
}
