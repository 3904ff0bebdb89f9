/*
 * Pairs an Akce ID with the name of its database.
 */
namespace FentaNex.Types
{
	public class AkceMultiweb
	{
		public AkceMultiweb()
		{
		
		}

		public string DBName			{ get; set; }
		public int ID			{ get; set; }
	}
}
