/*
 * Tests exercise the static LicenseCheck facade against licence lines written to a per-test temp
 * folder. They check which FlexException subclass a failed checkout throws and what Feature it
 * carries, and the order in which licence sources are tried and logged. They also cover releasing
 * features on Cleanup, the obsolete calls, and how FlexExceptionFactory maps return codes. The
 * constructor and Dispose both call Cleanup, and Dispose also resets the static WarningAsException
 * flag, so no state crosses from one test to the next. Parallel runs are disabled for the whole
 * assembly because that state is shared.
 */
using System;
using System.IO;
using VALROTOR.FlexNet;
using Xunit;

// LicenseCheck is static and process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VALROTOR.Tests
{
    public sealed class LicenseCheckTests : IDisposable
    {
        /// <summary>
        /// Demo is a permanent, uncounted 2.0 line with INFO text. Old is a 1.0 line dated
        /// 01-jan-2020 with a count of 5.
        /// </summary>
        private const string DemoLine = "FEATURE Demo asglmd 2.0 permanent uncounted HOSTID=DEMO INFO=\"demo licence\" SIGN=0";
        private const string ExpiredLine = "INCREMENT Old asglmd 1.0 01-jan-2020 5 HOSTID=ANY SIGN=0";

        private readonly string _folder = Directory.CreateTempSubdirectory("valrotor-").FullName;

        public LicenseCheckTests()
        {
            // Cleanup runs before each test as well as after it.
            LicenseCheck.Cleanup();
        }

        public void Dispose()
        {
            LicenseCheck.Cleanup();
            FlexException.WarningAsException = false;
            Directory.Delete(_folder, true);
        }

        private string Write(string name, params string[] lines)
        {
            string path = Path.Combine(_folder, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        [Fact]
        public void CheckoutLicenseThrowsTheExceptionOfTheCodeWithTheReportedFeature()
        {
            LicenseCheck.LicenseFilePath = Write("license.dat", DemoLine, ExpiredLine);

            // An unknown feature still yields a Feature on the exception, with LicenseType.None
            // and neither a counted nor an uncounted specification.
            var noFeature = Assert.Throws<FlexNoFeatureException>(() => LicenseCheck.CheckoutLicense("Other", "1.0", 1));
            Assert.Equal(LicenseType.None, noFeature.Feature.LicenseType);
            Assert.False(noFeature.Feature.Has<ICountedSpecification>() || noFeature.Feature.IsUncounted);

            // The expired line still has its date and its count of 5 parsed into the Feature.
            var expired = Assert.Throws<FlexExpiredFeatureException>(() => LicenseCheck.CheckoutLicense("Old", "1.0", 1));
            Assert.Equal(new DateTime(2020, 1, 1), expired.ExpirationDate);
            Assert.Equal(5, expired.Feature.Get<ICountedSpecification>().MaxNumTokens);
            Assert.False(expired.Feature.IsDemo || expired.Feature.IsUncounted);

            // The supported version reported is the version field of the Demo line.
            var version = Assert.Throws<FlexVersionNotSupportedException>(() => LicenseCheck.CheckoutLicense("Demo", "2.1", 1));
            Assert.Equal("2.0", version.SupportedVersion);
            // Raising ServerLongGone directly with the Demo feature shows that this code also maps
            // to FlexVersionNotSupportedException, with its own error name and message.
            var serverLongGone = Assert.Throws<FlexVersionNotSupportedException>(() => FlexExceptionFactory.RaiseExceptionOrWarning(ReturnCodes.FlexNet_ServerLongGone, version.Feature));
            Assert.Equal("LM_SERVLONGGONE", serverLongGone.ErrorName);
            Assert.Equal("Version not supported at server end.", serverLongGone.Message);

            // Version 2.0.0 ends in LM_BADCODE with an empty function name. The Feature is not
            // licensed, yet its parsed fields remain readable: demo, uncounted,
            // UnservedCertificate, the INFO text, and no time-bounded specification.
            var badCode = Assert.Throws<FlexException>(() => LicenseCheck.CheckoutLicense("Demo", "2.0.0", 1));
            Assert.Equal("LM_BADCODE", badCode.ErrorName);
            Assert.Equal(string.Empty, badCode.FunctionName);
            Assert.False(badCode.Feature.IsLicensed);
            Assert.True(badCode.Feature.IsDemo && badCode.Feature.IsUncounted);
            Assert.Equal(LicenseType.UnservedCertificate, badCode.Feature.LicenseType);
            Assert.Equal("demo licence", badCode.Feature.Get<IVersionInfoSpecification>().Info);
            Assert.Null(badCode.Feature.Get<ITimeBoundedSpecification>());
        }

        [Fact]
        public void AMissingLicenseFileIsRefusedBeforeTheNativeCore()
        {
            // The file does not exist. CheckoutLicense throws, TryCheckoutLicense returns false
            // with a null feature, and IsLicenseAvailable returns false.
            LicenseCheck.LicenseFilePath = Path.Combine(_folder, "missing.dat");

            Assert.Throws<FlexNoLicenseFileException>(() => LicenseCheck.CheckoutLicense("Demo", "2.0", 1));
            Assert.False(LicenseCheck.TryCheckoutLicense("Demo", "2.0", 1, out Feature feature));
            Assert.Null(feature);
            Assert.False(LicenseCheck.IsLicenseAvailable("Demo", "2.0"));
        }

        [Fact]
        public void TheInternalLicenseIsTriedBeforeTheLicenseFileAndBothAreLogged()
        {
            string log = Path.Combine(_folder, "debug.log");
            LicenseCheck.LicenseDebugPath = log;
            LicenseCheck.LicenseFilePath = Write("license.dat", "FEATURE Demo asglmd 2.0 permanent 3 SIGN=0");
            // Each source writes one log line. For Demo 2.0 the internal string refuses with -21
            // and the file with -8, and the exception's feature shows the file's count of 3. For
            // Other 1.0 the internal string refuses with -8 and the file with -5, which surfaces
            // as FlexNoFeatureException.
            LicenseCheck.SetInternalLicenseString("FEATURE Demo asglmd 2.0 permanent 1 SIGN=0");
            LicenseCheck.SetInternalLicenseString("FEATURE Other asglmd 1.0 permanent 1 SIGN=0");
            LicenseCheck.AppendInternalLicenseString("INCREMENT Demo asglmd 1.0 permanent 1 SIGN=0");

            var e = Assert.Throws<FlexException>(() => LicenseCheck.CheckoutLicense("Demo", "2.0", 1));
            Assert.Equal(3, e.Feature.Get<ICountedSpecification>().MaxNumTokens);

            // A count of 0 still goes through both sources and both log lines.
            Assert.Throws<FlexNoFeatureException>(() => LicenseCheck.CheckoutLicense("Other", "1.0", 0));
            string[] lines = File.ReadAllLines(log);
            Assert.Equal(4, lines.Length);
            Assert.Contains("internal licence string: refused (-21)", lines[0]);
            Assert.Contains(LicenseCheck.LicenseFilePath + ": refused (-8)", lines[1]);
            Assert.Contains("Other from the internal licence string: refused (-8)", lines[2]);
            Assert.Contains("Other from " + LicenseCheck.LicenseFilePath + ": refused (-5)", lines[3]);
        }

        [Fact]
        public void DisposingTheJobChecksInItsFeaturesButNotTheInformationOnes()
        {
            LicenseCheck.LicenseFilePath = Write("license.dat", DemoLine);
            // The count-1 feature is released by Cleanup; the count-0 feature is not and stays
            // usable.
            Feature counted = Assert.Throws<FlexException>(() => LicenseCheck.CheckoutLicense("Demo", "2.0", 1)).Feature;
            Feature infoOnly = Assert.Throws<FlexException>(() => LicenseCheck.CheckoutLicense("Demo", "2.0", 0)).Feature;
            counted.KeepAlive = true;
            Assert.True(counted.KeepAlive);

            LicenseCheck.Cleanup();

            // Cleanup clears KeepAlive, and any later property read on the released feature throws
            // InvalidOperationException.
            Assert.False(counted.KeepAlive);
            Assert.Throws<InvalidOperationException>(() => counted.IsUncounted);
            Assert.True(infoOnly.IsUncounted);
            // An information-only feature is released only by its own Dispose.
            infoOnly.Dispose();
            Assert.Throws<InvalidOperationException>(() => infoOnly.IsUncounted);
        }

#pragma warning disable CS0612, CS0618 // the legacy calls are obsolete
        [Fact]
        public void TheLegacyCallsReportTheLicenseLineBeforeTheyThrow()
        {
            string path = Write("license.dat", ExpiredLine);

            // The obsolete Checkout fills LicenseVersion, LicenseExpires, InfoString and
            // StatusMessage from the licence line even when it throws.
            Assert.Throws<FlexExpiredFeatureException>(() => LicenseCheck.Checkout("Old", "1.0", 1, null, path));
            Assert.Equal("1.0", LicenseCheck.LicenseVersion);
            Assert.Equal(new DateTime(2020, 1, 1), DateTime.Parse(LicenseCheck.LicenseExpires));
            Assert.Equal(string.Empty, LicenseCheck.InfoString);
            Assert.Contains("Old from " + path, LicenseCheck.StatusMessage);

            // HasLicense and Checkin return false after the failed checkout. Init and SingleJob
            // still work afterwards, and InitializationReport says every checkout is refused.
            Assert.False(LicenseCheck.HasLicense("Old", "1.0"));
            Assert.False(LicenseCheck.Checkin("Old"));
            LicenseCheck.Init();
            LicenseCheck.SingleJob = true;
            Assert.True(LicenseCheck.SingleJob);
            Assert.Contains("every checkout is refused", LicenseCheck.InitializationReport);
        }
#pragma warning restore CS0612, CS0618

        [Fact]
        public void TheFactoryWarnsOnPositiveCodesAndThrowsTheRegisteredClassOfNegativeOnes()
        {
            // NoError returns null, and a positive code returns a FlexWarning with a description
            // and function name. A negative code throws its registered subclass, or a plain
            // FlexException carrying the error name when the code has none.
            Assert.Null(FlexExceptionFactory.RaiseExceptionOrWarning(ReturnCodes.FlexNet_NoError));
            FlexWarning? warning = FlexExceptionFactory.RaiseExceptionOrWarning(ReturnCodes.FlexInit_LicensingServiceNotInstalled);
            Assert.Equal("The FlexNet Licensing Service is not installed.", warning.Value.Description);
            Assert.Equal("lc_flexinit", warning.Value.FunctionName);

            Assert.Throws<FlexNoLicenseFileException>(() => FlexExceptionFactory.RaiseExceptionOrWarning(ReturnCodes.FlexNet_NoConfFile));
            var unregistered = Assert.Throws<FlexException>(() => FlexExceptionFactory.RaiseExceptionOrWarning(ReturnCodes.FlexNet_MaxUsers));
            Assert.Equal("LM_MAXUSERS", unregistered.ErrorName);

            // With WarningAsException set, the same positive code throws instead; Dispose resets
            // the flag for later tests.
            FlexException.WarningAsException = true;
            Assert.Throws<FlexException>(() => FlexExceptionFactory.RaiseExceptionOrWarning(ReturnCodes.FlexInit_LicensingServiceNotInstalled));
        }
    }
}
