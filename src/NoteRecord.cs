using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MonS3API;

internal class NoteRecord
{
	public NoteRecord(ImportController context, string text, string caption) { throw new NotImplementedException("SKEL"); }
	public string GetCaption() { throw new NotImplementedException("SKEL"); }
	public string GetText() { throw new NotImplementedException("SKEL"); }
	public void SetText(string value) { throw new NotImplementedException("SKEL"); }
	public bool bwh() { throw new NotImplementedException("SKEL"); }
}
