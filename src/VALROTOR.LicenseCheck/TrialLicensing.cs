/*
 * Issues trial and trusted-storage maintenance calls to the native library: repairing local
 * trusted storage, and adding or resetting ASR data, given as a buffer or a path, on a
 * LicenseSpecification. Every native call that returns zero is turned into an ActivationException
 * whose message is the description of the library's last major error.
 */
using System;
using System.Runtime.InteropServices;

namespace VALROTOR.FlexNet
{
    internal class TrialLicensing : FlexObject
    {
        #region DLLImport methods

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern uint VALROTOR_ACT_flxActCommonLicSpcAddASRFromBuffer(IntPtr handle, string ASRString);

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern uint VALROTOR_ACT_flxActCommonLicSpcAddASRs(IntPtr handle, string ASRPath);

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern uint VALROTOR_ACT_flxActCommonResetTrialASRFromBuffer(IntPtr handle, string ASRPath);

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern uint VALROTOR_ACT_flxActCommonRepairLocalTrustedStorage(IntPtr handle);

        #endregion

        /// <summary>
        /// Borrows the common library's handle with no cleanup delegate, so disposing this object
        /// never releases the library handle.
        /// </summary>
        public TrialLicensing(CommonLibrary appLibrary) : base(appLibrary, null)
        {
            Handle = AppLibrary.Handle;
        }

        /// <summary>
        /// Failure surfaces only as an exception, so the returned value is never false.
        /// </summary>
        public bool RepairLocalTrustedStorage()
        {
            if (VALROTOR_ACT_flxActCommonRepairLocalTrustedStorage(Handle) == 0)
            {
                throw new ActivationException(CommonLibrary.GetDescriptionForEnum(AppLibrary.GetLastError().majorError));
            }

            return true;
        }

        /// <summary>
        /// The ASR calls act on the license specification's handle; only the error lookup goes
        /// through the common library.
        /// </summary>
        public void AddASRFromBuffer(LicenseSpecification licSpec, string ASRString)
        {
            if (VALROTOR_ACT_flxActCommonLicSpcAddASRFromBuffer(licSpec.Handle, ASRString) == 0)
            {
                throw new ActivationException(CommonLibrary.GetDescriptionForEnum(AppLibrary.GetLastError().majorError));
            }
        }

        public void ResetASRFromBuffer(LicenseSpecification licSpec, string ASRString)
        {
            if (VALROTOR_ACT_flxActCommonResetTrialASRFromBuffer(licSpec.Handle, ASRString) == 0)
            {
                throw new ActivationException(CommonLibrary.GetDescriptionForEnum(AppLibrary.GetLastError().majorError));
            }
        }

        public void AddASR(LicenseSpecification licSpec, string ASRPath)
        {
            if (VALROTOR_ACT_flxActCommonLicSpcAddASRs(licSpec.Handle, ASRPath) == 0)
            {
                throw new ActivationException(CommonLibrary.GetDescriptionForEnum(AppLibrary.GetLastError().majorError));
            }
        }
    }

    /// <summary>
    /// The class is public so callers can catch it, while the internal constructor keeps its
    /// creation inside this assembly.
    /// </summary>
    public class ActivationException : Exception
    {
        internal ActivationException(string message)
            : base(message)
        { }
    }
}
