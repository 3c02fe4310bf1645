/*
 * Installs and removes a native activation service through calls into the FNP_Act_Installer
 * library, always passing the same fixed publisher and product strings. Each public method makes
 * the install or uninstall call first and then reads the library's last error code. That code is
 * cast to InstallationCodes, and its description becomes the message of an InstallError. Install
 * lets a failed call pass when the code is in the 2000 range, while UnInstall throws on any failed
 * call.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace VALROTOR.FlexNet
{
    internal class ActivationServiceInstaller
    {
        /// <summary>
        /// Thrown by Install and UnInstall, with the text that GetDescription gives for the native
        /// code as its message.
        /// </summary>
        public class InstallError : Exception
        {
            public InstallError() { }
            public InstallError(string message) : base(message) { }
        }

        /// <summary>
        /// Compared against the byte each native call returns; any other byte, 0 included, counts
        /// as failure.
        /// </summary>
        private const uint Success = 1;
        private const uint Failure = 2;

        [DllImport("FNP_Act_Installer", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "fnpActSvcInstallWin")]
        private static extern byte fnpActSvcInstallWin(
          [MarshalAs(UnmanagedType.LPStr)] string publisher,
          [MarshalAs(UnmanagedType.LPStr)] string product);

        [DllImport("FNP_Act_Installer", CharSet = CharSet.Ansi, EntryPoint = "fnpActSvcUninstallWin")]
        private static extern byte fnpActSvcUninstallWin(
          [MarshalAs(UnmanagedType.LPStr)] string publisher,
          [MarshalAs(UnmanagedType.LPStr)] string product);

        /// <summary>
        /// Called with no arguments after each install or uninstall call; its uint result is cast
        /// to InstallationCodes.
        /// </summary>
        [DllImport("FNP_Act_Installer", CharSet = CharSet.Ansi, EntryPoint = "fnpActSvcGetLastErrorWin")]
        private static extern uint fnpActSvcGetLastErrorWin();

        public static void Install()
        {
            bool success = fnpActSvcInstallWin("asglmd", "asglmd-applications") == Success;
            var code = (InstallationCodes)fnpActSvcGetLastErrorWin();

            // Failure throws only for codes below Upgraded (2001), which means 0 and the 1001 to
            // 1100 range. For example, a failed call that reports 1007 (AccessDenied) throws. A
            // failed call that reports 2002 (NoUpgradeRequired) returns normally.
            if (success == false && code < InstallationCodes.Upgraded)
            {
                throw new InstallError(code.GetDescription());
            }
            switch (code)
            {
                case InstallationCodes.NoExtendedInfo:
                    // just return ERROR_SUCCESS/0
                    break;
                case InstallationCodes.AcceptableVersionInstalled:
                    // just return ERROR_SUCCESS/0
                    break;
            }
        }

        public static void UnInstall()
        {
            // Unlike Install, any result other than Success throws, whatever code the library
            // reports.
            bool success = fnpActSvcUninstallWin("asglmd", "asglmd-applications") == Success;
            InstallationCodes code = (InstallationCodes)fnpActSvcGetLastErrorWin();
            if (success == false)
            {
                throw new InstallError(code.GetDescription());
            }
        }

        /// <summary>
        /// The values fall into two ranges. 0 and 1001 to 1100 sit below 2001, and the results
        /// described as upgrade, install or removal outcomes sit at 2001 and above. Install's
        /// less-than test depends on this split, so a new code that Install should throw on must
        /// stay below 2001.
        /// </summary>
        public enum InstallationCodes
        {
            [Description("There is no additional information about the Activation Service installation.")]
            NoExtendedInfo = 0,
            [Description("The installed driver was older than the new driver so it was upgraded.")]
            Upgraded = 2001,
            [Description("The new driver is the same as or older than the installed driver so no upgrade is required")]
            NoUpgradeRequired = 2002,
            [Description("There was not a driver on the system so the new one was installed.")]
            Installed = 2003,
            [Description("The installed driver has been successfully removed from the system.")]
            Uninstalled = 2004,
            [Description("A driver or service is in use and cannot be updated until a reboot, but an acceptable version is installed.")]
            AcceptableVersionInstalled = 2006,
            [Description("No more licenses exists, so the directory structure has been removed.")]
            LicenseUninstalled = 2007,
            [Description("The system requires a reboot to complete the operation.")]
            RebootRequired = 1001,
            [Description("The driver is in use install/uninstall will fail, try shutting down all other apps then try again. Otherwise reboot if it failed this way a second time.")]
            DriverInUse = 1002,
            [Description("Failed to copy new driver to system, may not be at source, or cannot copy to destination folder.")]
            CannotCopyDriver = 1003,
            [Description("Unable to delete the driver from disk, might have a share violation or have no access rights.")]
            CannotDeleteDriver = 1004,
            [Description("Failed to start a service/driver that is required.")]
            CannotStart = 1005,
            [Description("Could not stop the current service, either for an upgrade or uninstall. It may be in use, try shutting down all other apps and then try again.  Otherwise reboot if it failed this way a second time.")]
            CannotStop = 1006,
            [Description("Access has been denied to a resource, either a service or a file, or the registry. Administrator privilege is required to resolve this problem.")]
            AccessDenied = 1007,
            [Description("The path for the source or destination is invalid (ex: too long or not set)")]
            InvalidPath = 1008,
            [Description("The service is disabled and we are unable to restart it. Could be in use. A reboot may resolve this.")]
            ServiceDisabled = 1009,
            [Description("The system is in a unrecoverable state left over from a previous uninstall, install, or upgrade.  To successfully run the command you must first reboot, then run it again.")]
            UnrecoverableState = 1010,
            [Description("The current OS is not supported.")]
            UnsupportedOS = 1100,
        }
    }
}
