using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MonS3API;

internal class CountSpinner : TextBox
{
	public void SetValue(decimal value) { throw new NotImplementedException("SKEL"); }
	public decimal GetValue() { throw new NotImplementedException("SKEL"); }
	public void SetNumericOnly(bool value) { throw new NotImplementedException("SKEL"); }
	public void SetDecimalPlaces(int value) { throw new NotImplementedException("SKEL"); }
	public void SetFormat(string value) { throw new NotImplementedException("SKEL"); }
	public void SetSeparator(string value) { throw new NotImplementedException("SKEL"); }
	public void SetMaximumText(string value) { throw new NotImplementedException("SKEL"); }
	public void SetDefaultText(string value) { throw new NotImplementedException("SKEL"); }
	public void SetMinimum(decimal value) { throw new NotImplementedException("SKEL"); }
}
