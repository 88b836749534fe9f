/// <summary>
/// How a value of the settings store is kept; Text is a string that may span several lines.
/// </summary>
enum SettingKind
{
    Boolean,
    Integer,
    String,
    Text
}
