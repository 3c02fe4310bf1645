/*
 * Adds the FlexNet host identifier type to a feature specification.
 */
namespace VALROTOR
{
    using VALROTOR.FlexNet;

    internal interface IHostidSpecification : IFeatureSpecification
    {
        HostidTypes HostidType { get; }
    }
}
