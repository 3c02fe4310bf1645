using System;

namespace VALROTOR
{
    /// <summary>
    /// Allows an enum to be assigned the name of the corresponding FlexNet function.
    /// </summary>
    public sealed class FlexNetFunctionAttribute : Attribute
    {
        /// <summary>
        /// GetFlexNetFunction reads this name back from the enum field.
        /// </summary>
        public FlexNetFunctionAttribute(string functionName)
        {
            FunctionName = functionName;
        }

        public string FunctionName { get; private set; }
    }
}
