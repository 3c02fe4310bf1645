/*
 * Wraps a native license specification object. The constructor creates it from the common
 * library's handle, one of the Populate methods fills it from local or server trusted storage, and
 * GetNumberProducts and GetProduct then read the product entries it holds. Each native call here
 * that returns zero is treated as a failure and raised as its own exception type, carrying the
 * common library's last error description. The native object is freed through the delete function
 * handed to FlexObject, which runs on Dispose or finalization once Handle is non-zero.
 */
using System;
using System.Runtime.InteropServices;

namespace VALROTOR.FlexNet
{
    internal class LicenseSpecification : FlexObject
    {
        #region DLLImport Methods

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern uint VALROTOR_ACT_flxActCommonLicSpcCreate(IntPtr handle, out IntPtr licenseSpecHandle);

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern void VALROTOR_ACT_flxActCommonLicSpcDelete(IntPtr licenseSpecHandle);

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern uint VALROTOR_ACT_flxActCommonLicSpcPopulateFromTS(IntPtr licenseSpecHandle);

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern uint VALROTOR_ACT_flxActCommonLicSpcPopulateAllFromTS(IntPtr licenseSpecHandle);

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern uint VALROTOR_ACT_flxActCommonLicSpcPopulateFromServerTS(IntPtr licenseSpecHandle, string EntitlementID, string ProductID, string LicenseServer);

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern uint VALROTOR_ACT_flxActCommonLicSpcPopulateAllFromServerTS(IntPtr licenseSpecHandle, string EntitlementID, string ProductID, string LicenseServer);

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern uint VALROTOR_ACT_flxActCommonLicSpcGetNumberProducts(IntPtr licenseSpecHandle);

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern IntPtr VALROTOR_ACT_flxActCommonLicSpcGet(IntPtr licenseSpecHandle, int index);

        #endregion

        /// <summary>
        /// The delete function is registered with FlexObject before creation, but Handle stays
        /// IntPtr.Zero until the native create succeeds. If creation fails and the exception below
        /// is thrown, Dispose or the finalizer finds a zero handle and calls no delete.
        /// </summary>
        public LicenseSpecification(CommonLibrary appLibrary) : base(appLibrary, VALROTOR_ACT_flxActCommonLicSpcDelete)
        {
            IntPtr licSpecHandle;
            // A zero return means no native object was made, so the out handle is discarded rather
            // than stored.
            if (VALROTOR_ACT_flxActCommonLicSpcCreate(appLibrary.Handle, out licSpecHandle) == 0)
            {
                throw new CreateLicenseSpecException(appLibrary.GetLastErrorDescription());
            }

            Handle = licSpecHandle;
        }

        /// <summary>
        /// Fills the specification from local trusted storage; any non-zero native return counts as
        /// success.
        /// </summary>
        public void PopulateFromTrustedStorage()
        {
            if (VALROTOR_ACT_flxActCommonLicSpcPopulateFromTS(Handle) == 0)
            {
                throw new LicenseSpecPopulateFromTSException(AppLibrary.GetLastErrorDescription());
            }
        }

        /// <summary>
        /// Same shape as PopulateFromTrustedStorage but through a separate native entry point, with
        /// its own exception type on failure.
        /// </summary>
        public void PopulateAllFromTrustedStorage()
        {
            if (VALROTOR_ACT_flxActCommonLicSpcPopulateAllFromTS(Handle) == 0)
            {
                throw new LicenseSpecPopulateAllFromTSException(AppLibrary.GetLastErrorDescription());
            }
        }

        /// <summary>
        /// Fills the specification from a license server's trusted storage; the three strings are
        /// marshalled as ANSI and passed on unchanged, and a zero return throws.
        /// </summary>
        public void PopulateFromServerTrustedStorage(string EntitlementID, string ProductID, string LicenseServer)
        {
            if (VALROTOR_ACT_flxActCommonLicSpcPopulateFromServerTS(Handle, EntitlementID, ProductID, LicenseServer) == 0)
            {
                throw new LicSpcPopulateFromServerTSException(AppLibrary.GetLastErrorDescription());
            }
        }

        public void PopulateAllFromServerTrustedStorage(string EntitlementID, string ProductID, string LicenseServer)
        {
            if (VALROTOR_ACT_flxActCommonLicSpcPopulateAllFromServerTS(Handle, EntitlementID, ProductID, LicenseServer) == 0)
            {
                throw new LicSpcPopulateAllFromServerTSException(AppLibrary.GetLastErrorDescription());
            }
        }

        /// <summary>
        /// Returns the native count as it comes back; no failure value is checked here.
        /// </summary>
        public uint GetNumberProducts()
        {
            return VALROTOR_ACT_flxActCommonLicSpcGetNumberProducts(Handle);
        }

        /// <summary>
        /// Wraps the native product pointer for the given index, and a null pointer throws
        /// LicenseSpecGetException. The returned wrapper is built without a delete function, so
        /// disposing it never frees the pointer it holds.
        /// </summary>
        public ProductLicenseSpecification GetProduct(int index)
        {
            IntPtr productLicenseSpecification = VALROTOR_ACT_flxActCommonLicSpcGet(Handle, index);
            if (productLicenseSpecification == IntPtr.Zero)
            {
                throw new LicenseSpecGetException(AppLibrary.GetLastErrorDescription());
            }

            return new ProductLicenseSpecification(AppLibrary, productLicenseSpecification);
        }
    }

    #region Exceptions

    /// <summary>
    /// Each native operation above has its own exception type, so a caller can tell which step
    /// failed; each carries only the message text passed in.
    /// </summary>
    internal class CreateLicenseSpecException : Exception
    {
        public CreateLicenseSpecException()
        { }

        public CreateLicenseSpecException(string message)
            : base(message)
        { }
    }

    internal class LicenseSpecPopulateFromTSException : Exception
    {
        public LicenseSpecPopulateFromTSException()
        { }

        public LicenseSpecPopulateFromTSException(string message)
            : base(message)
        { }
    }

    internal class LicenseSpecPopulateAllFromTSException : Exception
    {
        public LicenseSpecPopulateAllFromTSException()
        { }

        public LicenseSpecPopulateAllFromTSException(string message)
            : base(message)
        { }
    }

    internal class LicSpcPopulateFromServerTSException : Exception
    {
        public LicSpcPopulateFromServerTSException()
        { }

        public LicSpcPopulateFromServerTSException(string message)
            : base(message)
        { }
    }

    internal class LicSpcPopulateAllFromServerTSException : Exception
    {
        public LicSpcPopulateAllFromServerTSException()
        { }

        public LicSpcPopulateAllFromServerTSException(string message)
            : base(message)
        { }
    }

    internal class LicenseSpecGetException : Exception
    {
        public LicenseSpecGetException()
        { }

        public LicenseSpecGetException(string message)
            : base(message)
        { }
    }

    #endregion
}
