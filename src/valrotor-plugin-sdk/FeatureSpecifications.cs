/*
 * Holds the read-only values that Feature stores, one class per specification interface, each
 * keyed under that interface.
 */
using System;

namespace VALROTOR
{
    internal class TimeBoundedSpecification : ITimeBoundedSpecification
    {
        public TimeBoundedSpecification(DateTime licenseExpires)
        {
            ExpirationDate = licenseExpires;
        }

        /// <summary>
        /// Set once at construction; ToString formats it as a long date using the current culture.
        /// </summary>
        public DateTime ExpirationDate { get; }

        public override string ToString()
        {
            return $"Expires: {this.ExpirationDate.ToLongDateString()}";
        }
    }

    internal class VersionInfoSpecification : IVersionInfoSpecification
    {
        public VersionInfoSpecification(string version, string info)
        {
            Version = version;
            Info = info;
        }

        public string Version { get; }

        public string Info { get; }

        public override string ToString()
        {
            return $"Version: {this.Version}, Info: {this.Info}";
        }
    }

    /// <summary>
    /// The short native value is cast straight to the enum, so codes missing from the enum are kept
    /// as plain numbers.
    /// </summary>
    internal class HostidSpecification : IHostidSpecification
    {
        public HostidSpecification(short hostidType)
        {
            HostidType = (FlexNet.HostidTypes)hostidType;
        }

        public FlexNet.HostidTypes HostidType { get; }

        public override string ToString()
        {
            return $"HostidType: {this.HostidType}";
        }
    }

    /// <summary>
    /// Does not override ToString, so printing it gives the type name.
    /// </summary>
    internal class CountedSpecification : ICountedSpecification
    {
        public CountedSpecification(int maxNumTokens, int totalTokensInUse)
        {
            MaxNumTokens = maxNumTokens;
            TotalTokensInUse = totalTokensInUse;
        }

        public int MaxNumTokens { get; }
        public int TotalTokensInUse { get; }
    }

    /// <summary>
    /// Has no members: its presence alone marks a feature as uncounted.
    /// </summary>
    internal class UncountedSpecification : IUncountedSpecification
    {
    }
}
