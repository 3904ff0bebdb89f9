namespace DORRELIO.Html.Interfaces
{
    /// <summary>
    /// One running measurement started by IPerformanceMonitor.PerformanceHit; disposing it ends
    /// the measurement.
    /// </summary>
    public interface IPerformanceHit : System.IDisposable
    {
    }
}
