using System;
using System.Diagnostics.Contracts;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

namespace VALROTOR
{
    /// <summary>
    /// Static entry point. Counted checkouts share one process-wide job, and internal license
    /// strings use a separate job.
    /// </summary>
    public sealed class LicenseCheck
    {
        #region Internal members
        internal static bool FlexnetInitialized { get; private set; }
        private static FlexNet.FlexJob s_flexJob;
        private static FlexNet.FlexJob s_internalLicenseFlexJob;
        private static List<string> s_internalLicenseStrings;
        #endregion

        #region Public members
        private static bool? _singleJob;

        // ctor
        static LicenseCheck()
        {
            // Runs NativeLibrary's static constructor before InternalInit makes its first native
            // call.
            RuntimeHelpers.RunClassConstructor(typeof(NativeLibrary).TypeHandle);
            InternalInit();

            // A non-default AppDomain is shut down on domain unload, the default one on process
            // exit. Either way Exit runs Cleanup and then the native exit.
            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                AppDomain.CurrentDomain.DomainUnload += (sender, @event) => Exit();
            }
            else
            {
                AppDomain.CurrentDomain.ProcessExit += (sender, @event) => Exit();
            }
        }

        /// <summary>
        /// Sets whether FlexNet SingleJob parameter is activated or not.
        /// Single job is disabled by default.
        /// </summary>
        [Obsolete]
        public static bool SingleJob
        {
            get
            {
                // An unset value reads as false.
                return _singleJob.HasValue && _singleJob.Value;
            }

            set
            {
                _singleJob = value;
                NativeLibrary.SetSingleJob(value);
            }
        }

        /// <summary>
        /// Gets a human readable string indicating the Flex ID and license.dat file in use
        /// (only used when the Checkout's status is FlexNet_NoError or FlexNet_FlexWarning) (obsolete)
        /// </summary>
        [Obsolete]
        public static string StatusMessage { get; private set; }
        /// <summary>
        /// Gets the license version number as specified in the license.dat file (obsolete)
        /// </summary>
        [Obsolete("Use the LicenseSpecifications instead.")]
        public static string LicenseVersion { get; private set; }
        /// <summary>
        /// Gets the license expiration date as specified in the license.dat file (obsolete)
        /// If the license is a demo one, it contains the demo duration else it contains the expiration date.
        /// </summary>
        [Obsolete("Use the LicenseSpecifications instead.")]
        public static string LicenseExpires { get; private set; }
        /// <summary>
        /// Arbitrary information as specified in the license.dat file (obsolete)
        /// </summary>
        [Obsolete("Use the LicenseSpecifications instead.")]
        public static string InfoString { get; private set; }
        /// <summary>
        /// Gets the last warning that has been raised during the initialization or the check-out of a license
        /// </summary>
        public static FlexNet.FlexWarning? LastWarning { get; private set; }
        /// <summary>
        /// Gets a human readable report about the flexnet initialization
        /// </summary>
        public static string InitializationReport { get; private set; }

        private static string s_licenseFilePath;

        /// <summary>
        /// Gets or sets the path to the license file to use, if needed, the license checkout is reinitialized
        /// </summary>
        public static string LicenseFilePath
        {
            get
            {
                return s_licenseFilePath;
            }

            set
            {
                // Setting the same path again does nothing. A new path drops the shared job only
                // when it holds no licensed feature, so the next FlexJob access creates a fresh
                // job, while held licenses keep the old one.
                if (null != s_licenseFilePath &&
                    s_licenseFilePath.Equals(value))
                    return;

                s_licenseFilePath = value;
                if (null != s_flexJob &&
                    !s_flexJob.HasLicensedFeature())
                {
                    s_flexJob.Dispose();
                    s_flexJob = null;
                }
            }
        }

        private static string s_licenseDebugPath;
        /// <summary>
        /// Gets or sets the path to the file where the license server debug log needs to be written
        /// </summary>
        public static string LicenseDebugPath
        {
            get
            {
                return s_licenseDebugPath;
            }
            set
            {
                s_licenseDebugPath = value;
                NativeLibrary.SetFileDebugPath(s_licenseDebugPath);
            }
        }

        /// <summary>
        /// Gets a unique ID per process for checking the same product/version several time.
        /// This gets initialized on first use.
        /// </summary>
        internal static FlexNet.FlexJob FlexJob
        {
            get
            {
                // The job is created lazily, and only after initialization; before that this
                // returns null.
                if (null == s_flexJob &&
                    FlexnetInitialized)
                    s_flexJob = new FlexNet.FlexJob();

                return s_flexJob;
            }
        }

        [Obsolete("Use IsLicenseAvailable method instead.")]
        public static bool HasLicense(string productName, string version, string licenseId = null, string licenseFile = null)
        {
            try
            {
                // licenseId and licenseFile are ignored here. A warning still returns true, and
                // only a FlexException gives false.
                Checkout(productName, version, 0, null, null);
                return true;
            }
            catch (FlexNet.FlexException)
            {
            }
            return false;
        }

        public static void SetInternalLicenseString(string licenseString)
        {
            // A null or empty string leaves the list empty.
            s_internalLicenseStrings.Clear();
            AppendInternalLicenseString(licenseString);
        }

        public static void AppendInternalLicenseString(string licenseString)
        {
            if (!string.IsNullOrEmpty(licenseString))
            {
                // The internal job is created once, on the first non-empty string.
                if (null == s_internalLicenseFlexJob &&
                    FlexnetInitialized)
                    s_internalLicenseFlexJob = new FlexNet.FlexJob();

                s_internalLicenseStrings.Add(licenseString);
            }
        }
        private static string FormatInternalLicenseString()
        {
            StringBuilder licenseString = new StringBuilder();

            // Example: the strings "A" and "B" produce "START_LICENSE\nA\nB\nEND_LICENSE\n". This
            // text is passed where a license file path normally goes.
            licenseString.Append("START_LICENSE\n");
            foreach (var str in s_internalLicenseStrings)
            {
                licenseString.AppendFormat("{0}\n", str);
            }
            licenseString.Append("END_LICENSE\n");

            return licenseString.ToString();
        }

        /// <summary>
        /// Verify if you can check-out the specified product version.
        /// <c>productVersion</c> can be specified as either major.minor (i.e. 2.0), major.minor.bugfix (i.e. 2.2.3) or major (i.e. 2) for checking
        /// if it's supported. E.g., a check for 3.0 with match 3.0.0, but not 3.1.0 or 4.0.0.
        /// </summary>
        /// <param name="productName">The name of the product (the PACKAGE or INCREMENT token in the license)</param>
        /// <param name="productVersion">The version of the product</param>
        /// <returns>True if the license is available</returns>
        public static bool IsLicenseAvailable(string productName, string productVersion)
        {
            InternalInit();
            try
            {
                // A count of 0 takes the info-only path in CheckoutLicense.
                return CheckoutLicense(productName, productVersion, 0).IsLicensed;
            }
            catch (FlexNet.FlexException)
            {
            }
            return false;
        }

        [Obsolete("Use CheckoutLicense method instead")]
        public static Feature Checkout(string productName, string version, int numLicenses, string licenseId = null, string licenseFile = null)
        {
            InternalInit();

            LastWarning = null;
            // The queries below read state left by IsValid, so they must follow it directly.
            FlexNet.ReturnCodes errorCode = (FlexNet.ReturnCodes)NativeLibrary.IsValid(productName, version, numLicenses,
                licenseId, licenseFile);
            IntPtr errorReport = NativeLibrary.GetErrorReport();
            IntPtr licenseVersion = NativeLibrary.GetLicenseVersion();
            IntPtr expireDate = NativeLibrary.GetLicenseExpirationDate();
            IntPtr infos = NativeLibrary.GetLicenseInfos();

            string strLicenseVersion = Marshal.PtrToStringAnsi(licenseVersion);
            string strExpireDate = Marshal.PtrToStringAnsi(expireDate);
            string strInfos = Marshal.PtrToStringAnsi(infos);

            var feature = new Feature();
            feature.Name = productName;
            feature.Version = version;
            feature.Add(new VersionInfoSpecification(strLicenseVersion, strInfos));
            if (!String.IsNullOrEmpty(strExpireDate))
            {
                feature.AddExpirationDate(strExpireDate);
            }
            feature.Add(new HostidSpecification(NativeLibrary.GetHostidType()));

            StatusMessage = Marshal.PtrToStringAnsi(errorReport);
            LicenseExpires = strExpireDate;
            LicenseVersion = strLicenseVersion;
            InfoString = strInfos;
            
            // The factory either throws or returns the warning that is stored here.
            if (errorCode != FlexNet.ReturnCodes.FlexNet_NoError)
            {
                LastWarning = FlexNet.FlexExceptionFactory.RaiseExceptionOrWarning(errorCode, feature);
            }
            return feature;
        }

        /// <summary>
        /// Attempts to checkout a specific product license.
        /// </summary>
        /// <param name="productName">Name of the product.</param>
        /// <param name="productVersion">The version of the product</param>
        /// <param name="licenseCount">The number of instances of the product that should be granted.</param>
        /// <returns>
        /// The checked-out feature.
        /// </returns>
        /// <exception cref="FlexNet.FlexNoLicenseFileException">Thrown if the LicenseFilePath parameter points to an unexisting file.</exception>
        public static Feature CheckoutLicense(string productName, string productVersion, int licenseCount)
        {
            // An empty path passes. A missing file throws before initialization.
            if (!string.IsNullOrEmpty(LicenseFilePath) &&
                !File.Exists(LicenseFilePath))
                throw new FlexNet.FlexNoLicenseFileException(null);

            InternalInit();

            // Internal strings are tried first. An unlicensed result is dropped without disposal,
            // and the license file is then tried.
            if (s_internalLicenseStrings.Count > 0)
            {
                var feature = new Feature(s_internalLicenseFlexJob, FormatInternalLicenseString(), productName, productVersion, licenseCount);
                if (feature.IsLicensed)
                {
                    if (FlexNet.ReturnCodes.FlexNet_NoError!=feature.CheckoutStatus)
                        LastWarning = FlexNet.FlexExceptionFactory.RaiseExceptionOrWarning(feature);
                    return feature;
                }
            }

            Feature output = null;
            if (licenseCount == 0)
            {
                // A throwaway job serves the info query and is disposed at once. The feature holds
                // it only weakly, so its later disposal skips the checkin.
                using (var InfoOnlyFlexJob = new FlexNet.FlexJob())
                {
                    output = new Feature(InfoOnlyFlexJob, LicenseFilePath, productName, productVersion, licenseCount);
                }
            }
            else
            {
                output = new Feature(FlexJob, LicenseFilePath, productName, productVersion, licenseCount);
            }
            // LastWarning is not reset here, so a clean checkout leaves any earlier warning in
            // place.
            if (FlexNet.ReturnCodes.FlexNet_NoError != output.CheckoutStatus)
                LastWarning = FlexNet.FlexExceptionFactory.RaiseExceptionOrWarning(output);
            return output;
        }

        public static bool TryCheckoutLicense(string productName, string productVersion, int licenseCount, out Feature feature)
        {
            feature = null;
            try
            {
                feature = CheckoutLicense(productName, productVersion, licenseCount);
            }
            catch (FlexNet.FlexException)
            {
                return false;
            }
            // When the result is unlicensed, this returns false but still hands back the feature.
            return feature.IsLicensed;
        }

        [Obsolete("Use Feature.Dispose() method instead.")]
        public static bool Checkin(string productName, string licenseId = null)
        {
            InternalInit();

            LastWarning = null;
            int errorCode = NativeLibrary.Invalidate(productName, licenseId);
            // 0 means checked in, 1 returns false, and any other code goes to the factory, which
            // may throw.
            switch (errorCode)
            {
                case 0:
                    break;
                case 1:
                    return false;
                default:
                    LastWarning = FlexNet.FlexExceptionFactory.RaiseExceptionOrWarning((FlexNet.ReturnCodes)errorCode, null);
                    break;
            }
            return true;
        }

        /// <summary>
        /// This method should be called for each product, app module prior
        /// to <c>HasLicense()</c> usage. It causes a one-time initializaiton per process per thread.
        /// Not thread safe so take care in multi-threaded applications.
        /// </summary>
        [Obsolete("The call to this method is no more required.")]
        public static void Init()
        {
            InternalInit();
        }

        internal static void InternalInit()
        {
            // Runs once until Exit clears the flag.
            if (FlexnetInitialized)
                return;

            // reinitialize static fields because of domain reload in unity
            LastWarning = null;
            s_licenseFilePath = null;
            s_licenseDebugPath = null;
            s_internalLicenseFlexJob = null;
            s_internalLicenseStrings = new List<string>();

            var licenseDebugPath = Environment.GetEnvironmentVariable("LM_LICENSE_DEBUG");
            if (!string.IsNullOrEmpty(licenseDebugPath))
            {
                // Set through the property so the native side gets the path before Init.
                LicenseDebugPath = licenseDebugPath;                
            }

            FlexNet.ReturnCodes errorCode = (FlexNet.ReturnCodes)NativeLibrary.Init();

            InitializationReport = Marshal.PtrToStringAnsi(NativeLibrary.GetErrorReport());
            
            if (errorCode != FlexNet.ReturnCodes.FlexNet_NoError)
                LastWarning = FlexNet.FlexExceptionFactory.RaiseExceptionOrWarning(errorCode, null);
            // If the factory throws, the flag stays false and the next call retries Init.
            FlexnetInitialized = true;
        }

        /// <summary>
        /// Clean the license check-out. It's mandatory if you want InitializationReport to give valid information
        /// on the license loading, but could work only with perpetual or subscription based licenses. Activation based
        /// licenses won't be possible ...
        /// </summary>
        public static void Cleanup()
        {
            if (FlexnetInitialized)
            {
                LastWarning = null;
                s_internalLicenseStrings.Clear();
                if (null != s_internalLicenseFlexJob &&
                    null != s_flexJob &&
                    0 < s_internalLicenseFlexJob.UUID.CompareTo(s_flexJob.UUID))
                {
                    s_internalLicenseFlexJob.Dispose();
                    s_internalLicenseFlexJob = null;
                }
                if (null != s_flexJob)
                {
                    s_flexJob.Dispose();
                    s_flexJob = null;
                }
                if (null != s_internalLicenseFlexJob)
                {
                    s_internalLicenseFlexJob.Dispose();
                    s_internalLicenseFlexJob = null;
                }
                // The shared job is already null here, so this setter only clears the path.
                LicenseFilePath = null;
                LicenseDebugPath = null;
            }
        }

        internal static void Exit()
        {
            Cleanup();
            // Cleanup runs first so the jobs are disposed while the native library is still
            // initialized.
            if (FlexnetInitialized)
            {
                NativeLibrary.Exit();
                FlexnetInitialized = false;
            }
        }
        #endregion
    }
}
