namespace VALROTOR
{
    internal static class CMakeConstants
    {
        // CMake defined constants
        public const string LicenseCheckLibraryName = "VALROTOR_LicenseCheck_Core";
        public const string ConanFlexNetRoot = "E:/conan/FlexNet/11.16.6.0-r7/buildsystem/stable/package/64b3811af3edc6aaf39cbe8954fba5f33effcf56";
    }
}
