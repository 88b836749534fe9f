using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MonS3API;

internal class SummaryChartControl : UserControl
{
	public void LoadReport(ReceivablesLedger ledger) { throw new NotImplementedException("SKEL"); }
}
