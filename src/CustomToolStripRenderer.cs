using System.Windows.Forms;

/// <summary>
/// The professional look without the line that it draws along the tool strip's edge.
/// </summary>
internal sealed class CustomToolStripRenderer : ToolStripProfessionalRenderer
{
	protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
	{
	}
}
