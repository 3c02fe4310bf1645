namespace VALROTOR
{
    /// <summary>
    /// Flexnet terms it as: Uncounted
    /// </summary>
    public interface IUncountedSpecification : IFeatureSpecification
    {
    }
}
