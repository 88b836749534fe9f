using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

[DebuggerNonUserCode]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
internal sealed class LocalizedText
{
    private static ResourceManager resourceMan;

    private static CultureInfo resourceCulture;

    internal static ResourceManager ResourceManager()
    {
        if (object.ReferenceEquals(resourceMan, null))
        {
            string baseName = StringTable.Get(-389108326);
            ResourceManager resourceManager = new ResourceManager(baseName, typeof(LocalizedText).Assembly);
            resourceMan = resourceManager;
        }

        return resourceMan;
    }

    internal static CultureInfo Culture()
    {
        return resourceCulture;
    }

    internal static void Culture(CultureInfo value)
    {
        resourceCulture = value;
    }

    internal static string GetString1()
    {
        return ResourceManager().GetString(StringTable.Get(-389108307), resourceCulture);
    }

    internal static string GetString2()
    {
        return ResourceManager().GetString(StringTable.Get(-389108301), resourceCulture);
    }

    internal static string GetString3()
    {
        return ResourceManager().GetString(StringTable.Get(-389108277), resourceCulture);
    }

    internal static string GetString4()
    {
        return ResourceManager().GetString(StringTable.Get(-389108243), resourceCulture);
    }
}
