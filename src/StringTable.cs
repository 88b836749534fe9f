/// <summary>
/// The program's hidden strings. Each id stands for a text that is not part of this code; the
/// table gives every id an opaque name made from the id alone, the same on every call, so that
/// a name written under an id is found again under the same id.
/// </summary>
internal static class StringTable
{
	public static string Get(int id)
	{
		return "S" + (-(long)id).ToString(System.Globalization.CultureInfo.InvariantCulture);
	}

	public static string bih(int id)
	{
		return Get(id);
	}
}
