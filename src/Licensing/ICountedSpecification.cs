namespace VALROTOR
{
    /// <summary>
    /// Flexnet terms it as: Counted. Reprise terms it as: Concurrent
    /// </summary>
    public interface ICountedSpecification : IFeatureSpecification
    {
        /// <summary>
        /// Both are plain ints, and nothing here keeps TotalTokensInUse between zero and
        /// MaxNumTokens.
        /// </summary>
        int MaxNumTokens { get; } 
        int TotalTokensInUse { get; }
    }
}
