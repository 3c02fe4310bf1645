namespace VALROTOR
{
    /// <summary>
    /// Licensing types
    /// </summary>
    public enum LicenseType
    {
        /// <summary>
        /// No active license
        /// </summary>
        None = -1,

        /// <summary>
        /// Unknown license type
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// license stored locally with a border check
        /// </summary>
        ClientTrustedStorage = 1,

        /// <summary>
        /// unserved license generated with a border check
        /// </summary>
        UnservedCertificate = 2,

        /// <summary>
        /// Served Border-check license
        /// </summary>
        ServedTrustedStorage = 3,

        /// <summary>
        /// Served license
        /// </summary>
        ServedCertificate = 4
    }
}
