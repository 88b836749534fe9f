using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MonS3API;

internal class ProductLicense
{
	public ProductLicense(int productId, int version, string appName, string versionText, string a, string b, string folder, bool flag, string text) { throw new NotImplementedException("SKEL"); }
	public bool gf() { throw new NotImplementedException("SKEL"); }
	public bool gf(bool testMode) { throw new NotImplementedException("SKEL"); }
	public string buk() { throw new NotImplementedException("SKEL"); }
	public int bub() { throw new NotImplementedException("SKEL"); }
	public DateTime bts() { throw new NotImplementedException("SKEL"); }
	public bool bul() { throw new NotImplementedException("SKEL"); }
	public bool bum() { throw new NotImplementedException("SKEL"); }
}
