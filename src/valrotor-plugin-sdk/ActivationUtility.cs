/*
 * Lazily builds one shared object that, when first created, installs the licensing service and
 * then creates the application library used by every other method. The reading methods fill a
 * license specification from trusted storage and visit each product in index order. The local
 * activate and reset methods repair local trusted storage first, then pass the whole text of an
 * ASR file to the trial licensing object. Disposing releases the application library held by the
 * instance.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace VALROTOR
{
    public class ActivationUtility : IDisposable
    {
        #region Singleton
        /// <summary>
        /// Created on the first read of Instance and returned unchanged on every later read.
        /// </summary>
        private static ActivationUtility _instance;
        /// <summary>
        /// Guards the null check and the construction together, so two threads cannot each build an
        /// instance and each run the service install.
        /// </summary>
        private static readonly object _instanceLock = new object();

        #endregion

        #region Dispose pattern

        /// <summary>
        /// Set once Dispose(bool) has run, so any later call returns at once.
        /// </summary>
        bool disposed = false;
        #endregion

        /// <summary>
        /// On Windows this hands off to the FlexNet installer; elsewhere it runs install_fnp.sh
        /// through sh and echoes the script's output to the console. The constructor calls it, so
        /// it runs once for each instance that gets created.
        /// </summary>
        internal static void InstallService()
        {
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                FlexNet.ActivationServiceInstaller.Install();
                return;
            }

            // Standard output is read to the end before WaitForExit, so a child that fills the
            // redirected pipe cannot block while the parent waits on it.
            using (Process p = new Process())
            {
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.FileName = "sh";
                p.StartInfo.Arguments = "install_fnp.sh ./FNPLicensingService";
                p.StartInfo.RedirectStandardOutput = true;
                // The script and the service binary are passed as relative paths, so they resolve
                // against this folder under the conan FlexNet root.
                p.StartInfo.WorkingDirectory = string.Format("{0}/bin/licensingService", CMakeConstants.ConanFlexNetRoot);

                p.Start();
                Console.WriteLine(p.StandardOutput.ReadToEnd());

                p.WaitForExit();
            }
        }

        /// <summary>
        /// Uninstalling has no shell path: on any platform other than Windows it throws
        /// NotSupportedException.
        /// </summary>
        internal void UnInstallService()
        {
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                FlexNet.ActivationServiceInstaller.UnInstall();
                return;
            }

            throw new NotSupportedException("Method only available on windows platforms");
        }

        #region Constructor
        /// <summary>
        /// The service is installed before the library is created, so if the install throws, no
        /// library is ever created.
        /// </summary>
        private ActivationUtility()
        {
            InstallService();
            AppLibrary = FlexNet.CommonLibrary.CreateApplicationLibrary();
        }

        #endregion
        #region Public properties

        /// <summary>
        /// Every read takes the lock, including reads after the instance exists.
        /// </summary>
        public static ActivationUtility Instance
        {
            get
            {
                lock (_instanceLock)
                {
                    if (_instance == null)
                    {
                        _instance = new ActivationUtility();
                    }
                    return _instance;
                }
            }
        }

        #endregion

        #region Private fields and properties

        /// <summary>
        /// Shared by every license specification and trial licensing object built below, and
        /// released in Dispose(true).
        /// </summary>
        internal FlexNet.CommonLibrary AppLibrary { get; private set; }

        /// <summary>
        /// When validOnly is true only valid licenses are loaded; otherwise all of them are.
        /// ForEachProductSpecification always passes false.
        /// </summary>
        private FlexNet.LicenseSpecification GetLicenseSpecifications(bool validOnly)
        {
            FlexNet.LicenseSpecification licSpec = new FlexNet.LicenseSpecification(AppLibrary);
            if (validOnly)
            {
                licSpec.PopulateFromTrustedStorage();
            }
            else
            {
                licSpec.PopulateAllFromTrustedStorage();
            }

            return licSpec;
        }

        /// <summary>
        /// Calls the action for indices 0 to count-1 in order; when there are no products the
        /// action never runs.
        /// </summary>
        private void ForEachProductSpecification(Action<FlexNet.ProductLicenseSpecification> action)
        {
            FlexNet.LicenseSpecification licSpec = GetLicenseSpecifications(false);
            uint productCount = licSpec.GetNumberProducts();
            for (int i = 0; i < productCount; i++)
            {
                var productSpec = licSpec.GetProduct(i);
                action(productSpec);
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Writes one line per product and returns an empty string when storage holds no products.
        /// </summary>
        public string TrustedStorageContents()
        {
            var output = new StringBuilder();
            ForEachProductSpecification((FlexNet.ProductLicenseSpecification productSpec) =>
            {
                output.AppendLine(productSpec.ToString());
            });

            return output.ToString();
        }

        /// <summary>
        /// Keeps product index order and keeps duplicate ids.
        /// </summary>
        public IList<string> GetFulfillmentIds()
        {
            var output = new List<string>();
            ForEachProductSpecification((FlexNet.ProductLicenseSpecification productSpec) =>
            {
                output.Add(productSpec.GetFulfillmentId());
            });

            return output;
        }

        /// <summary>
        /// The existence check makes a missing file surface as ActivationException rather than a
        /// file-open error. The reader is closed once the TextReader overload returns.
        /// </summary>
        public void LocalActivate(string localASRPath)
        {
            if (!File.Exists(localASRPath))
            {
                throw new FlexNet.ActivationException("Unable to find the ASR file");
            }

            using (var readStream = new StreamReader(localASRPath))
                LocalActivate(readStream);
        }

        public void LocalReset(string localASRPath)
        {
            if (!File.Exists(localASRPath))
            {
                throw new FlexNet.ActivationException("Unable to find the ASR file");
            }

            using (var readStream = new StreamReader(localASRPath))
                LocalReset(readStream);
        }

        /// <summary>
        /// The ASR text is added only when RepairLocalTrustedStorage returns true, using a
        /// specification loaded with the currently valid licenses. Any exception from that block is
        /// rethrown as ActivationException carrying only the original message.
        /// </summary>
        public void LocalActivate(TextReader textStream)
        {
            using (FlexNet.TrialLicensing trialLicensing = new FlexNet.TrialLicensing(AppLibrary))
            {
                if (true == trialLicensing.RepairLocalTrustedStorage())
                {
                    try
                    {
                        FlexNet.LicenseSpecification licSpec = new FlexNet.LicenseSpecification(AppLibrary);
                        licSpec.PopulateFromTrustedStorage();
                        trialLicensing.AddASRFromBuffer(licSpec, textStream.ReadToEnd());
                    }
                    catch (Exception E)
                    {
                        throw new FlexNet.ActivationException(E.Message);
                    }
                }
                else
                {
                    throw new FlexNet.ActivationException("Local trusted storage state does not allow to activate the ASR.");
                }
            }
        }

        /// <summary>
        /// Follows the same repair-then-load steps as LocalActivate(TextReader), but calls
        /// ResetASRFromBuffer on the ASR text.
        /// </summary>
        public void LocalReset(TextReader textStream)
        {
            using (FlexNet.TrialLicensing trialLicensing = new FlexNet.TrialLicensing(AppLibrary))
            {
                if (true == trialLicensing.RepairLocalTrustedStorage())
                {
                    try
                    {
                        FlexNet.LicenseSpecification licSpec = new FlexNet.LicenseSpecification(AppLibrary);
                        licSpec.PopulateFromTrustedStorage();
                        trialLicensing.ResetASRFromBuffer(licSpec, textStream.ReadToEnd());
                    }
                    catch (Exception E)
                    {
                        throw new FlexNet.ActivationException(E.Message);
                    }
                }
                else
                {
                    throw new FlexNet.ActivationException("Local trusted storage state does not allow to reset the ASR.");
                }
            }
        }
        #endregion
        #region IDisposable implementation
        /// <summary>
        /// SuppressFinalize stops the finalizer from running after the library has been released
        /// here.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// When called from the finalizer (disposing false), AppLibrary is left alone because it
        /// may already have been finalized; only the flag is set.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }
            if (disposing)
            {
                if (AppLibrary != null)
                    AppLibrary.Dispose();
            }
            disposed = true;
        }

        /// <summary>
        /// Reaches Dispose(false), which only marks the instance as disposed.
        /// </summary>
        ~ActivationUtility()
        {
            this.Dispose(false);
        }

        #endregion //IDisposable implementation
    }
}
