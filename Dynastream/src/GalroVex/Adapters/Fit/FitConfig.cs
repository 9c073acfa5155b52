/*
 * Global switch: when true, messages and fields cache their raw source bytes.
 */
namespace GalroVex.Adapters.Fit;

public static class FitConfig
{
	public static bool CacheSourceData { get; set; } = true;
}
