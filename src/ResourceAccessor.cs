/*
 * Lazily creates one ResourceManager over the assembly's embedded resources and holds a culture
 * for callers; the culture stays null until SetCulture is called.
 */
using System.Globalization;
using System.Resources;

internal sealed class ResourceAccessor
{
	private static ResourceManager resourceMan;
	private static CultureInfo resourceCulture;

	internal ResourceAccessor()
	{
	}

	public static ResourceManager GetResourceManager()
	{
		if (resourceMan == null)
		{
			resourceMan = new ResourceManager("NiceDice.Properties.Resources", typeof(ResourceAccessor).Assembly);
		}
		return resourceMan;
	}

	public static CultureInfo GetCulture()
	{
		return resourceCulture;
	}

	public static void SetCulture(CultureInfo culture)
	{
		resourceCulture = culture;
	}
}
