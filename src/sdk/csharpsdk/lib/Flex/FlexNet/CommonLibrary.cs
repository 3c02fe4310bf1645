/*
 * Wraps a native activation handle: static P/Invoke declarations into the shared native library,
 * plus instance methods that pass the stored Handle to each call. A caller creates the object,
 * runs InitializeLibrary and then OpenHandle, uses the setters and getters, and finally disposes,
 * which closes the handle; CreateApplicationLibrary runs the first two steps in that order.
 * Setters report failure by throwing a CommonLibraryException subclass. Its message comes from the
 * handle's last error, mapped through GetDescriptionForEnum to an enum Description. The static
 * name and description helpers need no handle.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace VALROTOR.FlexNet
{

    internal class CommonLibrary : IDisposable
    {
        /// <summary>
        /// Native calls return these as uint flags. Callers that test == FlexFalse let any nonzero
        /// result pass, while CloseHandle and GetFRCountFromServerTS require exactly FlexTrue.
        /// </summary>
        internal const uint FlexFalse = 0;

        internal const uint FlexTrue = 1;
        /// <summary>
        /// IntPtr.Zero means no handle is open; Dispose checks for it to decide whether to close.
        /// </summary>
        private IntPtr _handle = IntPtr.Zero;
        private bool disposed = false;
        public IntPtr Handle { get { return _handle; } set { _handle = value; } }

        /// <summary>
        /// Cdecl delegate that the native side calls with the caller data pointer and the old and
        /// new status values.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate uint StatusCallback(IntPtr userData, uint oldStatus, uint newStatus);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_ACT_flxActCommonLibraryInit")]
        private static extern InitReturnValues VALROTOR_ACT_flxActCommonLibraryInit(string runtimepath);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_ACT_flxActCommonHandleOpen")]
        private static extern uint VALROTOR_ACT_flxActCommonHandleOpen(out IntPtr handle, ActivationModes mode, out ActivationError error);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_ACT_flxActCommonHandleClose")]
        private static extern uint VALROTOR_ACT_flxActCommonHandleClose(IntPtr handle);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_ACT_flxActCommonLibraryCleanup")]
        private static extern void VALROTOR_ACT_flxActCommonLibraryCleanup();

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_ACT_flxActCommonGetFRCountFromServerTS")]
        private static extern uint VALROTOR_ACT_flxActCommonGetFRCountFromServerTS(IntPtr handle, string EntitlementID, string ProductID, string LicenseServer, out uint TrustedFRCount, out uint TotalFRCount);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_ACT_flxActCommonHandleGetError")]
        private static extern void VALROTOR_ACT_flxActCommonHandleGetError(IntPtr handle, out ActivationError error);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_ACT_flxActCommonHandleSetRemoteServer")]
        private static extern uint VALROTOR_ACT_flxActCommonHandleSetRemoteServer(IntPtr handle, string targetServer);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_ACT_flxActCommonHandleGetRemoteServer")]
        private static extern IntPtr VALROTOR_ACT_flxActCommonHandleGetRemoteServer(IntPtr handle);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_ACT_flxActCommonHandleSetCommType")]
        private static extern uint VALROTOR_ACT_flxActCommonHandleSetCommType(IntPtr handle, CommunicationTypes communicationType);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_ACT_flxActCommonHandleGetCommType")]
        private static extern CommunicationTypes VALROTOR_ACT_flxActCommonHandleGetCommType(IntPtr handle);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_ACT_flxActCommonHandleSetStatusCallback")]
        private static extern uint VALROTOR_ACT_flxActCommonHandleSetStatusCallback(IntPtr handle, StatusCallback callback, IntPtr callerData);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_ACT_flxActCommonHandleSetProxyDetails")]
        private static extern uint VALROTOR_ACT_flxActCommonHandleSetProxyDetails(IntPtr handle, ulong port, string host, string userid, string password);

        [DllImport(NativeLibrary.Name, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "VALROTOR_ACT_flxActCommonHandleGetLastOpsErrorString")]
        private static extern IntPtr VALROTOR_ACT_flxActCommonHandleGetLastOpsErrorString(IntPtr handle);

        /// <summary>
        /// NativeLibrary.Name is a const, and reading a const does not run NativeLibrary's static
        /// constructor. It is therefore forced here, before any static or instance member of this
        /// class is used and so before this class first calls into the library.
        /// </summary>
        static CommonLibrary()
        {
            // Make sure the static constructor of NativeLibrary is called so paths get set.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NativeLibrary).TypeHandle);
        }
        /// <summary>
        /// If either step throws, the object is not returned; a failed OpenHandle leaves its Handle
        /// at zero.
        /// </summary>
        public static CommonLibrary CreateApplicationLibrary()
        {
            CommonLibrary library = new CommonLibrary();
            library.InitializeLibrary();
            library.OpenHandle(ActivationModes.application);
            return library;
        }
        public CommonLibrary() { }

        /// <summary>
        /// CreateApplicationLibrary calls this before OpenHandle.
        /// </summary>
        public void InitializeLibrary()
        {
            LicenseCheck.InternalInit();
        }
        public void OpenHandle(ActivationModes activationMode)
        {
            ActivationError error;
            // The error record comes back through the open call's own out parameter, since no
            // handle exists yet for GetLastError to query; only its majorError part goes into the
            // message.
            if (VALROTOR_ACT_flxActCommonHandleOpen(out IntPtr handle, activationMode, out error) == FlexFalse)
                throw new OpenHandleException(GetDescriptionForEnum(error.majorError));
            // Handle is assigned only after success, so a failed open leaves the previous value in
            // place.
            this.Handle = handle;
        }
        public void CloseHandle()
        {
            // Anything other than exactly FlexTrue counts as failure here, and the message is
            // fixed text rather than the handle's error.
            if (VALROTOR_ACT_flxActCommonHandleClose(Handle) != FlexTrue)
                throw new CloseHandleException("Failed to close activation handle.");
            // Zeroing only after a successful close keeps Dispose from closing the same handle
            // twice; a failed close leaves Handle set.
            Handle = IntPtr.Zero;
        }

        public uint GetFRCountFromServerTS(
          string EntitlementID,
          string ProductID,
          string LicenseServer,
          ref uint TrustedFRCount,
          ref uint TotalFRCount)
        {
            // The native call writes both counts through out, and C# allows a ref parameter to be
            // passed as an out argument. Whenever this method returns rather than throws, the
            // value is FlexTrue.
            uint res = VALROTOR_ACT_flxActCommonGetFRCountFromServerTS(this.Handle, EntitlementID, ProductID, LicenseServer, out TrustedFRCount, out TotalFRCount);
            if (res != FlexTrue)
                throw new GetFRCountFromServerTSException(this.GetLastErrorDescription());
            return res;
        }

        /// <summary>
        /// Reads the error record the native side keeps for Handle; the setters call it right after
        /// a FlexFalse result.
        /// </summary>
        public ActivationError GetLastError()
        {
            ActivationError error;
            VALROTOR_ACT_flxActCommonHandleGetError(this.Handle, out error);
            return error;
        }

        public string GetLastErrorDescription()
        {
            return GetDescriptionForEnum(this.GetLastError().majorError);
        }

        public string GetLastOperationsErrorDescription()
        {
            // Marshal.PtrToStringAnsi copies the ANSI text into a managed string and gives null
            // when the native pointer is zero.
            return Marshal.PtrToStringAnsi(VALROTOR_ACT_flxActCommonHandleGetLastOpsErrorString(this.Handle));
        }

        /// <summary>
        /// Maps an enum value to its Description text by reflection. An undefined value such as 42
        /// turns into the text "42" from ToString, no field has that name, and the result is
        /// "Unknown Error". A defined member without a Description returns its own name.
        /// </summary>
        public static string GetDescriptionForEnum(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            if (field == null)
                return "Unknown Error";
            DescriptionAttribute[] customAttributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (customAttributes.Length == 0)
                return value.ToString();
            return customAttributes[0].Description;
        }

        public void SetActivationServer(string serverAddress)
        {
            if (VALROTOR_ACT_flxActCommonHandleSetRemoteServer(this.Handle, serverAddress) == FlexFalse)
                throw new SetServerException(this.GetLastErrorDescription());
        }

        public string GetActivationServer()
        {
            return Marshal.PtrToStringAnsi(VALROTOR_ACT_flxActCommonHandleGetRemoteServer(this.Handle));
        }

        public void SetCommunicationType(CommunicationTypes communicationType)
        {
            if (VALROTOR_ACT_flxActCommonHandleSetCommType(this.Handle, communicationType) == FlexFalse)
                throw new SetCommunicationTypeException(this.GetLastErrorDescription());
        }

        public CommunicationTypes GetCommunicationType()
        {
            return VALROTOR_ACT_flxActCommonHandleGetCommType(this.Handle);
        }

        /// <summary>
        /// The delegate is marshalled to a native function pointer, and the marshaller does not
        /// keep it alive. The caller must hold a reference to it for as long as the native side may
        /// call it.
        /// </summary>
        public void SetStatusCallback(StatusCallback callback, IntPtr callerData)
        {
            if (VALROTOR_ACT_flxActCommonHandleSetStatusCallback(Handle, callback, callerData) == FlexFalse)
                throw new SetCallbackException(GetLastErrorDescription());
        }
        public void SetProxy(string host, int port, string userName, string password)
        {
            // The int port is widened to ulong with sign extension, so 8080 stays 8080 but -1
            // becomes 18446744073709551615.
            var result = VALROTOR_ACT_flxActCommonHandleSetProxyDetails(this.Handle, (ulong)port, host, userName, password);

            if (result == FlexFalse)
                throw new SetProxyException(GetLastErrorDescription());
        }

        public static string ProductName()
        {
            object[] customAttributes;
            // The entry assembly is null when managed code is started from an unmanaged host; that
            // case and a missing attribute both give an empty string.
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            if (entryAssembly == null) { return string.Empty; }

            customAttributes = entryAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            if ((customAttributes != null) && (customAttributes.Length > 0))
            {
                return ((AssemblyProductAttribute)customAttributes[0]).Product;
            }
            return string.Empty;
        }

        public static string CompanyName()
        {
            object[] customAttributes;
            // Unlike ProductName, this reads the executing assembly, the one holding this class,
            // so the company comes from this library rather than from the application.
            Assembly executingAssembly = Assembly.GetExecutingAssembly();

            if (executingAssembly == null) { return string.Empty; }
            customAttributes = executingAssembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
            if ((customAttributes != null) && (customAttributes.Length > 0))
            {
                return ((AssemblyCompanyAttribute)customAttributes[0]).Company;
            }
            return string.Empty;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The disposed flag makes repeated calls a no-op. If CloseHandle throws, the flag
            // stays false and finalization is not suppressed, so a later Dispose or the finalizer
            // tries again.
            if (disposed)
                return;

            // Close the native activation handle, from Dispose and from the finalizer
            if (this.Handle != IntPtr.Zero)
                CloseHandle();

            disposed = true;
        }
        /// <summary>
        /// Runs only when no Dispose call has finished, because Dispose suppresses finalization
        /// after it completes.
        /// </summary>
        ~CommonLibrary()
        {
            this.Dispose(false);
        }
    }

}
