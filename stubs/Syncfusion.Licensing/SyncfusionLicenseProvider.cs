// Stand-in for `Syncfusion.Licensing.SyncfusionLicenseProvider` and `Platform`: the licence check. No licence is
// held here, so it always refuses.
namespace Syncfusion.Licensing
{
    public enum Platform
    {
        WPF
    }

    public static class SyncfusionLicenseProvider
    {
        /// <summary>Always false: the licence is refused.</summary>
        public static bool ValidateLicense(Platform platform)
        {
            return false;
        }
    }
}
