using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MonS3API;

internal class DatabaseSync
{
	public DatabaseSync(int reportKind, DataSet data, string appDirectory, string dataPath, bool flag) { throw new NotImplementedException("SKEL"); }
	public void amq(bool value) { throw new NotImplementedException("SKEL"); }
	public void amr(bool value) { throw new NotImplementedException("SKEL"); }
	public void ams(bool value) { throw new NotImplementedException("SKEL"); }
	public void amt(bool value) { throw new NotImplementedException("SKEL"); }
	public void amz(bool value) { throw new NotImplementedException("SKEL"); }
	public void ana(bool value) { throw new NotImplementedException("SKEL"); }
	public void anb(bool value) { throw new NotImplementedException("SKEL"); }
	public void anh() { throw new NotImplementedException("SKEL"); }
	public bool cbf(DataTable table) { throw new NotImplementedException("SKEL"); }
	public string caz() { throw new NotImplementedException("SKEL"); }
	public void car() { throw new NotImplementedException("SKEL"); }
}
