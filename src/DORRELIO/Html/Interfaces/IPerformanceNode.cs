namespace DORRELIO.Html.Interfaces
{
    /// <summary>
    /// Describes an operation whose cost a performance monitor measures.
    /// </summary>
    public interface IPerformanceNode
    {
    }
}
