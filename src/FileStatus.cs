enum FileStatus
{
	None,
	Missing,
	Ready,
}
