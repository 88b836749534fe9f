// Stand-in for the host's document viewer (lcs3view): instead of opening the document it shows
// which document of which type was asked for.
using System.Windows.Forms;

namespace lcs3view
{
	public enum S3ObjectType
	{
		Standard = 4,
		Extended = 5,
		Summary = 7,
		Detail = 8,
	}

	public class startup
	{
		private readonly object objectKey;
		private readonly string databaseName;
		private readonly int viewerId;
		private readonly IWin32Window owner;

		public startup(string connectionString, object objectKey, string databaseName, int viewerId, IWin32Window owner)
		{
			this.objectKey = objectKey;
			this.databaseName = databaseName;
			this.viewerId = viewerId;
			this.owner = owner;
		}

		public string InterlockingSignal { get; set; }

		public bool ShowObject(S3ObjectType type)
		{
			ErrorMessage = string.Empty;
			if (objectKey == null || string.IsNullOrEmpty(databaseName))
			{
				ErrorMessage = "Document viewer: no document key or database given.";
				return false;
			}
			MessageBox.Show(owner, "Document type: " + type + " (" + (int)type + ")\nKey: " + objectKey + "\nViewer id: " + viewerId + "\nDatabase: " + databaseName, "Document viewer", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return true;
		}

		public string ErrorMessage { get; private set; }
	}
}
