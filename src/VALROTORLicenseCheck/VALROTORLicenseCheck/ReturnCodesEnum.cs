using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using VALROTOR.FlexNet;

namespace VALROTOR
{
    /// <summary>
    /// Every call reflects over the enum field again, and nothing is cached.
    /// </summary>
    internal static class ReturnCodesExtension
    {
        /// <summary>
        /// Private helper function to get an attribute from an enum.
        /// </summary>
        /// <typeparam name="T">The type of enum.</typeparam>
        /// <param name="value">The Value to retrieve the corresponding generic attribute for.</param>
        private static T[] GetCustomAttributes<T>(this Enum value) where T : Attribute
        {
            // Undefined values and combined flag values format as numbers or comma lists, not
            // field names. So no field is found, and null is returned.
            FieldInfo fi = value.GetType().GetField(value.ToString());
            if (fi == null)
            {
                return null;
            }

            // Passing false ignores inherited attributes. Callers treat null and an empty array
            // alike, as no attribute.
            var attributes = fi.GetCustomAttributes(typeof(T), false) as T[];
            return attributes;
        }

        /// <summary>
        /// Returns the Description of an Enum.
        /// </summary>
        /// <param name="value">The enum to retrieve fomr.</param>
        /// <returns>The custom description if one exists, the standard enum name as a string if not.</returns>
        public static string GetDescription(this Enum value)
        {
            // When no description is found, the result falls back to ToString. For an undefined
            // value that is the number as text.
            var attributes = value.GetCustomAttributes<DescriptionAttribute>();

            if (attributes == null || attributes.Length == 0)
            {
                return value.ToString();
            }

            return attributes[0].Description;
        }

        /// <summary>
        /// Returns the FlexNet function name associated with the enum if one exists.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <returns>The function name or an empty string if no custom attribute was found.</returns>
        internal static string GetFlexNetFunction(this ReturnCodes value)
        {
            var attributes = value.GetCustomAttributes<FlexNetFunctionAttribute>();

            if (attributes == null || attributes.Length == 0)
            {
                return string.Empty;
            }

            return attributes[0].FunctionName;
        }

        /// <summary>
        /// Returns the FlexNet error name string associated with an enum if one exists.
        /// </summary>
        /// <param name="value">The value to retrieve the error code name for.</param>
        /// <returns>The error name or an empty string if no custom attribute was found.</returns>
        internal static string GetFlexNetErrorCodeName(this ReturnCodes value)
        {
            var attributes = value.GetCustomAttributes<FlexNetErrorCodeNameAttribute>();

            if (attributes == null || attributes.Length == 0)
            {
                return string.Empty;
            }

            return attributes[0].ErrorName;
        }
    }
}
