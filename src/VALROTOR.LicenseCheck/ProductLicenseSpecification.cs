/*
 * Reads the fields of one product entry of a native license specification through ANSI string and
 * integer getters, and turns them into .NET values: strings, TrustFlags, FulfillmentTypes, a
 * nullable expiration date and boolean states. The handle comes from outside and is passed to
 * FlexObject with no delete function, so disposing this wrapper leaves the native entry untouched.
 * ToString calls the getters to build a multi-line text report, reading every value from the
 * native side again each time it runs.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Globalization;

namespace VALROTOR.FlexNet
{
    internal class ProductLicenseSpecification : FlexObject
    {
        #region DLLImport Methods

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern IntPtr VALROTOR_ACT_flxActCommonProdLicSpcFeatureLineGet(IntPtr prodLicenseSpecHandle);

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern IntPtr VALROTOR_ACT_flxActCommonProdLicSpcFulfillmentIdGet(IntPtr prodLicenseSpecHandle);

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern uint VALROTOR_ACT_flxActCommonProdLicSpcTrustFlagsGet(IntPtr prodLicenseSpecHandle);

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern uint VALROTOR_ACT_flxActCommonProdLicSpcFulfillmentTypeGet(IntPtr prodLicenseSpecHandle);

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern IntPtr VALROTOR_ACT_flxActCommonProdLicSpcProductIdGet(IntPtr prodLicenseSpecHandle);

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern IntPtr VALROTOR_ACT_flxActCommonProdLicSpcEntitlementIdGet(IntPtr prodLicenseSpecHandle);

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern IntPtr VALROTOR_ACT_flxActCommonProdLicSpcSuiteIdGet(IntPtr prodLicenseSpecHandle);

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern IntPtr VALROTOR_ACT_flxActCommonProdLicSpcExpDateGet(IntPtr prodLicenseSpecHandle);

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern uint VALROTOR_ACT_flxActCommonProdLicSpcIsDisabled(IntPtr prodLicenseSpecHandle);

        [DllImport("VALROTOR_LicenseCheck_Core", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern uint VALROTOR_ACT_flxActCommonProdLicSpcPopulateFRFromServerTS(IntPtr prodLicenseSpecHandle, string LicenseServer);

        #endregion

        /// <summary>
        /// Stores the given pointer as is, with no check that it is non-zero.
        /// </summary>
        public ProductLicenseSpecification(CommonLibrary appLibrary, IntPtr handle) : base(appLibrary, null)
        {
            Handle = handle;
        }
        
        /// <summary>
        /// Marshal.PtrToStringAnsi returns null for a null pointer, so this and the other plain
        /// string getters may return null as well as an empty string.
        /// </summary>
        public string GetFulfillmentId()
        {
            return Marshal.PtrToStringAnsi(VALROTOR_ACT_flxActCommonProdLicSpcFulfillmentIdGet(Handle));
        }

        public string GetFeatureLines()
        {
            return Marshal.PtrToStringAnsi(VALROTOR_ACT_flxActCommonProdLicSpcFeatureLineGet(Handle));
        }

        public TrustFlags GetTrustFlags()
        {
            return (TrustFlags)VALROTOR_ACT_flxActCommonProdLicSpcTrustFlagsGet(Handle);
        }

        public FulfillmentTypes GetFulfillmentType()
        {
            return (FulfillmentTypes)VALROTOR_ACT_flxActCommonProdLicSpcFulfillmentTypeGet(Handle);
        }

        /// <summary>
        /// Unlike the other string getters, an empty product ID is normalized to null, so callers
        /// only need a null check.
        /// </summary>
        public string GetProductId()
        {
            string productId = Marshal.PtrToStringAnsi(VALROTOR_ACT_flxActCommonProdLicSpcProductIdGet(Handle));
            if (string.IsNullOrEmpty(productId))
            {
                return null;
            }
            return productId;
        }

        public string GetEntitlementId()
        {
            return Marshal.PtrToStringAnsi(VALROTOR_ACT_flxActCommonProdLicSpcEntitlementIdGet(Handle));
        }

        public string GetSuiteId()
        {
            return Marshal.PtrToStringAnsi(VALROTOR_ACT_flxActCommonProdLicSpcSuiteIdGet(Handle));
        }

        /// <summary>
        /// Returns null for a missing or empty date and for the literal "permanent". Any other text
        /// is parsed with en-US date conventions, whatever the current thread culture is, and
        /// DateTime.Parse throws FormatException if the text cannot be read as a date.
        /// </summary>
        public DateTime? GetExpirationDate()
        {
            string expDate = Marshal.PtrToStringAnsi(VALROTOR_ACT_flxActCommonProdLicSpcExpDateGet(Handle));
            if (string.IsNullOrEmpty(expDate) || expDate == "permanent")
            {
                return null;
            }
            IFormatProvider provider = new CultureInfo("en-US", false).DateTimeFormat;
            return DateTime.Parse(expDate, provider);
        }

        /// <summary>
        /// The expression reduces to "not empty and equal to permanent", so this is true only for
        /// that exact lowercase text, the same case GetExpirationDate maps to null.
        /// </summary>
        public bool IsPermanent()
        {
            string expDate = Marshal.PtrToStringAnsi(VALROTOR_ACT_flxActCommonProdLicSpcExpDateGet(Handle));
            return !(string.IsNullOrEmpty(expDate) || expDate != "permanent");
        }

        /// <summary>
        /// Only a native return of exactly 1 counts as success here, unlike the
        /// LicenseSpecification calls, which accept every non-zero value.
        /// </summary>
        public bool PopulateFRFromServerTS(string LicenseServer)
        {
            return VALROTOR_ACT_flxActCommonProdLicSpcPopulateFRFromServerTS(Handle, LicenseServer) == 1;
        }

        /// <summary>
        /// Same exact-1 test: any other native value reads as not disabled.
        /// </summary>
        public bool IsDisabled()
        {
            return VALROTOR_ACT_flxActCommonProdLicSpcIsDisabled(Handle) == 1;
        }

        /// <summary>
        /// Builds a report between two dashed lines. Several getters are called twice, once for the
        /// empty test and once for the text, so each of those is a separate native read.
        /// </summary>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            result.AppendLine("----------------------------------------------------------------------------------------------------------------------------------------");

            TrustFlags trustFlags = GetTrustFlags();
            result.Append("Trust Flags: ");
            // Anything other than exactly fullyTrusted is marked broken, followed by the name of
            // each trust bit that is not set.
            if (trustFlags == TrustFlags.fullyTrusted)
            {
                result.AppendLine("FULLY TRUSTED");
            }
            else
            {
                // isFirst decides whether a comma goes before a name. For example, flags with only
                // trustRestore set skip RESTORE and list HOST, TIME.
                bool isFirst = true;
                result.Append("**BROKEN**");

                if ((trustFlags & TrustFlags.trustRestore) != TrustFlags.trustRestore)
                {
                    result.Append("RESTORE");
                    isFirst = false;
                }
                if ((trustFlags & TrustFlags.trustHost) != TrustFlags.trustHost)
                {
                    if (!isFirst)
                    {
                        result.Append(", ");
                    }
                    result.Append("HOST");
                    isFirst = false;
                }
                if ((trustFlags & TrustFlags.trustTime) != TrustFlags.trustTime)
                {
                    if (!isFirst)
                    {
                        result.Append(", ");
                    }
                    result.Append("TIME");
                    isFirst = false;
                }

                result.AppendLine();
            }

            FulfillmentTypes fulfillmentType = GetFulfillmentType();
            // Values above the last known enum member are reported as unknown, so the description
            // lookup gets a named member instead of a raw number.
            if (fulfillmentType > FulfillmentTypes.publisherOverdraftActivation) // Not in the FulfillmentTypes enum
            {
                fulfillmentType = FulfillmentTypes.unknown;
            }
            result.AppendLine("Fulfillment Type: " + CommonLibrary.GetDescriptionForEnum(fulfillmentType).ToUpper());
            result.AppendLine("Status: " + (IsDisabled() ? "**DISABLED**" : "ENABLED"));

            result.AppendLine("Fulfillment ID: " + (!string.IsNullOrEmpty(GetFulfillmentId()) ? GetFulfillmentId() : "NONE"));
            result.AppendLine("Entitlement ID: " + (!string.IsNullOrEmpty(GetEntitlementId()) ? GetEntitlementId() : "NONE"));
            result.AppendLine("Product ID: " + (!string.IsNullOrEmpty(GetProductId()) ? GetProductId() : "NONE"));
            result.AppendLine("Suite ID: " + (!string.IsNullOrEmpty(GetSuiteId()) ? GetSuiteId() : "NONE"));

            result.Append("Expiration date: ");

            // Permanent entries print PERMANENT. Otherwise the parsed date is formatted as
            // dd-MMM-yyyy with the current culture's month names, or NONE when no date text is
            // present.
            if (IsPermanent())
            {
                result.AppendLine("PERMANENT");
            }
            else
            {
                result.AppendLine(GetExpirationDate() != null ? GetExpirationDate().Value.ToString("dd-MMM-yyyy") : "NONE");
            }

            result.AppendLine("Feature line(s):");
            // Feature lines are printed as one block, exactly as the native getter returns them.
            result.AppendLine(!string.IsNullOrEmpty(GetFeatureLines()) ? GetFeatureLines() : "NONE");

            result.AppendLine("----------------------------------------------------------------------------------------------------------------------------------------");

            return result.ToString();
        }
    }
}
