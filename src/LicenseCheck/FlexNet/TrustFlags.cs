/*
 * Declares three single-bit trust flags, each with Description text, which combine by bitwise OR.
 */
using System.ComponentModel;

namespace VALROTOR.FlexNet
{
    // An enum of trust status flags
    internal enum TrustFlags : uint
    {
        [Description("Not trusted.")]
        untrusted =     0b000, // bits: time / host / restore
        [Description("Restore flag set to trusted")]
        trustRestore =  0b001,
        [Description("Host flag set to trusted")]
        trustHost =     0b010,
        [Description("Time trust flag set to trusted")]
        trustTime =     0b100,
        /// <summary>
        /// Equals trustRestore | trustHost | trustTime: 0b001 | 0b010 | 0b100 = 0b111.
        /// </summary>
        [Description("All the trust flags are set to trusted")]
        fullyTrusted =  0b111,
    }
}
