/*
 * Turns enum values into readable text by reading attributes through reflection. GetDescription
 * first asks the native library for text keyed by the value's integer. If that text is null or
 * empty, it reads the first DescriptionAttribute and, failing that, returns the enum name. The two
 * ReturnCodes helpers read a FlexNetFunctionAttribute or FlexNetErrorCodeNameAttribute the same
 * way but return an empty string when none is present.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

namespace VALROTOR.FlexNet
{
    internal static class ReturnCodesExtension
    {
        /// <summary>
        /// Returns null when no field has the value's name, for example an undefined value whose
        /// ToString gives digits.
        /// </summary>
        private static T[] GetCustomAttributes<T>(System.Enum value) where T : System.Attribute
        {
            var fi = value.GetType().GetField(value.ToString());
            if (fi == null)
            {
                return null;
            }
            //list of all DecriptionAttributeStrings
            return fi.GetCustomAttributes(typeof(T), false) as T[];
        }

        /// <summary>
        /// Throws OverflowException for uint values above int.MaxValue.
        /// </summary>
        private static int ToInt(this System.Enum enumValue)
        {
            return Convert.ToInt32(enumValue);
        }

        public static string GetDescription(this System.Enum value) 
        {
            string fromActivationLib = Marshal.PtrToStringAnsi(NativeLibrary.GetDescriptionForErrorCode(value.ToInt()));
            if (!string.IsNullOrEmpty(fromActivationLib))
            {
                return fromActivationLib;
            }

            var descriptionAttributeStrings = GetCustomAttributes<DescriptionAttribute>(value);
            if (descriptionAttributeStrings == null || descriptionAttributeStrings.Length == 0)
            {
                return value.ToString();
            }
            return descriptionAttributeStrings[0].Description;
        }

        internal static string GetFlexNetFunction(this ReturnCodes value)
        {
            var attribList = GetCustomAttributes<FlexNetFunctionAttribute>(value);
            if (attribList == null || attribList.Length == 0)
            {
                return string.Empty;
            }
            return attribList[0].FunctionName;
        }

        internal static string GetFlexNetErrorCodeName(this ReturnCodes value)
        {
            var attribList = GetCustomAttributes<FlexNetErrorCodeNameAttribute>(value);
            if (attribList == null || attribList.Length == 0)
            {
                return string.Empty;
            }
            return attribList[0].ErrorName;
        }
    }
}
