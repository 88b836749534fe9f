/// <summary>
/// A right of the logged-in user (DataValidator): not granted, not set up at all, or granted.
/// </summary>
enum FileStatus
{
	None,
	Missing,
	Ready,
}
