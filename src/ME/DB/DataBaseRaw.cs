using System.Collections.Generic;
using System.Data.OleDb;

namespace ME.DB
{
	/// <summary>
	/// Jedna tabulka databáze Access (.mdb), čtená přes OleDb. Select a SelectAll vrací tentýž
	/// reader, který při procházení stojí postupně na každém řádku; spojení se zavře po dočtení
	/// nebo po opuštění foreach.
	/// </summary>
	public class DataBaseRaw
	{
		private readonly string strDatabaseFile;
		private readonly string strTable;

		public DataBaseRaw(string strDatabaseFile, string strTable)
		{
			this.strDatabaseFile = strDatabaseFile;
			this.strTable = strTable;
		}

		/// <summary>
		/// strWhere je podmínka WHERE v syntaxi Accessu (řetězce v uvozovkách).
		/// </summary>
		public IEnumerable<OleDbDataReader> Select(string strWhere)
		{
			return Read("SELECT * FROM [" + strTable + "] WHERE " + strWhere);
		}

		public IEnumerable<OleDbDataReader> SelectAll()
		{
			return Read("SELECT * FROM [" + strTable + "]");
		}

		private IEnumerable<OleDbDataReader> Read(string strSql)
		{
			using (OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strDatabaseFile))
			{
				connection.Open();
				using (OleDbCommand command = new OleDbCommand(strSql, connection))
				using (OleDbDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
						yield return reader;
				}
			}
		}
	}
}
