/*
 * Static helpers for building SQL safely by hand. Whitelist checks cover server, database, table,
 * column and parameter names that other code concatenates into SQL text, and each throws on an
 * empty name or the first disallowed character. Value helpers turn null and DateTime.MinValue into
 * DBNull. Other helpers build numbered parameter lists and integrated-security connection strings,
 * and read the server and database names back out of such strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using FentaNex.Collections.Generic;
using FentaNex.IO;
using FentaNex.Sys;

namespace FentaNex.Data.Sql
{
	public static class SQLUtils
	{
		#region Popisy struktury DB tabulek

		/// <summary>
		/// Only these exact spellings pass; case and spacing matter, so "decimal(18,4)" without the
		/// space throws.
		/// </summary>
		public static void CheckColumnType(string strColumnType)
		{
			switch (strColumnType)
			{
				case "int":
				case "bit":
				case "decimal(18, 4)":
				case "decimal(18, 2)":
				case "nvarchar(64)":
				case "nvarchar(MAX)":
					return;
				default:
					throw new Exception("Nedefinovaný typ sloupce: " + strColumnType);
			}
		}

		/// <summary>
		/// An empty description gives (null, false). Otherwise the trimmed text must match a listed
		/// value, so "  int? " returns ("int?", false), "NoAutogen" returns (null, true), and
		/// anything else throws.
		/// </summary>
		public static (string strClassType, bool bNoAutogen) GetTypeNameFromDescription(string strDescription)
		{
			if (strDescription.IsEmpty()) return (null, false);

			strDescription = strDescription.Trim();

			switch (strDescription.Trim())
			{
				case "decimal?":
				case "int?":
				case "datetime?":
					return (strDescription, false);

				case "NoAutogen":
					return (null, true);

				default:
					throw new Exception("Neznámý deskriptor");
			}
		}
		#endregion


		/// <summary>
		/// Produces two parallel arrays in the dictionary's enumeration order, and a null
		/// dictionary gives two empty arrays. DateTime.MinValue is stored as DBNull, and other
		/// dates are compared against SqlDateTime's lower bound before being accepted.
		/// </summary>
		public static void SplitToNamesAndValues(this IDictionary<string, object> dict, out string[] arrKeys, out object[] arrValues)
		{
			List<string> lstKeys = new List<string>();
			List<object> lstValues = new List<object>();

			if (dict != null)
			{
				foreach (var d in dict)
				{
					object objValue = d.Value;

					if (objValue is DateTime)
					{
						DateTime dt = (DateTime)objValue;

						if (dt == DateTime.MinValue)
						{
							objValue = DBNull.Value;
						}
						else
						{
							if ((SqlDateTime)dt < SqlDateTime.MinValue)
							{
								throw new Exception("Příliš nízké datum pro uložení do databáze: " + dt.ToDateStringCZ());
							}
						}
					}


					lstKeys.Add(d.Key);
					lstValues.Add(objValue);
				} // foreach
			}


			arrKeys = lstKeys.ToArray();
			arrValues = lstValues.ToArray();
		}

		
		public static string FinalizeSqlForDebugONLY(string strSQL, IDictionary<string, object> arrSQLParams)
		{
			if (arrSQLParams != null)
			{
				foreach (var kv in arrSQLParams) strSQL = strSQL.Replace(kv.Key, kv.Value.ToString());
			}

			return strSQL;
		}

		/// <summary>
		/// The dictionary keys have no '@'; SQLParamString holds the matching '@' placeholders
		/// joined by commas.
		/// </summary>
		public class SQLParams
		{
			public SafeDictionary<string, object> DictParams { get; set; }
			public string SQLParamString { get; set; }
		}

		public static SQLParams CreateSqlParamArray<T>(IEnumerable<T> arrData)
		{
			List<T> lstData = arrData.ToList();
			List<string> lstParam = new List<string>();

			SQLParams sqlParams = new SQLParams() { DictParams = new SafeDictionary<string, object>() };


			for (int i = 0; i < lstData.Count; i++)
			{
				T item = lstData[i];
				string strParam = String.Format("p{0}", i + 1);

				lstParam.Add("@" + strParam);
				sqlParams.DictParams.Add(strParam, item);
			}


			sqlParams.SQLParamString = lstParam.JoinStrings(",");
			return sqlParams;
		}

		public static string CreateConnectionString(string strServerName, string strDBName)
		{
			// Values are inserted without escaping. Each value is followed by ';', which the two
			// Get…FromConnectionString parsers rely on to find its end, e.g. "server=db1;
			// database=Sales; Integrated Security=true;".
			return "server=" + strServerName + "; database=" + strDBName + "; Integrated Security=true;";
		}





		public static string GetSQLServerNameFromConnectionString(string strConnectionString)
		{
			return strConnectionString.ParseBetween("server=", ";");
		}

		public static string GetDBNameFromConnectionString(string strConnectionString)
		{
			return strConnectionString.ParseBetween("database=", ";");
		}


		/// <summary>
		/// Allows letters, digits, '_', '-', '.' and '\'. An empty or whitespace-only name throws.
		/// </summary>
		public static void CheckServerName(string strSQLServerName)
		{
			if (strSQLServerName.IsEmptyTrim()) throw new ExceptionMessage("Prázdný název serveru");

			// \\ je povoleno kvůli pojmenovaným instancím SQL serveru (server\instance)
			foreach (char c in strSQLServerName)
			{
				if (!(char.IsLetterOrDigit(c) || c == '_' || c == '-' || c == '.' || c == '\\')) throw new ExceptionMessage("Chybný název SQL serveru \"" + strSQLServerName + "\": obsahuje nepovolený znak '" + c + "' ");
			}
		}

		/// <summary>
		/// These are the server-name rules without '\'. Names passing here are placed inside [..]
		/// and N'..' literals in SysDatabase and SysMasterFile.
		/// </summary>
		public static void CheckDBName(string strDBName)
		{
			if (strDBName.IsEmptyTrim()) throw new ExceptionMessage("Prázdný název databáze");

			foreach (char c in strDBName)
			{
				if (!(char.IsLetterOrDigit(c) || c == '_' || c == '-' || c == '.')) throw new ExceptionMessage("Chybný název databáze \"" + strDBName + "\": obsahuje nepovolený znak '" + c + "' ");
			}
		}

		/// <summary>
		/// Unlike CheckTableName, this accepts '.', so a schema-qualified name such as
		/// "sys.databases" passes.
		/// </summary>
		public static void CheckTableNameSys(string strTabName)
		{
			if (strTabName.IsEmptyTrim()) throw new ExceptionMessage("Prázdný název tabulky");

			foreach (char c in strTabName)
			{
				if (!(char.IsLetterOrDigit(c) || c == '_' || c == '.')) throw new ExceptionMessage("Chybný název tabulky: " + strTabName);
			}
		}

		public static void CheckTableName(string strTabName)
		{
			if (strTabName.IsEmptyTrim()) throw new ExceptionMessage("Prázdný název tabulky");

			foreach (char c in strTabName)
			{
				if (!(char.IsLetterOrDigit(c) || c == '_')) throw new ExceptionMessage("Chybný název tabulky: " + strTabName);
			}
		}

		public static void CheckTableNames(params string[] arrTableNames)
		{
			foreach (var s in arrTableNames) CheckTableName(s);
		}
		public static void CheckParamNames(params string[] arrColNames)
		{ 
			foreach (var s in arrColNames) CheckParamName(s);
		}
		public static void CheckColumnNames(params string[] arrColNames)
		{
			foreach (var s in arrColNames) CheckColumnName(s);
		}

		/// <summary>
		/// The params overload handles arrays, and this one handles any other sequence.
		/// </summary>
		public static void CheckColumnNames(IEnumerable<string> arrColNames)
		{
			foreach (var s in arrColNames) CheckColumnName(s);
		}
		/// <summary>
		/// Only the column half of each tuple is checked.
		/// </summary>
		public static void CheckColumnNames((string column, object value)[] arrVariables)
		{
			foreach (var v in arrVariables) CheckColumnName(v.column);
		}

		/// <summary>
		/// '@' is accepted anywhere in the name. Bad characters throw a plain Exception, while an
		/// empty name throws ExceptionMessage.
		/// </summary>
		private static void CheckParamName(string strParamName)
		{
			if (strParamName.IsEmptyTrim()) throw new ExceptionMessage("Prázdný název parametru");

			foreach (char c in strParamName)
			{
				if (!(char.IsLetterOrDigit(c) || c == '_' || c == '@')) throw new Exception("Chybný název parametru: " + strParamName);
			}
		}

		public static void CheckColumnName(string strColName)
		{
			if (strColName.IsEmptyTrim()) throw new ExceptionMessage("Prázdný název sloupce");

			foreach (char c in strColName)
			{
				if (!(char.IsLetterOrDigit(c) || c == '_')) throw new Exception("Chybný název sloupce: " + strColName);
			}
		}

		/// <summary>
		/// null and DateTime.MinValue become DBNull.Value. Every other value passes through
		/// unchanged, with no date-range check unlike SplitToNamesAndValues.
		/// </summary>
		public static object GetObjectForDB(object objValue)
		{
			if (objValue == null) return DBNull.Value;

			if (objValue is DateTime)
			{
				DateTime dt = (DateTime)objValue;
				if (dt == DateTime.MinValue) return DBNull.Value;
			}

			return objValue;
		}
	}
}
