enum SendMode
{
	Neplategni,
	Neplategni2000,
	Plategni,
	Odjavuwachki,
	Nacteni,
	Odstraneni,
	Zaloha,
	Obnova,
}
