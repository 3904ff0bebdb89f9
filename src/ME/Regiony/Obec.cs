/*
 * Holds one Obec row, filled from an OleDb data reader or set through its properties. Its ID_Okres
 * is what PostaPSC.GetOkresy groups obce by.
 */
namespace ME.Regiony
{
	public class Obec
	{
		public Obec()
		{
		}
		public void Load(System.Data.OleDb.OleDbDataReader reader)
		{
			// The int columns must come back as Int32, since the direct unboxing cast throws on
			// DBNull or on any other numeric type.
			nID_Obec = (int)reader["ID_Obec"];
			nID_Okres = (int)reader["ID_Okres"];
			strNazevObce = reader["NazevObce"] as string;
		}

		private int nID_Obec = 0;
		public int ID_Obec { get { return nID_Obec; } set { nID_Obec = value; } }
		
		private int nID_Okres = 0;
		public int ID_Okres { get { return nID_Okres; } set { nID_Okres = value; } }
		
		private string strNazevObce = null;
		public string NazevObce { get { return strNazevObce; } set { strNazevObce = value; } }
	}
}
