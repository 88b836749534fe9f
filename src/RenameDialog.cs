using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MonS3API;

internal class RenameDialog
{
	public RenameDialog(ImportController controller, string value, string caption) { throw new NotImplementedException("SKEL"); }
	public ImportController GetController() { throw new NotImplementedException("SKEL"); }
	public string GetCaption() { throw new NotImplementedException("SKEL"); }
	public string GetValue() { throw new NotImplementedException("SKEL"); }
	public void SetValue(string value) { throw new NotImplementedException("SKEL"); }
	public string GetHeader() { throw new NotImplementedException("SKEL"); }
	public void SetHeader(string value) { throw new NotImplementedException("SKEL"); }
	public bool Execute() { throw new NotImplementedException("SKEL"); }
}
