/// <summary>
/// The kind of run chosen on the main window. Unpaid keeps the unpaid documents (the current debts,
/// also the unattended runs and the reminders), Overdue keeps the documents paid or unpaid after the
/// due date, ByDebtor lists the partners for the payment analysis. Unpaid keeps its criteria under
/// its own store key; Overdue and ByDebtor share the other one.
/// </summary>
enum DelayMode
{
	Unpaid,
	Overdue,
	ByDebtor,
}
