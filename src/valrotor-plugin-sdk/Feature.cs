/*
 * Checks out one feature through the native library and holds what that checkout reported. The
 * checkout constructor generates a UID, registers the feature with its job, calls the native
 * checkout, then reads the report, version, hostid, count, expiry and license source into
 * specifications keyed by interface type. Get and Has look those up by assignability. Disposal or
 * finalization checks the license back in, but only if a UID exists and the weakly held job is
 * still alive. KeepAlive pins the object so the finalizer cannot check it in early.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace VALROTOR
{
    public sealed class Feature : IDisposable
    {
        /// <summary>
        /// Weak, so the feature does not keep its job reachable; once the job is collected,
        /// disposal skips check-in.
        /// </summary>
        private WeakReference<FlexNet.FlexJob> m_flexJobWeakRef;
        /// <summary>
        /// Null until a checkout runs, and set back to null after check-in.
        /// </summary>
        private FlexNet.ReturnCodes? m_checkoutStatus;
        /// <summary>
        /// Allocated while KeepAlive is true, which keeps this object reachable so its finalizer
        /// cannot run.
        /// </summary>
        private GCHandle m_strongReference;

        /// <summary>
        /// Throws for features built with the parameterless constructor and for features already
        /// checked in.
        /// </summary>
        internal FlexNet.ReturnCodes CheckoutStatus
        {
            get
            {
                if (!m_checkoutStatus.HasValue)
                    throw new InvalidOperationException("The checkout status has not been initialized");

                return m_checkoutStatus.Value;
            }
        }

        /// <summary>
        /// Holds the native error report, or "Checkout succeeds !" when the report is empty.
        /// </summary>
        public string CheckoutReport { get; private set; }
        private string UUID { get; set; }
        public string Name { get; internal set; }
        public string Version { get; internal set; }
        public Int32 NumTokens { get; internal set; }
        public LicenseType LicenseType { get; internal set; }

        /// <summary>
        /// Needs a UUID, which only the checkout constructor sets. Any status whose numeric value
        /// is at or above FlexNet_NoError counts as licensed.
        /// </summary>
        public bool IsLicensed
        {
            get
            {
                if (string.IsNullOrEmpty(UUID))
                    throw new InvalidOperationException("The feature has been checkouted using old style and this property is not available");

                return (m_checkoutStatus.HasValue && m_checkoutStatus >= FlexNet.ReturnCodes.FlexNet_NoError);
            }
        }
        /// <summary>
        /// True only when a hostid specification exists and its type is the demo hostid.
        /// </summary>
        public bool IsDemo
        {
            get
            {
                if (!m_checkoutStatus.HasValue)
                    throw new InvalidOperationException("The feature has not been checkouted");

                var spec = Get<IHostidSpecification>();
                return (spec != null && spec.HostidType == FlexNet.HostidTypes.FlexNet_HOSTID_DEMO);
            }
        }

        /// <summary>
        /// True only when the constructor saw a native license count of exactly 0.
        /// </summary>
        public bool IsUncounted
        {
            get
            {
                if (!m_checkoutStatus.HasValue)
                    throw new InvalidOperationException("The feature has not been checkouted");

                return Has<IUncountedSpecification>();
            }
        }

        /// <summary>
        /// True when unallocated allocates the handle; true when allocated, or false when
        /// unallocated, does nothing; false when allocated frees the handle, which makes
        /// IsAllocated false again.
        /// </summary>
        public bool KeepAlive
        {
            get { return m_strongReference.IsAllocated; }
            set
            {
                if (m_strongReference.IsAllocated && value)
                {
                    return;
                }
                if (!m_strongReference.IsAllocated)
                {
                    if (value)
                        m_strongReference = GCHandle.Alloc(this);
                    return;
                }
                m_strongReference.Free();
            }
        }

        /// <summary>
        /// Returns the first stored spec whose key type is T or implements T, and null when none
        /// matches.
        /// </summary>
        public T Get<T>() where T : class, IFeatureSpecification
        {
            var type = specifications.Keys.FirstOrDefault(t => typeof(T).IsAssignableFrom(t));
            if (null != type)
            {
                return specifications[type] as T;
            }
            return default(T);
        }

        public bool Has<T>() where T : class, IFeatureSpecification
        {
            return Has(typeof(T));
        }

        /// <summary>
        /// Takes a runtime Type so that Add, which only knows the concrete type, can share the
        /// check.
        /// </summary>
        private bool Has(Type interfaceType)
        {
            return specifications.Keys.Any(t => interfaceType.IsAssignableFrom(t));
        }

        [Obsolete("Use the Specifications property instead.")]
        public int Count
        {
            get { return specifications.Count; }
        }

        /// <summary>
        /// Builds a new list on each read, so callers get a snapshot that later Add calls do not
        /// change.
        /// </summary>
        public ReadOnlyCollection<IFeatureSpecification> Specifications
        {
            get { return new System.Collections.Generic.List<IFeatureSpecification>(specifications.Values).AsReadOnly(); }
        }

        /// <summary>
        /// Keyed by the first interface of each spec's concrete type; Add allows only one spec per
        /// kind.
        /// </summary>
        private System.Collections.Generic.Dictionary<Type, IFeatureSpecification> specifications = new System.Collections.Generic.Dictionary<Type, IFeatureSpecification>();

        /// <summary>
        /// Legacy path: with no UUID, no job and no status, IsLicensed throws and disposal performs
        /// no check-in.
        /// </summary>
        internal Feature()
        {
            UUID = null;
            m_checkoutStatus = default(FlexNet.ReturnCodes?);
        }

        /// <summary>
        /// The feature is registered with the job before the native checkout runs.
        /// </summary>
        internal Feature(FlexNet.FlexJob job, string licenseFilePath, string productName, string productVersion, int numTokens)
        {
            Name = productName;
            Version = productVersion;
            NumTokens = numTokens;
            // This UID identifies the checkout and is passed again to CheckinFeature.
            UUID = Marshal.PtrToStringAnsi(NativeLibrary.GenerateUid(false));
            m_flexJobWeakRef = new WeakReference<FlexNet.FlexJob>(job);
            job.AddFeature(this);
            m_checkoutStatus = (FlexNet.ReturnCodes)NativeLibrary.CheckoutFeature(job.UUID, productName, productVersion, numTokens, UUID, licenseFilePath);

            // These native reads happen right after CheckoutFeature, with no other native call in
            // between.
            var reportString = Marshal.PtrToStringAnsi(NativeLibrary.GetErrorReport());
            if (!string.IsNullOrEmpty(reportString))
                CheckoutReport = reportString;
            else
                CheckoutReport = "Checkout succeeds !";

            Add(new VersionInfoSpecification(Marshal.PtrToStringAnsi(NativeLibrary.GetLicenseVersion()), Marshal.PtrToStringAnsi(NativeLibrary.GetLicenseInfos())));
            Add(new HostidSpecification(NativeLibrary.GetHostidType()));
            // A positive count adds a counted spec with the total in use, 0 adds an uncounted
            // spec, and a negative count adds neither.
            int numLicense = NativeLibrary.FeatureInfo_num_lic();
            if (numLicense > 0)
            {
                Add(new CountedSpecification(numLicense, NativeLibrary.FeatureInfo_tot_lic_in_use()));
            }
            else if (numLicense == 0)
            {
                Add(new UncountedSpecification());
            }

            // When present, the expiry is parsed with DateTime.Parse under the current culture.
            var expireDate = Marshal.PtrToStringAnsi(NativeLibrary.GetLicenseExpirationDate());
            if (!string.IsNullOrEmpty(expireDate))
            {
                AddExpirationDate(expireDate);
            }

            LicenseType = (LicenseType)NativeLibrary.GetLicenseSource();

            // Keeps the job reachable until the constructor ends.
            GC.KeepAlive(job);
        }

        internal void Add(IFeatureSpecification spec)
        {
            // For example, a CountedSpecification is stored under ICountedSpecification; a second
            // spec assignable to that key throws.
            var interfaceType = spec.GetType().GetInterfaces()[0];
            if (Has(interfaceType))
            {
                throw new Exception("Feature already contains a specification of the same type");
            }
            specifications[interfaceType] = spec;
        }

        internal void AddExpirationDate(string expirationDateString)
        {
            DateTime date = DateTime.Parse(expirationDateString);
            Add(new TimeBoundedSpecification(date));
        }

        /// <summary>
        /// True when the checkout asked for 0 tokens.
        /// </summary>
        internal bool IsInfoOnly
        {
            get { return NumTokens == 0; }
        }

        /// <summary>
        /// Writes one line per spec; the counted and uncounted specs do not override ToString, so
        /// their type names appear.
        /// </summary>
        public override string ToString()
        {
            var featureString = new StringBuilder();
            foreach (var spec in specifications.Values)
            {
                featureString.AppendLine(spec.ToString());
            }
            return featureString.ToString();
        }

        #region Dispose Area

        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// Check-in runs on both paths: the job drops the feature, the native check-in receives the
        /// stored status, and the status is cleared.
        /// </summary>
        private void Dispose(bool disposingManaged)
        {
            if (!disposedValue)
            {
                if (disposingManaged)
                {
                    KeepAlive = false;
                }
                FlexNet.FlexJob flexJob = null;
                if (!string.IsNullOrEmpty(UUID) &&
                    m_flexJobWeakRef.TryGetTarget(out flexJob))
                {
                    flexJob.RemoveFeature(this);
                    NativeLibrary.CheckinFeature(flexJob.UUID, Name, UUID, (int)m_checkoutStatus);
                    m_checkoutStatus = default(FlexNet.ReturnCodes?);
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// Can only run once KeepAlive is false, and can then check the license in.
        /// </summary>
        ~Feature()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            // Ne changez pas ce code. Placez le code de nettoyage dans Dispose(bool disposingManaged) ci-dessus.
            Dispose(true);
            // The finalizer is skipped because Dispose has already done its work.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
