using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MonS3API;

internal class SettingsForm : Form
{
	public void Settings(PageRangeDialog settings) { throw new NotImplementedException("SKEL"); }
}
