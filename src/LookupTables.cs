/*
 * Three static string-to-int dictionaries; none has an initializer, so each starts null.
 */
using System.Collections.Generic;

internal sealed class LookupTables
{
	internal static Dictionary<string, int> CodeLookup;

	internal static Dictionary<string, int> NameLookup;

	internal static Dictionary<string, int> TypeLookup;
}
