namespace FentaNex.Sys
{
    /// <summary>
    /// Sort direction: Asc for ascending, Desc for descending.
    /// </summary>
    public enum ESortOrder
    {
        Asc,
        Desc
    }
} // End Namespace FentaNex.Sys 
