using System;

namespace VALROTOR
{
    /// <summary>
    /// Allows an enum to be assigned the name of the corresponding FlexNet name as provided
    /// in the lc_errstring function.
    /// </summary>
    public sealed class FlexNetErrorCodeNameAttribute : Attribute
    {
        /// <summary>
        /// This is the name lc_errstring reports. GetFlexNetErrorCodeName reads it back.
        /// </summary>
        public FlexNetErrorCodeNameAttribute(string errorName)
        {
            ErrorName = errorName;
        }

        public string ErrorName { get; private set; }
    }
}
