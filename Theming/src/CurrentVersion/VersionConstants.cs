/*
 * Holds version numbers and product and company names as string constants. Each is a separate
 * literal: CurrVersion and CurrVersionNoBuild repeat the major, minor, maintenance and build
 * parts, and the longer product-name strings repeat ProductName. Changing one part therefore means
 * editing every string that repeats it.
 */
namespace CurrentVersion
{
    internal static class VersionConstants
    {
        public const string CurrYear = "2018";
        public const string UICurrentMajor = "2018";
        public const string CurrMajor = "18";
        public const string CurrMinor = "0";
        public const string CurrMaint = "2";
        public const string CurrBuildNum = "3634";
        public const string CurrVersion = "18.0.2.3634";
        public const string CurrVersionNoBuild = "18.0.2";
        public const string CurrVersionNumber = "18.0";
        public const string ProductName = "Camtasia";
        public const string FullProductName = "ObsaDex Camtasia";
        public const string CompanyName = "ObsaDex Corporation";
        public const string ProductNameWithUIMajorVersion = "Camtasia 2018";
        public const string FullProductNameWithUIMajorVersion = "ObsaDex Camtasia 2018";
    }
}
