/*
 * Holds one Ulice row, filled from an OleDb data reader by Load or set through its properties.
 * PostaPSC.GetObce uses its ID_Obce to work out which obce a PSC covers.
 */
namespace ME.Regiony
{
	public class Ulice
	{
		public Ulice()
		{
		}
		public void Load(System.Data.OleDb.OleDbDataReader reader)
		{
			// A DBNull in an int column makes this unboxing throw, whereas a DBNull NazevUlice
			// simply stays null.
			nID_Ulice = (int)reader["ID_Ulice"];
			nID_Obce = (int)reader["ID_Obce"];
			strNazevUlice = reader["NazevUlice"] as string;
		}

		private int nID_Ulice = 0;
		public int ID_Ulice { get { return nID_Ulice; } set { nID_Ulice = value; } }
		
		private int nID_Obce = 0;
		public int ID_Obce { get { return nID_Obce; } set { nID_Obce = value; } }
		
		private string strNazevUlice = null;
		public string NazevUlice { get { return strNazevUlice; } set { strNazevUlice = value; } }
	}
}
