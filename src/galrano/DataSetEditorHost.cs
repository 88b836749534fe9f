/*
 * Pairs an ImportController with a DataSet and opens a modal RecordBrowserForm on them, reporting
 * whether the user confirmed the dialog.
 */
using System.Data;
using System.Windows.Forms;

namespace galrano
{
  internal sealed class DataSetEditorHost
  {
    private ImportController source;
    private DataSet dataSet;
    private string label;

    public DataSetEditorHost(ImportController source, DataSet ds)
    {
      this.SetSource(source);
      this.SetDataSet(ds);
    }

    public ImportController GetSource()
    {
      return this.source;
    }

    public void SetSource(ImportController value)
    {
      this.source = value;
    }

    public DataSet GetDataSet()
    {
      return this.dataSet;
    }

    public void SetDataSet(DataSet value)
    {
      this.dataSet = value;
    }

    public string GetLabel()
    {
      return this.label;
    }

    private void SetLabel(string value)
    {
      this.label = value;
    }

    public bool TryEdit()
    {
      using (RecordBrowserForm recordBrowserForm = new RecordBrowserForm())
      {
        // Hands the whole host, not just the data set, to the form before the dialog is shown.
        recordBrowserForm.Repository(this);
        // Only DialogResult.OK counts as success; Cancel, closing the window or any other result
        // falls through to false, and the using block disposes the form on every path.
        if (recordBrowserForm.ShowDialog() == DialogResult.OK)
          return true;
      }
      return false;
    }
  }
}
