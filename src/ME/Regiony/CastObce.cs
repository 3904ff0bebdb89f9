/*
 * Holds one CastObce row read from an OleDb data reader. Only Load sets its values, which are
 * exposed through read-only properties and stay 0 or null until then.
 */
namespace ME.Regiony
{
	public class CastObce
	{
		public CastObce()
		{
		}
		public void Load(System.Data.OleDb.OleDbDataReader reader)
		{
			// A DBNull in either int column makes the unboxing cast throw, while a DBNull name
			// becomes null through the as cast.
			nID_CastObce = (int)reader["ID_CastObce"];
			nID_Obec = (int)reader["ID_Obec"];
			strNazevCastiObce = reader["NazevCastiObce"] as string;
		}

		private int nID_CastObce = 0;
		public int ID_CastObce{ get {return nID_CastObce;}}

		private int nID_Obec = 0;
		public int ID_Obec{ get {return nID_Obec;}}
		
		private string strNazevCastiObce = null;
		public string NazevCastiObce{ get { return strNazevCastiObce; } }
	}
}
