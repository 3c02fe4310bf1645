/*
 * Binds the native license library under a single name and exposes its entry points as internal
 * static methods that forward their arguments unchanged. The static constructor prepends the
 * current directory to LD_LIBRARY_PATH once, before any non-const member is used, and
 * CommonLibrary forces it to run early. No wrapper checks results: integer codes, bools and native
 * pointers go back to the caller, who converts pointers with Marshal and decides what each code
 * means. The checkout, check-in, status, create and free calls all take a job_uuid string.
 */
using System;
using System.Runtime.InteropServices;

namespace VALROTOR
{
    internal class NativeLibrary
    {
        /// <summary>
        /// Every DllImport here and in CommonLibrary uses this constant, so they all bind to the
        /// same native library file.
        /// </summary>
        public const string Name = CMakeConstants.LicenseCheckLibraryName;

        static NativeLibrary()
        {
            // Example: with LD_LIBRARY_PATH set to /opt/lib, the value becomes ./:/opt/lib; when
            // it is unset or empty, it becomes ./ alone. The change applies only to this process's
            // environment.
            string library_var = Environment.GetEnvironmentVariable("LD_LIBRARY_PATH");
            if (!string.IsNullOrEmpty(library_var))
            {
                library_var = String.Format("./:{0}", library_var);
            }
            else
            {
                library_var = "./";
            }
            Environment.SetEnvironmentVariable("LD_LIBRARY_PATH", library_var);
        }

        /// <summary>
        /// All imports use StdCall and ANSI strings. Each string argument is passed as a
        /// null-terminated ANSI copy that lasts only for the call, and a null string arrives as a
        /// null pointer.
        /// </summary>
        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_init")]
        private static extern int VALROTOR_init();

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_exit")]
        private static extern int VALROTOR_exit();

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_cleanupFlexlm")]
        private static extern int VALROTOR_cleanupFlexlm();

        /// <summary>
        /// A C# bool parameter or return is marshalled as a 4-byte BOOL by default, and any nonzero
        /// native value reads as true.
        /// </summary>
        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_setSingleJob")]
        private static extern void VALROTOR_setSingleJob(bool singleJobUsage);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_isValid")]
        private static extern int VALROTOR_isValid(
                                [MarshalAs(UnmanagedType.LPStr)] string productName,
                                [MarshalAs(UnmanagedType.LPStr)] string version,
                                int numLic,
                                [MarshalAs(UnmanagedType.LPStr)] string licenseId,
                                [MarshalAs(UnmanagedType.LPStr)] string serverPath);

        /// <summary>
        /// Pointer results come back as IntPtr with no conversion or release in this class.
        /// </summary>
        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_getLicenseVersion")]
        private static extern IntPtr VALROTOR_getLicenseVersion();

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_getLicenseExpirationDate")]
        private static extern IntPtr VALROTOR_getLicenseExpirationDate();

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_getLicenseInfos")]
        private static extern IntPtr VALROTOR_getLicenseInfos();

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_getErrorReport")]
        private static extern IntPtr VALROTOR_getErrorReport();

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_getLicenseSource")]
        private static extern int VALROTOR_getLicenseSource();

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_getHostidType")]
        private static extern short VALROTOR_getHostidType();

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_invalidate")]
        private static extern int VALROTOR_invalidate(
                                [MarshalAs(UnmanagedType.LPStr)] string productName,
                                [MarshalAs(UnmanagedType.LPStr)] string licenseId);

        /// <summary>
        /// Nothing in this class calls it on its own, so callers decide when a returned pointer is
        /// handed back here.
        /// </summary>
        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_freeInfoString")]
        private static extern void VALROTOR_freeInfoString(IntPtr infoStringMemory);
    
	/// <summary>
	/// job_uuid is the first argument of this and the check-in, status, create and free calls, so
	/// one string links calls about the same job.
	/// </summary>
	[DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_checkoutFeature")]
        private static extern int VALROTOR_checkoutFeature(
                                [MarshalAs(UnmanagedType.LPStr)] string job_uuid,
                                [MarshalAs(UnmanagedType.LPStr)] string productName,
                                [MarshalAs(UnmanagedType.LPStr)] string productVersion,
                                int  num_lic,
                                [MarshalAs(UnmanagedType.LPStr)] string licenseId,
                                [MarshalAs(UnmanagedType.LPStr)] string serverPath);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_checkinFeature")]
        private static extern int VALROTOR_checkinFeature(
                                [MarshalAs(UnmanagedType.LPStr)] string job_uuid,
                                [MarshalAs(UnmanagedType.LPStr)] string productName,
                                [MarshalAs(UnmanagedType.LPStr)] string licenseId,
                                int checkoutStatus);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_featureStatus")]
        private static extern int VALROTOR_featureStatus(
                                [MarshalAs(UnmanagedType.LPStr)] string job_uuid,
                                [MarshalAs(UnmanagedType.LPStr)] string productName,
                                [MarshalAs(UnmanagedType.LPStr)] string licenseId);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_createJob")]
        private static extern bool VALROTOR_createJob(
                                [MarshalAs(UnmanagedType.LPStr)] string job_uuid,
                                bool trustedStorageOnly);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_freeJob")]
        private static extern void VALROTOR_freeJob([MarshalAs(UnmanagedType.LPStr)] string job_uuid);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_generateUid")]
        private static extern IntPtr VALROTOR_generateUid(bool isJobId);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_setFileDebugPath")]
        private static extern void VALROTOR_setFileDebugPath([MarshalAs(UnmanagedType.LPStr)] string fileDebugPath);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_featureInfo_num_lic")]
        private static extern int VALROTOR_featureInfo_num_lic();

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_featureInfo_tot_lic_in_use")]
        private static extern int VALROTOR_featureInfo_tot_lic_in_use();

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_getDescriptionForErrorCode")]
        private static extern IntPtr VALROTOR_getDescriptionForErrorCode(int errorCode);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_checkinAll")]
        private static extern int VALROTOR_checkinAll();

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_closeDebugFile")]
        private static extern int VALROTOR_closeDebugFile();


        internal static int Init()
        {
            return VALROTOR_init();
        }
        internal static int Exit()
        {
            return VALROTOR_exit();
        }
        internal static int CleanupFlexlm()
        {
            return VALROTOR_cleanupFlexlm();
        }
        internal static void SetSingleJob(bool singleJobUsage)
        {
            VALROTOR_setSingleJob(singleJobUsage);
        }
        /// <summary>
        /// numLic passes straight through as a C int. The int result is a code left for the caller
        /// to interpret, and nothing here maps it to an exception.
        /// </summary>
        internal static int IsValid(string productName, string version, int numLic, string licenseId, string serverPath)
        {
            return VALROTOR_isValid(productName, version, numLic, licenseId, serverPath);
        }
        /// <summary>
        /// The pointer comes back as is; turning it into text, and any release through
        /// FreeInfoString, is left to the caller.
        /// </summary>
        internal static IntPtr GetLicenseVersion()
        {
            return VALROTOR_getLicenseVersion();
        }
        internal static IntPtr GetLicenseExpirationDate()
        {
            return VALROTOR_getLicenseExpirationDate();
        }
        internal static IntPtr GetLicenseInfos()
        {
            return VALROTOR_getLicenseInfos();
        }
        internal static IntPtr GetErrorReport()
        {
            return VALROTOR_getErrorReport();
        }
        /// <summary>
        /// The source and the host id type come back as plain numbers, with no enum mapping in this
        /// class.
        /// </summary>
        internal static int GetLicenseSource()
        {
            return VALROTOR_getLicenseSource();
        }
        internal static short GetHostidType()
        {
            return VALROTOR_getHostidType();
        }
        /// <summary>
        /// Takes the product name and license id strings that IsValid also takes, but no version,
        /// count or server path; the result is returned unchanged.
        /// </summary>
        internal static int Invalidate(string productName, string licenseId)
        {
            return VALROTOR_invalidate(productName, licenseId);
        }
        internal static void FreeInfoString(IntPtr infoStringMemory)
        {
            VALROTOR_freeInfoString(infoStringMemory);
        }
        /// <summary>
        /// num_lic is passed without any range check, so zero or negative values reach the native
        /// side as given.
        /// </summary>
        internal static int CheckoutFeature(string job_uuid, string productName, string productVersion, int num_lic, string licenseId, string serverPath)
        {
            return VALROTOR_checkoutFeature(job_uuid, productName, productVersion, num_lic, licenseId, serverPath);
        }
        internal static int CheckinFeature(string job_uuid, string productName, string licenseId, int checkoutStatus)
        {
            return VALROTOR_checkinFeature(job_uuid, productName, licenseId, checkoutStatus);
        }
        internal static int FeatureStatus(string job_uuid, string productName, string licenseId)
        {
            return VALROTOR_featureStatus(job_uuid, productName, licenseId);
        }
        internal static bool CreateJob(string job_uuid, bool trustedStorageOnly)
        {
            return VALROTOR_createJob(job_uuid, trustedStorageOnly);
        }
        internal static void FreeJob(string job_uuid)
        {
            VALROTOR_freeJob(job_uuid);
        }
        /// <summary>
        /// The result is a native pointer returned without conversion.
        /// </summary>
        internal static IntPtr GenerateUid(bool isJobId)
        {
            return VALROTOR_generateUid(isJobId);
        }
        internal static void SetFileDebugPath(string fileDebugPath)
        {
            VALROTOR_setFileDebugPath(fileDebugPath);
        }
        /// <summary>
        /// Neither counter takes an argument or a job id, and each returns the native int
        /// unchanged.
        /// </summary>
        internal static int FeatureInfo_num_lic()
        {
            return VALROTOR_featureInfo_num_lic();
        }
        internal static int FeatureInfo_tot_lic_in_use()
        {
            return VALROTOR_featureInfo_tot_lic_in_use();
        }
        /// <summary>
        /// errorCode is forwarded as is, and the description comes back as a pointer for the caller
        /// to convert.
        /// </summary>
        internal static IntPtr GetDescriptionForErrorCode(int errorCode)
        {
            return VALROTOR_getDescriptionForErrorCode(errorCode);
        }
        /// <summary>
        /// Unlike CheckinFeature, it takes no job, product or license id; its int result is
        /// returned unchanged.
        /// </summary>
        internal static int CheckinAll()
        {
            return VALROTOR_checkinAll();
        }
        /// <summary>
        /// Its int result is returned unchanged, and no managed state in this class changes.
        /// </summary>
        internal static int CloseDebugFile()
        {
            return VALROTOR_closeDebugFile();
        }
    }
}
