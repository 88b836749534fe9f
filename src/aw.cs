using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MonS3API;

internal class aw
{
	public aw(ImportController context) { throw new NotImplementedException("SKEL"); }
	public void bze() { throw new NotImplementedException("SKEL"); }
}
