/// <summary>
/// Internal class holding two constant strings that record tool versions.
/// </summary>
internal class ProcessedByFody
{
    internal const string FodyVersion = "4.2.1.0";
    internal const string PropertyChanged = "2.6.1.0";
}
