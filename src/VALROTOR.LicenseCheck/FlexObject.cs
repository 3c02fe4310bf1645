using System;
using System.Runtime.InteropServices;

namespace VALROTOR.FlexNet
{
    /// <summary>
    /// Base class for a wrapper around a native handle. Derived constructors assign Handle after
    /// this constructor runs. A null cleanup delegate means the handle is not owned and is never
    /// released here.
    /// </summary>
    internal abstract class FlexObject : IDisposable
    {
        #region DLLImport

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CleanupDelegate(IntPtr handle);

        #endregion

        #region Members

        protected CommonLibrary AppLibrary;
        protected bool Disposed;
        /// <summary>
        /// Held in a field, which keeps the delegate alive for as long as this object is.
        /// </summary>
        protected CleanupDelegate HandleDelete;

        #endregion
        
        #region Public Methods

        public FlexObject(CommonLibrary appLibrary, CleanupDelegate cleanup)
        {
            // Starts at zero, so Dispose releases nothing if a derived constructor throws before
            // assigning Handle.
            Handle = IntPtr.Zero;
            AppLibrary = appLibrary;
            HandleDelete = cleanup;
        }

        public IntPtr Handle { get; protected set; }

        #endregion

        #region Disposable Pattern
        
        /// <summary>
        /// Implement IDisposable.
        /// Do not make this method virtual.
        /// A derived class should not be able to override this method.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~FlexObject()
        {
            // Also runs for objects whose constructor threw, which is why a zero Handle must be
            // harmless.
            Dispose(false);
        }

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the
        // runtime from inside the finalizer and you should not reference
        // other objects. Only unmanaged resources can be disposed.
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (Disposed)
            {
                return;
            }

            // Release unmanaged resources. If disposing is false, 
            // only the following code is executed.
            if (Handle != IntPtr.Zero && HandleDelete != null)
            {
                // Call the DLL Export to dispose this class
                HandleDelete(Handle);
                // Reset after release, so the native cleanup is called at most once per handle.
                Handle = IntPtr.Zero;
            }

            // Note that this is not thread safe.
            Disposed = true;
        }

        #endregion
    }
}
