/*
 * Tests drive the ActivationUtility singleton and CommonLibrary against a storage file that a
 * native environment variable points to, checking the text report, the list of fulfillment ids and
 * the messages of ActivationException. A class fixture creates the singleton once, capturing what
 * is written to Console.Out while it is created, and disposes it after all tests of the class have
 * run. Each test gets its own temp folder, deleted in Dispose. UseTrustedStorage writes the wanted
 * records there before the call under test.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using VALROTOR.FlexNet;
using Xunit;

namespace VALROTOR.Tests
{
    /// <summary>
    /// Starts the ActivationUtility singleton once, keeping what its service install printed, and disposes it last.
    /// </summary>
    public sealed class ActivationUtilityFixture : IDisposable
    {
        public string InstallOutput { get; }

        /// <summary>
        /// Console.Out is swapped only around the Instance access so the install text lands in
        /// InstallOutput. The finally block restores the console even if creation throws; otherwise
        /// later output would go to the discarded writer.
        /// </summary>
        public ActivationUtilityFixture()
        {
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                // The discard only forces the singleton to be created.
                _ = ActivationUtility.Instance;
            }
            finally
            {
                Console.SetOut(console);
            }
            InstallOutput = output.ToString();
        }

        public void Dispose()
        {
            ActivationUtility.Instance.Dispose();
        }
    }

    public sealed class ActivationUtilityTests : IClassFixture<ActivationUtilityFixture>, IDisposable
    {
        private readonly ActivationUtilityFixture _fixture;
        /// <summary>
        /// xUnit builds a new test class instance per test, so every test starts with an empty
        /// folder of its own.
        /// </summary>
        private readonly string _folder = Directory.CreateTempSubdirectory("valrotor-").FullName;

        // The native core reads the process environment, which Environment.SetEnvironmentVariable leaves alone.
        [DllImport("libc", EntryPoint = "setenv")]
        private static extern int SetNativeEnvironmentVariable(string name, string value, int overwrite);

        public ActivationUtilityTests(ActivationUtilityFixture fixture)
        {
            _fixture = fixture;
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Lines are written as given, so a call with no lines leaves an empty file. The overwrite
        /// argument 1 replaces the path that an earlier test set.
        /// </summary>
        private void UseTrustedStorage(params string[] lines)
        {
            string path = Path.Combine(_folder, "storage.txt");
            File.WriteAllLines(path, lines);
            SetNativeEnvironmentVariable("VALROTOR_TRUSTED_STORAGE", path, 1);
        }

        [Fact]
        public void InstanceRunsTheLicensingServiceInstallerOfTheFlexNetPackage()
        {
            Assert.Contains("install_fnp.sh stand-in: FlexNet licensing service ./FNPLicensingService", _fixture.InstallOutput);
        }

        [Fact]
        public void TrustedStorageContentsListsEveryRecordInOrder()
        {
            // Records are key=value lines separated by a blank line. Going by the assertions, the
            // first record prints FULLY TRUSTED, SERVED ACTIVATION and ENABLED. The second prints
            // **BROKEN**RESTORE, TIME, UNKNOWN and **DISABLED**, and every key it lacks shows as
            // NONE.
            UseTrustedStorage(
                "fulfillment=FID-1", "entitlement=ENT-1", "product=VALROTOR", "expires=permanent", "trust=7", "type=4", "disabled=0",
                "feature=FEATURE Demo asglmd 2.0 permanent uncounted SIGN=0", "feature=INCREMENT Old asglmd 1.0 permanent 5 SIGN=0",
                "",
                "fulfillment=FID-2", "expires=15-jan-2030", "trust=2", "type=9", "disabled=1");

            string contents = ActivationUtility.Instance.TrustedStorageContents();

            Assert.Contains("Trust Flags: FULLY TRUSTED\n", contents);
            Assert.Contains("Fulfillment Type: SERVED ACTIVATION\nStatus: ENABLED\nFulfillment ID: FID-1\nEntitlement ID: ENT-1\n" +
                "Product ID: VALROTOR\nSuite ID: NONE\nExpiration date: PERMANENT\n" +
                "Feature line(s):\nFEATURE Demo asglmd 2.0 permanent uncounted SIGN=0\nINCREMENT Old asglmd 1.0 permanent 5 SIGN=0\n", contents);
            // The expected date is formatted with dd-MMM-yyyy under the current culture rather
            // than copied from the input text.
            Assert.Contains("Trust Flags: **BROKEN**RESTORE, TIME\nFulfillment Type: UNKNOWN\nStatus: **DISABLED**\nFulfillment ID: FID-2\n" +
                "Entitlement ID: NONE\nProduct ID: NONE\nSuite ID: NONE\nExpiration date: " + new DateTime(2030, 1, 15).ToString("dd-MMM-yyyy") +
                "\nFeature line(s):\nNONE\n", contents);
            Assert.Equal(new[] { "FID-1", "FID-2" }, ActivationUtility.Instance.GetFulfillmentIds());

            // An empty storage file gives an empty report and no ids rather than an exception.
            UseTrustedStorage();
            Assert.Equal(string.Empty, ActivationUtility.Instance.TrustedStorageContents());
            Assert.Empty(ActivationUtility.Instance.GetFulfillmentIds());
        }

        [Fact]
        public void DisposeAfterCloseHandleDoesNotCloseTheActivationHandleAgain()
        {
            // The test passes only if Dispose does not throw after an explicit CloseHandle.
            CommonLibrary library = CommonLibrary.CreateApplicationLibrary();
            library.CloseHandle();
            library.Dispose();
        }

        [Fact]
        public void LocalActivateAndLocalResetEndInTheRefusalOfTheAsr()
        {
            UseTrustedStorage("fulfillment=FID-1", "trust=7");
            string asr = Path.Combine(_folder, "trial.asr");
            File.WriteAllText(asr, "<ASR/>");
            const string refused = "Failed to add ASR to trusted storage.";

            // Both the path and the reader overloads are exercised. ASR text gives the refusal, an
            // empty reader gives the invalid-parameter message, and a missing path gives the
            // not-found message.
            Assert.Equal(refused, Assert.Throws<ActivationException>(() => ActivationUtility.Instance.LocalActivate(asr)).Message);
            Assert.Equal(refused, Assert.Throws<ActivationException>(() => ActivationUtility.Instance.LocalReset(new StringReader("<ASR/>"))).Message);
            Assert.Equal("Error caused by an invalid parameter in the function.",
                Assert.Throws<ActivationException>(() => ActivationUtility.Instance.LocalActivate(new StringReader(""))).Message);
            Assert.Equal("Unable to find the ASR file",
                Assert.Throws<ActivationException>(() => ActivationUtility.Instance.LocalReset(Path.Combine(_folder, "missing.asr"))).Message);
        }
    }
}
