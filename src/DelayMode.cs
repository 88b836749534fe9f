enum DelayMode
{
	Unpaid,
	Overdue,
	Immediate,
	Delayed,
	Manual,
	ByDebtor,
	Deferred,
	NeuvedenoNeboDulezite,
	cel_overdue,
	cel_deposits,
}
