namespace ME.Xml.Rss
{
	/// <summary>
	/// Summary description for OpenSearch.
	/// </summary>
	public class OpenSearch
	{
		/// <summary>
		/// Holds no state; calling Load has no effect.
		/// </summary>
		public OpenSearch()
		{
		}
		
		public void Load()
		{			
		}		
	}
}
