using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MonS3API;

internal class DataValidator
{
	public DataValidator(MonS3APIDataProgram program) { throw new NotImplementedException("SKEL"); }
	public bool cal() { throw new NotImplementedException("SKEL"); }
	public string bzu() { throw new NotImplementedException("SKEL"); }
	public FileStatus GetFileStatus(string name) { throw new NotImplementedException("SKEL"); }
	public FileStatus GetMode() { throw new NotImplementedException("SKEL"); }
	public object ExecuteScalar(string query) { throw new NotImplementedException("SKEL"); }
	public FileStatus StandardStatus() { throw new NotImplementedException("SKEL"); }
	public FileStatus ExtendedStatus() { throw new NotImplementedException("SKEL"); }
	public bool HasExtendedData() { throw new NotImplementedException("SKEL"); }
	public FileStatus DetailStatus() { throw new NotImplementedException("SKEL"); }
	public FileStatus SummaryStatus() { throw new NotImplementedException("SKEL"); }
	public FileStatus akt() { throw new NotImplementedException("SKEL"); }
	public bool cad() { throw new NotImplementedException("SKEL"); }
	public FileStatus alb() { throw new NotImplementedException("SKEL"); }
	public FileStatus ala() { throw new NotImplementedException("SKEL"); }
	public FileStatus akf() { throw new NotImplementedException("SKEL"); }
	public string aka() { throw new NotImplementedException("SKEL"); }
}
