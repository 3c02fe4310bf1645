using System;

namespace VALROTOR
{
    /// <summary>
    /// Exposes the version and info string for those features that have them; it is up
    /// to the application to determine what a given feature's versioning means, and how
    /// to read the contents of the Info field. 
    /// </summary>
    public interface IVersionInfoSpecification : IFeatureSpecification
    {
        /// <summary>
        /// Kept as a string so that the application decides how versions compare.
        /// </summary>
        string Version { get; }
        string Info { get; }
    }
}
