using System;

namespace VALROTOR.FlexNet
{
    /// <summary>
    /// Define attribute to associate exceptions class to function name and flex error code when a flexnet  function return a failure HRESULT.
    /// </summary>
    public sealed class FlexNetFunctionAttribute : Attribute
    {
        /// <summary>
        /// Stored as given, with no check for null or empty. It cannot change after construction.
        /// </summary>
        public FlexNetFunctionAttribute(string functionName)
        {
            FunctionName = functionName;
        }

        /// <summary>
        /// Name of a native API function.
        /// </summary>
        public string FunctionName
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Define attribute to associate exceptions class to function name and flex error code when a flexnet  function return a failure HRESULT.
    /// </summary>
    public sealed class FlexNetErrorCodeNameAttribute : Attribute
    {
        /// <summary>
        /// Stored as given, with no check for null or empty. It cannot change after construction.
        /// </summary>
        public FlexNetErrorCodeNameAttribute(string errorName)
        {
            ErrorName = errorName;
        }

        /// <summary>
        /// Name of a native API error code.
        /// </summary>
        public string ErrorName
        {
            get;
            private set;
        }
    }
}
