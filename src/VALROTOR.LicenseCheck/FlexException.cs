using System;
using System.Collections.Generic;

namespace VALROTOR.FlexNet
{
    /// <summary>
    /// Exception emlited by the library when some error occurs during the
    /// license checkout phase.
    /// </summary>
    public class FlexException : Exception
    {
        /// <summary>
        /// Maps a return code to the exception type raised for it. A code missing from the map is
        /// raised as a plain FlexException.
        /// </summary>
        private static Dictionary<ReturnCodes, Type> exceptionClassDictionary;

        /// <summary>
        /// If same return code can be inturpreted either as a warning or an error, this property
        /// define how it should be processed by the library.
        /// </summary>
        public static bool WarningAsException
        {
            get;
            set;
        }

        /// <summary>
        /// Static constructor, initialize exception class registry.
        /// </summary>
        static FlexException()
        {
            // The dictionary must exist before any registration below. A type may be registered
            // under several codes, as FlexVersionNotSupportedException is.
            exceptionClassDictionary = new Dictionary<ReturnCodes, Type>();
            RegisterExceptionClass<FlexNoFeatureException>(FlexNoFeatureException.ExceptionCode);
            RegisterExceptionClass<FlexExpiredFeatureException>(FlexExpiredFeatureException.ExceptionCode);
            RegisterExceptionClass<FlexNoLicenseFileException>(FlexNoLicenseFileException.ExceptionCode);
            RegisterExceptionClass<FlexVersionNotSupportedException>(FlexVersionNotSupportedException.ExceptionCode1);
            RegisterExceptionClass<FlexVersionNotSupportedException>(FlexVersionNotSupportedException.ExceptionCode2);
            // By default, positive return codes come back as FlexWarning values and are not
            // thrown.
            WarningAsException = false;
        }

        /// <summary>
        /// Register a return code to a charged exception class.
        /// </summary>
        internal static void RegisterExceptionClass<T>(ReturnCodes returnCode) where T : FlexException
        {
            // The first registration of a code wins. A later duplicate is ignored rather than
            // letting Add throw.
            if (!exceptionClassDictionary.ContainsKey(returnCode))
            {
                exceptionClassDictionary.Add(returnCode, typeof(T));
            }
        }

        /// <summary>
        /// Retreive registred class for a given flexnet return code.
        /// </summary>
        internal static Type GetExceptionClass(ReturnCodes returnCode)
        {
            // Throws KeyNotFoundException for an unregistered code. RaiseExceptionOrWarning
            // catches it to fall back to the base class.
            return exceptionClassDictionary[returnCode];
        }

        /// <summary>
        /// Public constructor should be used by derived class only.
        /// </summary>
        public FlexException(ReturnCodes returnCode)
            : this(returnCode, null)
        { }

        /// <summary>
        /// Internal constructor should be used by derived class only.
        /// </summary>
        internal FlexException(ReturnCodes returnCode, Feature feature)
            : base(returnCode.GetDescription())
        {
            // The message, function name and error name all come from the same return code, so
            // they always describe the same failure.
            FunctionName    = returnCode.GetFlexNetFunction();
            ErrorName       = returnCode.GetFlexNetErrorCodeName();
            ReturnCode      = returnCode;
            Feature         = feature;
        }

        /// <summary>
        /// Internal, so library users see only FunctionName and ErrorName, not the raw code.
        /// </summary>
        internal ReturnCodes ReturnCode
        {
            get;
            private set;
        }

        /// <summary>
        /// Readonly accessor for feature in use.
        /// </summary>
        public Feature Feature
        {
            get;
            private set;
        }

        /// <summary>
        /// Readonly accessor for flexnet function name, when exception is raised.
        /// </summary>
        public string FunctionName
        {
            get;
            private set;
        }

        /// <summary>
        /// Readonly accessor for flexnet error code.
        /// </summary>
        public string ErrorName
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// A value type, so RaiseExceptionOrWarning can return it as a nullable, with null meaning
    /// success.
    /// </summary>
    public struct FlexWarning
    {
        internal FlexWarning(ReturnCodes returnCode)
        {
            Description     = returnCode.GetDescription();
            FunctionName    = returnCode.GetFlexNetFunction();
            CodeName        = returnCode.GetFlexNetErrorCodeName();
        }

        public string Description
        {
            get;
            private set;
        }

        public string FunctionName
        {
            get;
            private set;
        }

        public string CodeName
        {
            get;
            private set;
        }

        public override string ToString()
        {
            return Description;
        }
    }

    /// <summary>
    /// Raised when the requested feature is not available.
    /// </summary>
    public class FlexNoFeatureException : FlexException
    {
        internal static readonly ReturnCodes ExceptionCode = ReturnCodes.FlexNet_NoFeature;

        /// <summary>
        /// Public constructor should be used by FlexObjectFactory instances only.
        /// </summary>
        public FlexNoFeatureException()
            : base(ExceptionCode)
        { }

        /// <summary>
        /// Found through reflection by FlexExceptionFactory. It must stay a constructor taking only
        /// a Feature.
        /// </summary>
        internal FlexNoFeatureException(Feature specs)
            : base(ExceptionCode, specs)
        { }
    }

    /// <summary>
    /// Exception raised when a FlexNet function is called with a feature that has expired.
    /// The application should typically abort with an error message informing the user that
    /// functionality has expired.
    ///
    /// Note that this function name is a misnomer: FlexNet does not return this error if the
    /// application does not ask for or is not caeful to detect expired features. It is also
    /// entirely the responsibility of the application to determine days till expiration and
    /// feed that information back to the user in a timely manner.
    /// </summary>
    public class FlexExpiredFeatureException : FlexException
    {
        internal static readonly ReturnCodes ExceptionCode = ReturnCodes.FlexNet_LongGone;

        /// <summary>
        /// Public constructor should be used by FlexObjectFactory instances only.
        /// </summary>
        public FlexExpiredFeatureException(DateTime expirationDate)
            : base(ExceptionCode)
        {
            ExpirationDate = expirationDate;
        }

        internal FlexExpiredFeatureException(Feature specs)
            : base(ExceptionCode, specs)
        {
            // Feature is already set here because the base constructor runs first. The expiration
            // date is read from the feature's time-bounded specification.
            ExpirationDate = Feature.Get<ITimeBoundedSpecification>().ExpirationDate;
        }

        /// <summary>
        /// Readonly accessor for license expiration date.
        /// </summary>
        public DateTime ExpirationDate
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Raised when the client library is unable to find a license file. The client
    /// only looks for a license file if it is preventing pre-1.0 protocol connections, if
    /// it is using a short form license string, or if it needs to find the encryption
    /// keys.
    /// </summary>
    public class FlexNoLicenseFileException : FlexException
    {
        internal static readonly ReturnCodes ExceptionCode = ReturnCodes.FlexNet_NoConfFile;

        /// <summary>
        /// Public constructor should be used by FlexObjectFactory instances only.
        /// </summary>
        public FlexNoLicenseFileException()
            : base(ExceptionCode)
        { }

        internal FlexNoLicenseFileException(Feature specs)
            : base(ExceptionCode, specs)
        { }
    }

    /// <summary>
    /// Raised when the client application requests a version that the license server
    /// does not serve. The license server is too old for the client library.
    /// </summary>
    public class FlexVersionNotSupportedException : FlexException
    {
        internal static readonly ReturnCodes ExceptionCode1 = ReturnCodes.FlexNet_OldVersion;
        internal static readonly ReturnCodes ExceptionCode2 = ReturnCodes.FlexNet_ServerLongGone;

        /// <summary>
        /// Public constructor should be used by FlexObjectFactory instances only.
        /// </summary>
        public FlexVersionNotSupportedException(string supportedVersion)
            : base(ExceptionCode1)
        {
            SupportedVersion = supportedVersion;
        }

        /// <summary>
        /// Takes the code so an instance raised for ExceptionCode2 keeps ExceptionCode2 instead of
        /// ExceptionCode1. The factory looks for exactly this (Feature, ReturnCodes) signature.
        /// </summary>
        internal FlexVersionNotSupportedException(Feature specs, ReturnCodes returnCode)
            : base(returnCode, specs)
        {
            SupportedVersion = Feature.Get<IVersionInfoSpecification>().Version;
        }

        /// <summary>
        /// Readonly accessor on the supported version.
        /// </summary>
        public string SupportedVersion
        {
            get;
            private set;
        }
    }

    internal static class FlexExceptionFactory
    {
        /// <summary>
        /// Helper function to easyly instanciate a FlexException based on a feature.
        /// </summary>
        private static FlexException CreateInstance(Type exceptionClass, ReturnCodes returnCode, Feature specs)
        {
            // NonPublic is needed because the Feature-based constructors are internal.
            var flags = System.Reflection.BindingFlags.NonPublic
                    | System.Reflection.BindingFlags.Instance
                    | System.Reflection.BindingFlags.Public;
            // a class registered under several codes takes the one it is raised for
            var withCode = exceptionClass.GetConstructor(flags, null, new Type[] { typeof(Feature), typeof(ReturnCodes) }, null);
            // The argument order must match the (Feature, ReturnCodes) signature searched for
            // above.
            if (withCode != null)
                return withCode.Invoke(new Object[] { specs, returnCode }) as FlexException;
            // Every registered class must declare a constructor taking (Feature) or (Feature,
            // ReturnCodes). ConstructorInfo.Invoke wraps anything the constructor throws in a
            // TargetInvocationException.
            return exceptionClass.GetConstructor(flags, null, new Type[] { typeof(Feature) }, null)
                .Invoke(new Object[] { specs }) as FlexException;
        }


        /// <summary>
        /// Uses the feature's own checkout status as the return code.
        /// </summary>
        public static FlexWarning? RaiseExceptionOrWarning(Feature feature)
        {
            return RaiseExceptionOrWarning(feature.CheckoutStatus, feature);
        }

        /// <summary>
        /// Will raise the associated exception to a return code. If the flex net return code
        /// does not indicate an error (is null or positive) the method just exit.
        /// In this case, a FlexException will be raised only if the static property <see cref="FlexException.WarningAsException"/>
        /// is set to true.
        /// </summary>
        /// <param name="returnCode">Return code indicating the state of an FlexNet operation.</param>
        public static FlexWarning? RaiseExceptionOrWarning(ReturnCodes returnCode, Feature feature = null)
        {
            // Zero is success: nothing is raised and no warning is returned.
            if (returnCode == 0)
            {
                return null;
            }
            
            // Only positive codes can become warnings, and only while WarningAsException is false.
            // A negative code always reaches the throw path. For example, code 3 returns a
            // FlexWarning, while -5 throws.
            if(!FlexException.WarningAsException && returnCode > 0)
            {
                return new FlexWarning(returnCode);
            }

            // throw associated exception
            try
            {
                // The FlexException thrown here is not a KeyNotFoundException, so it passes
                // through the catch below. Only a failed lookup is caught.
                var exceptionClass = FlexException.GetExceptionClass(returnCode);
                throw CreateInstance(exceptionClass, returnCode, feature);
            }
            catch (KeyNotFoundException)
            {
                // Used for unregistered codes, including positive ones when WarningAsException is
                // true.
                throw new FlexException(returnCode, feature);
            }
        }
    }
}
