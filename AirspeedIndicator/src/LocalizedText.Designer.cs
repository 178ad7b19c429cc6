using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[DebuggerNonUserCode]
internal sealed class LocalizedText
{
    private static ResourceManager resourceManager;
    private static System.Globalization.CultureInfo resourceCulture;
    internal LocalizedText()
    {
    }
    internal static ResourceManager GetResourceManager()
    {
        if (resourceManager == null)
        {
            resourceManager = new ResourceManager(StringTable.am(-1865442757), typeof(LocalizedText).Assembly);
        }
        return resourceManager;
    }
    internal static System.Globalization.CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }
    internal static void SetResourceCulture(System.Globalization.CultureInfo culture)
    {
        resourceCulture = culture;
    }
}
