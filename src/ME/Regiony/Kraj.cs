/*
 * Holds one Kraj row, either filled from an OleDb data reader by Load or set directly through its
 * read-write properties.
 */
namespace ME.Regiony
{
	public class Kraj
	{
		public Kraj()
		{
		}
		public void Load(System.Data.OleDb.OleDbDataReader reader)
		{
			nID_Kraj = (int)reader["ID_Kraj"];
			strNazevKraje = reader["NazevKraje"] as string;
		}

		private int nID_Kraj = 0;
		public int ID_Kraj{ get { return nID_Kraj; } set { nID_Kraj = value; } }
		
		private string strNazevKraje = null;
		public string NazevKraje{ get { return strNazevKraje; } set { strNazevKraje = value; } }
	}
}
