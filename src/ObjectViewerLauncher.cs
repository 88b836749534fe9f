/*
 * Opens one record in the external lcs3view viewer. The constructor stores the session, record
 * kind, object key, viewer id and owner window. Launch maps the kind to an S3ObjectType and checks
 * the validator status for that kind. If the status is None, it logs the kind's message. Otherwise
 * it builds a startup viewer from the run data's data path and agenda key and shows the object.
 * The whole check and launch runs between BeginAccess and EndAccess on the session's run data.
 */
using System.Windows.Forms;
using lcs3view;

internal sealed class ObjectViewerLauncher
{
    private ImportController session;

    private RecordKind targetKind;

    private int viewerId;

    private object objectKey;

    private IWin32Window owner;

    public ObjectViewerLauncher(ImportController session, RecordKind kind, object objectId, int viewerId, IWin32Window parentWindow)
    {
        Session(session);
        TargetKind(kind);
        ViewerId(viewerId);
        ObjectKey(objectId);
        Owner(parentWindow);
    }

    public ImportController Session()
    {
        return session;
    }

    public void Session(ImportController value)
    {
        session = value;
    }

    public RecordKind TargetKind()
    {
        return targetKind;
    }

    public void TargetKind(RecordKind kind)
    {
        targetKind = kind;
    }

    public int ViewerId()
    {
        return viewerId;
    }

    public void ViewerId(int value)
    {
        viewerId = value;
    }

    public object ObjectKey()
    {
        return objectKey;
    }

    public void ObjectKey(object objectId)
    {
        objectKey = objectId;
    }

    public IWin32Window Owner()
    {
        return owner;
    }

    public void Owner(IWin32Window parentWindow)
    {
        owner = parentWindow;
    }

    public void Launch()
    {
        Session().GetRunData().BeginAccess();
        // These defaults apply to kinds the switch does not list: such records open as type 4 with
        // no status check.
        S3ObjectType objectType = (S3ObjectType)4;
        bool blocked = false;
        string message = string.Empty;
        switch (TargetKind())
        {
            case RecordKind.IssuedInvoice:
                objectType = (S3ObjectType)4;
                // Each kind is gated by its own validator status; FileStatus.None blocks the
                // launch.
                blocked = Session().GetValidator().StandardStatus() == FileStatus.None;
                message = StringTable.Get(-389103521);
                break;
            case RecordKind.ReceivedInvoice:
                objectType = (S3ObjectType)5;
                blocked = Session().GetValidator().ExtendedStatus() == FileStatus.None;
                message = StringTable.Get(-389103497);
                // Missing extended data blocks a received invoice even when its status passes, and
                // replaces the message.
                if (!Session().GetValidator().HasExtendedData())
                {
                    blocked = true;
                    message = StringTable.Get(-389102692);
                }

                break;
            case RecordKind.Receivable:
                objectType = (S3ObjectType)8;
                blocked = Session().GetValidator().DetailStatus() == FileStatus.None;
                message = StringTable.Get(-389102609);
                break;
            case RecordKind.Liability:
                objectType = (S3ObjectType)7;
                blocked = Session().GetValidator().SummaryStatus() == FileStatus.None;
                message = StringTable.Get(-389102843);
                break;
        }

        if (blocked)
        {
            Session().FormatAndLog(message, true);
        }
        else
        {
            // The viewer is built only when the launch is not blocked.
            startup viewer = new startup(Session().GetRunData().GetDataPath(), ObjectKey(), Session().GetRunData().GetAgendaKey(), ViewerId(), Owner());
            viewer.InterlockingSignal = StringTable.Get(-389102818);
            // If ShowObject returns false, the viewer's own ErrorMessage is shown.
            if (!viewer.ShowObject(objectType))
            {
                Session().ShowErrorMessage(viewer.ErrorMessage, false);
            }
        }

        // Runs on both the blocked and the launched path, pairing the BeginAccess at the top.
        Session().GetRunData().EndAccess();
    }
}
