/*
 * A DateTimePicker that can show "no date". Passing MinimumDateTime to CurrentDate switches it to
 * a custom empty display and saves the previous format. CurrentDate then reports MinimumDateTime.
 * Closing the drop-down, pressing any key but Delete, or setting a real date restores the saved
 * format.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

internal sealed class NullableDatePicker : DateTimePicker
{
    private string savedCustomFormat;

    /// <summary>
    /// While true, CurrentDate returns MinimumDateTime whatever Value holds.
    /// </summary>
    private bool isEmpty;

    private DateTimePickerFormat savedFormat = DateTimePickerFormat.Long;

    private IContainer components;

    public NullableDatePicker()
    {
    }

    public override string ToString()
    {
        return CurrentDate().ToString();
    }

    public DateTime CurrentDate()
    {
        if (!isEmpty)
        {
            return Value;
        }

        return DateTimePicker.MinimumDateTime;
    }

    public void CurrentDate(DateTime value)
    {
        // Value is reset to today first, so in the empty state Value holds today's date while
        // CurrentDate still returns MinimumDateTime.
        Value = DateTime.Now.Date;
        if (value == DateTimePicker.MinimumDateTime)
        {
            // The formats are saved only on entering the empty state; a second empty call would
            // otherwise save the custom empty format over the real one.
            if (!isEmpty)
            {
                savedFormat = Format;
                savedCustomFormat = CustomFormat;
                isEmpty = true;
            }

            Format = DateTimePickerFormat.Custom;
            CustomFormat = StringTable.Get(-389129751);
            return;
        }

        if (isEmpty)
        {
            Format = savedFormat;
            CustomFormat = savedCustomFormat;
            isEmpty = false;
        }

        Value = value;
    }

    protected override void OnCloseUp(EventArgs eventargs)
    {
        // Leaves the empty state only when the drop-down closes with no mouse button held.
        if (Control.MouseButtons == MouseButtons.None && isEmpty)
        {
            Format = savedFormat;
            CustomFormat = savedCustomFormat;
            isEmpty = false;
        }

        base.OnCloseUp(eventargs);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
        // Delete empties the picker after the base handling has run; other keys leave the empty
        // state.
        if (e.KeyCode == Keys.Delete)
        {
            CurrentDate(DateTimePicker.MinimumDateTime);
            return;
        }

        if (isEmpty)
        {
            Format = savedFormat;
            CustomFormat = savedCustomFormat;
            isEmpty = false;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
}
