/*
 * Holds constant strings for the license-check core library name and the FlexNet root path.
 */
namespace VALROTOR
{
    internal static class CMakeConstants
    {
        // CMake defined constants
        public const string LicenseCheckLibraryName = "VALROTOR_LicenseCheck_Core";
        public const string ConanFlexNetRoot = "./FlexNet";
    }
}
