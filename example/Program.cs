/*
 * Parses the command-line arguments, sets the licence file path, checks out the requested feature
 * and prints its licence type, checkout report and details; on a FlexException it prints the error
 * and any feature attached to it.
 */
using System;
using VALROTOR.FlexNet;

namespace VALROTOR.Example
{
    /// <summary>
    /// Checks out a feature the way a VALROTOR plug-in does:
    /// Example &lt;licence file&gt; &lt;feature&gt; &lt;version&gt; [count]
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // With fewer than three arguments it prints usage and returns exit code 2 before
            // touching the licence code.
            if (args.Length < 3)
            {
                Console.WriteLine("usage: Example <licence file> <feature> <version> [count]");
                return 2;
            }

            LicenseCheck.LicenseFilePath = args[0];
            try
            {
                // Count defaults to 0 when omitted; a non-numeric fourth argument makes int.Parse
                // throw FormatException, which the catch below does not handle.
                Feature feature = LicenseCheck.CheckoutLicense(args[1], args[2], args.Length > 3 ? int.Parse(args[3]) : 0);
                Console.WriteLine("Licensed: " + feature.LicenseType);
                Console.WriteLine(feature.CheckoutReport);
                Console.Write(feature);
            }
            catch (FlexException e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
                if (e.Feature != null)
                {
                    Console.WriteLine(e.Feature.CheckoutReport);
                    Console.Write(e.Feature);
                }
            }
            // Runs after both success and a caught FlexException, so the exit code is 0 in either
            // case.
            Console.Write(ActivationUtility.Instance.TrustedStorageContents());
            return 0;
        }
    }
}
