// Stand-in for the programs' hidden string tables (StringTable, StringDecoder, k, ResourceStrings,
// StringLookup). The real tables keep their text encoded; this stand-in decodes nothing and gives
// each entry's number as invariant text, so -529990671 reads as "-529990671".
using System.Diagnostics;
using System.Globalization;

internal static class HiddenString
{
    internal static string Of(int entry)
    {
        return entry.ToString(CultureInfo.InvariantCulture);
    }
}

internal static partial class StringTable
{
    [System.Flags]
    private enum TraceFlags
    {
        None = 0,
        Reflection = 1,
        Caller = 2,
        Anonymous = 4
    }

    internal static string ak(int entry) { return HiddenString.Of(entry); }

    internal static string bu(int entry) { return HiddenString.Of(entry); }

    internal static string am(int entry) { return HiddenString.Of(entry); }

    private static bool am(StackTrace trace, int frameIndex) { return false; }
}

internal static class StringDecoder
{
    internal static string ak(int entry) { return HiddenString.Of(entry); }
}

internal static class k
{
    internal static string cx(int entry) { return HiddenString.Of(entry); }
}

internal sealed partial class ResourceStrings
{
    internal static string ak(int entry) { return HiddenString.Of(entry); }
}

internal static class StringLookup
{
    internal static string du(int entry) { return HiddenString.Of(entry); }
}
