/*
 * A TabControl that, while SelectionEnabled is false, stops the user from switching tabs, while
 * code can still switch them through CurrentIndex and CurrentTab. User switches are cancelled in
 * the Selecting handler, and window message 4904 is answered without base processing. Programmatic
 * switches get through because a flag is raised around the assignment.
 */
using System;
using System.Windows.Forms;

public sealed class GuardedTabControl : TabControl
{
    /// <summary>
    /// True only while CurrentIndex or CurrentTab is assigning, so OnSelecting lets that change
    /// through.
    /// </summary>
    private bool changingSelection;

    private bool selectionEnabled = true;

    public GuardedTabControl()
    {
        Selecting += OnSelecting;
    }

    public bool SelectionEnabled()
    {
        return selectionEnabled;
    }

    public void SelectionEnabled(bool value)
    {
        selectionEnabled = value;
    }

    public int CurrentIndex()
    {
        return SelectedIndex;
    }

    public void CurrentIndex(int index)
    {
        // Setting SelectedIndex raises Selecting during the assignment, so the flag must be set
        // before it and cleared after.
        changingSelection = true;
        SelectedIndex = index;
        changingSelection = false;
    }

    public TabPage CurrentTab()
    {
        return SelectedTab;
    }

    public void CurrentTab(TabPage value)
    {
        changingSelection = true;
        SelectedTab = value;
        changingSelection = false;
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        // Keyboard command keys clear the flag first, so a tab switch they cause is treated as a
        // user switch.
        changingSelection = false;
        return base.ProcessCmdKey(ref msg, keyData);
    }

    public void OnSelecting(object sender, TabControlCancelEventArgs e)
    {
        if (selectionEnabled)
        {
            return;
        }

        if (DesignMode)
        {
            return;
        }

        if (changingSelection)
        {
            return;
        }

        // Only the Selecting action is cancelled; Deselecting and the other actions pass through.
        if (e.Action == TabControlAction.Selecting)
        {
            e.Cancel = true;
        }
    }

    protected override void WndProc(ref Message msg)
    {
        try
        {
            // While selection is disabled, message 4904 gets result 1 and never reaches the base
            // control.
            if (!SelectionEnabled() && msg.Msg == 4904 && !DesignMode)
            {
                msg.Result = (IntPtr)1;
                return;
            }

            base.WndProc(ref msg);
        }
        catch (Exception ex)
        {
            // Handed to the application's thread exception handling, as for any other control.
            Application.OnThreadException(ex);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Detaches the handler added in the constructor.
            Selecting -= OnSelecting;
        }

        base.Dispose(disposing);
    }
}
