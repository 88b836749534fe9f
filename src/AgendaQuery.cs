using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MonS3API;

internal class AgendaQuery
{
	public AgendaQuery(MonS3APIDataAgenda agenda, string name, int year) { throw new NotImplementedException("SKEL"); }
	public string aax(string section, string key, string defaultValue) { throw new NotImplementedException("SKEL"); }
}
