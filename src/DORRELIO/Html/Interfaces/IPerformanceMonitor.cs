/*
 * Declares a single-method contract that maps an IPerformanceNode to an IPerformanceHit.
 */
namespace DORRELIO.Html.Interfaces
{
    public interface IPerformanceMonitor
    {
        IPerformanceHit PerformanceHit(IPerformanceNode performanceNode);
    }
}
