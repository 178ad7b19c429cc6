using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[DebuggerNonUserCode]
internal sealed class ResourceText
{
 private static System.Resources.ResourceManager resourceManager;

 private static CultureInfo resourceCulture;

 internal ResourceText()
 {
 }

 internal static System.Resources.ResourceManager ResourceManager()
 {
  if (resourceManager == null)
  {
   resourceManager = new System.Resources.ResourceManager("E@OilTemp.Properties.Resources", typeof(ResourceText).Assembly);
  }
  return resourceManager;
 }

 internal static CultureInfo GetCulture()
 {
  return resourceCulture;
 }

 internal static void SetCulture(CultureInfo culture)
 {
  resourceCulture = culture;
 }
}
