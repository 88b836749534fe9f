using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MonS3API;

internal class ActionLabel : UserControl
{
	public void SetCollapsed(bool value) { throw new NotImplementedException("SKEL"); }
	public void SetCaption(string value) { throw new NotImplementedException("SKEL"); }
	public void SetToolTip(string value) { throw new NotImplementedException("SKEL"); }
	public void SetAction(EventHandler handler) { throw new NotImplementedException("SKEL"); }
}
