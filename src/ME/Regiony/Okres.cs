/*
 * Holds one Okres row loaded from an OleDb data reader and resolves its Kraj lazily through the
 * Manager given to the constructor. The other values are read-only after Load.
 */
namespace ME.Regiony
{
	public class Okres
	{
		public Okres(Manager manager)
		{
			this.Manager = manager;
		}
		public void Load(System.Data.OleDb.OleDbDataReader reader)
		{
			nID_Okres = (int)reader["ID_Okres"];
			nID_Kraj = (int)reader["ID_Kraj"];
			strNazevOkresu = reader["NazevOkresu"] as string;
			nPoradi = (int)reader["Poradi"];
		}

		private int nID_Okres = 0;
		public int ID_Okres{ get {return nID_Okres;}}
		
		private int nID_Kraj = 0;
		public int ID_Kraj{ get {return nID_Kraj;}}
		
		private string strNazevOkresu = null;
		public string NazevOkresu{ get { return strNazevOkresu; } }
		
		private int nPoradi = 0;
		public int Poradi{ get { return nPoradi; } }
		
		private Kraj kraj = null;
		public Kraj Kraj
		{
			get
			{
				// The Kraj is fetched once by nID_Kraj, so Load must run first. A null result is
				// not cached, so the lookup repeats on every read until the Manager returns one.
				if (this.kraj == null) this.kraj = this.Manager.GetKraj(this.nID_Kraj);
				return this.kraj;
			}
		}
		private Manager Manager
		{
			get;
		}
	}
}
