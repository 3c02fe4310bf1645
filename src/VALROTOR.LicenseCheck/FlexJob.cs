using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace VALROTOR.FlexNet
{
    // This class use the IDisposable pattern:
    // https://msdn.microsoft.com/en-us/library/b1yfkh5e(v=vs.100).aspx
    // https://stackoverflow.com/questions/4612316/do-i-really-need-to-call-gc-suppressfinalize-in-idisposable-different-from-ms
    internal class FlexJob : IDisposable
    {
        /// <summary>
        /// Generated by the native library. The same string is later passed to CreateJob and
        /// FreeJob.
        /// </summary>
        public string UUID { get; private set; }
        /// <summary>
        /// Weak references keep the job from holding its features alive. Dead entries are pruned in
        /// RemoveFeature and Dispose.
        /// </summary>
        private List<WeakReference> m_featureList = new List<WeakReference>();
        /// <summary>
        /// FreeJob is only called when CreateJob reported success.
        /// </summary>
        private bool m_createStatus = false;

        public FlexJob()
        {
            UUID = Marshal.PtrToStringAnsi(NativeLibrary.GenerateUid(true));
            m_createStatus = NativeLibrary.CreateJob(UUID, false);
        }

        // This code added to correctly implement the disposable pattern.
        private bool disposedValue = false; // To detect redundant calls

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // If the native job was never created, there are no features to dispose and no job
                // to free.
                if (m_createStatus)
                {
                    lock(m_featureList)
                    {
                        // Clean up
                        m_featureList.RemoveAll(featureWeakRef => !featureWeakRef.IsAlive);
                        // A copy is walked so that changes to m_featureList during feature.Dispose
                        // cannot break the enumeration. Such changes include a RemoveFeature call
                        // on this thread, which is possible because the lock is re-entrant.
                        foreach (WeakReference featureWeakRef in new List<WeakReference>(m_featureList))
                        {
                            // Dispose all the features created from this job
                            Feature feature = featureWeakRef.Target as Feature;
                            if (feature != null)
                            {
                                // Skip if the feature is only a cached information structure
                                if (!feature.IsInfoOnly)
                                {
                                    feature.Dispose();
                                }
                            }
                        }
                    }

                    // Close the job
                    NativeLibrary.FreeJob(UUID);
                }

                // Set even when creation failed, so later calls and the finalizer do nothing.
                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        ~FlexJob()
        {
            // Do not change this code. Put the clean-up code in the method above.
            Dispose(false);
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put the clean-up code in the method above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        internal void AddFeature(Feature feature)
        {
            lock (m_featureList)
            {
                m_featureList.Add(new WeakReference(feature));
            }
        }

        internal void RemoveFeature(Feature feature)
        {
            lock (m_featureList)
            {
                // Cleanup old entries in the list
                m_featureList.RemoveAll(featureWeakRef => !featureWeakRef.IsAlive);

                // Matches by reference, and only the first matching entry is removed.
                WeakReference featureWeakRef = m_featureList.Find(x => x.Target == feature);
                if (featureWeakRef != null)
                {
                    m_featureList.Remove(featureWeakRef);
                }
            }
        }

        internal bool HasLicensedFeature()
        {
            lock (m_featureList)
            {
                // A collected feature has a null Target, so it never counts as licensed.
                return m_featureList.Any(featureWeakRef => featureWeakRef.Target is Feature feature && feature.IsLicensed);
            }
        }
    }
}
