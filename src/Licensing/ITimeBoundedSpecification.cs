using System;

namespace VALROTOR
{
    /// <summary>
    /// Exposes the expiration date for features, if any.
    /// </summary>
    public interface ITimeBoundedSpecification : IFeatureSpecification
    { 
        /// <summary>
        /// DateTime is non-nullable, so a feature without expiry must still return some value.
        /// </summary>
        DateTime ExpirationDate { get; }
    }
}
