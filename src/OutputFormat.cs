enum OutputFormat
{
	Direktor,
	GlavenCexnoker,
	OsnovenCexnoker,
}
