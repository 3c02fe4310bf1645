namespace VALROTOR
{
    /// <summary>
    /// Base of every specification a feature can hold.
    /// </summary>
    public interface IFeatureSpecification
    {
    }
}
