enum DownloadMode
{
	None,
	Single,
	Multiple,
}
