/*
 * Queries Akce records across several databases on one server with a single SQL statement. The
 * same per-database SELECT is repeated for each database name and joined with UNION, all parts
 * sharing one parameter dictionary. The command runs over a connection to the first database. Each
 * row holds only ID and DBName; CreateAkce then loads the full record through that database's
 * IDataManager, and the results are sorted by start and cut to the limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.Sys;

using ME.EShop.Common;
using ME.EShop.DataEx;

namespace FentaNex.DO
{
	using FentaNex.BO;
	using FentaNex.Types;

	public class AkceMultiwebDataObject
	{
		readonly string _serverName;
		readonly string[] _databaseNames;
		readonly SQLLogger _sqlLogger;
		IDictionary<string, IDataManager> _dataManagers;
		
		public AkceMultiwebDataObject(string serverName, IDictionary<string, IDataManager> dataManagers, SQLLogger sqlLogger)
		{
			_serverName = serverName ?? throw new ArgumentNullException(nameof(serverName));
			// Key order fixes both the order of the UNION parts and which database the connection
			// opens. Every key must be a database name on _serverName.
			_databaseNames = dataManagers.Keys.ToArray();
			_dataManagers = dataManagers ?? throw new ArgumentNullException(nameof(dataManagers));
			_sqlLogger = sqlLogger;

			if (dataManagers.Count == 0) throw new ArgumentException(nameof(dataManagers));
		}
		
		public Akce[] Get(QueryAkce queryAkce)
		{
			var result = new List<Akce>();


			// The other databases are reached through the [name].dbo prefixes in the SQL, so the
			// first one only serves as the connection's default.
			using (var sqlConn = new SQLConnection(new SQLConnectionParams(_serverName, _databaseNames[0], _sqlLogger, null)))
			{
				(var sql, var dictParams) = CreateCommandForGet(queryAkce);

				foreach (var oAkce in sqlConn.Select(sql, dictParams, CreateAkce))
				{
					result.Add(oAkce);
				}
			}

			// Sorting runs in memory over every row, by Zacatek ascending, so Limit keeps the
			// earliest-starting events. For example, Limit 5 over 40 rows returns the first five.
			result.Sort(CompareAkce);

			//Limit
			if (queryAkce.Limit.HasValue)
			{
				result = result.Take(queryAkce.Limit.Value).ToList();
			}


			return result.ToArray();
		}

		int CompareAkce(Akce x, Akce y)
		{
			return Comparer<DateTime>.Default.Compare(x.Zacatek, y.Zacatek);
		}

		Akce CreateAkce(System.Data.SqlClient.SqlDataReader rd)
		{
			var oTemp = new AkceMultiweb()
			{
				DBName = rd.GetString("DBName"),
				ID = rd.GetInt32("ID"),
			};

			var oMgr = _dataManagers[oTemp.DBName];
			var oAkce = oMgr.SelectByID<Akce>(oTemp.ID);
			oAkce.DBName = oTemp.DBName;
			return oAkce;
		}

		/// <summary>
		/// The template is built once with the marker name XXXXXX, which the loop replaces with
		/// each real database name. Parameter names do not depend on the database, so one
		/// dictionary serves every part of the union.
		/// </summary>
		private (string cmd, IDictionary<string, object> Params) CreateCommandForGet(QueryAkce queryAkce)
		{
			(var singleSql, IDictionary<string, object> Params) = this.GetSingleSql(queryAkce, databaseName: "XXXXXX");

			var oCmdAll = new StringBuilder();

			foreach (var databaseName in this._databaseNames)
			{
				// Database names are spliced into the SQL text rather than sent as parameters, so
				// each one goes through SQLUtils.CheckDBName first.
				SQLUtils.CheckDBName(databaseName);

				if (oCmdAll.Length > 0)
				{
					oCmdAll.AppendLine();
					oCmdAll.AppendLine();
					// UNION also drops duplicate rows, but rows from different databases differ in
					// DBName, so none are lost between them.
					oCmdAll.AppendLine("UNION");
					oCmdAll.AppendLine();
				}

				var currentDatabaseSql = singleSql.Replace("XXXXXX", databaseName);

				oCmdAll.Append(currentDatabaseSql);
			}

			var cmd = oCmdAll.ToString();
			return (cmd, Params);
		}

		private (string sql, IDictionary<string, object> dictParams) GetSingleSql(QueryAkce queryAkce, string databaseName)
		{
			SQLUtils.CheckDBName(databaseName);

			var dictParams = new Dictionary<string, object>();

			var oFromWhereStitek = CreateFromWhereStitek(queryAkce, dictParams, databaseName);
			var strFrom = oFromWhereStitek.from;
			var strWhereStitek = oFromWhereStitek.where;

			var strWhereZacatek = this.CreateWhereZacatek(queryAkce, dictParams);
			var strWhereKonec = this.CreateWhereKonec(queryAkce, dictParams);
			var strWhereFulltext = this.CreateWhereFulltext(queryAkce, dictParams);

			// DISTINCT is needed because the tag joins give one row per matching tag; an event
			// with two of the requested tags would otherwise appear twice. The 1=1 lets every
			// optional filter start with AND, and null filters interpolate as empty text.
			var strSql = $@"
			SELECT DISTINCT akce.ID, '{databaseName}' as DBName
				FROM[{databaseName}].dbo.Akce akce
					{strFrom}
				WHERE
					1=1
					{strWhereStitek}
					{strWhereZacatek}
					{strWhereKonec}
					{strWhereFulltext}
					";
			return (strSql, dictParams);
		}

		string CreateWhereFulltext(QueryAkce queryAkce,Dictionary<string,object> dictParams)
		{
			if (queryAkce.FulltextQuery.IsEmptyTrim()) { return null; }

			//Nazev
			const string param_query1 = "query1";
			var strParam = "%" + queryAkce.FulltextQuery + "%";
			var strWhere =
			$@"
					AND
					(
						akce.Nazev like @{param_query1}
						OR
						akce.Anotace like @{param_query1}
					)
";
			dictParams.Add(param_query1, strParam);

			return strWhere;
		}

		string CreateWhereKonec(QueryAkce queryAkce, Dictionary<string, object> dictParams)
		{
			if (queryAkce.DatumDo == null) return null;

			const string param_dateTo = "DateTo";
			var value = queryAkce.DatumDo.Value;
			// Compares days only, because CONVERT(date) drops the time. An event matches if it
			// ends on or before DatumDo's day, or if it has no end and starts on or before that
			// day.
			var strWhereKonec =
				$@"AND					
					(
						CONVERT(date, akce.Konec) <= CONVERT(date, @{param_dateTo})
						OR
						(
							(akce.Konec is null  )
							AND
							CONVERT ( date, akce.Zacatek ) <= CONVERT ( date, @{param_dateTo} )
						)
					)
						  ";

			dictParams.Add(param_dateTo, value);

			return strWhereKonec;
		}


		string CreateWhereZacatek(QueryAkce queryAkce, Dictionary<string, object> dictParams)
		{
			if (queryAkce.DatumOd == null) return null;

			const string param_dateFrom = "DateFrom";
			var value = queryAkce.DatumOd.Value;

			// Keeps events that start on or after DatumOd's day, whatever the time of day.
			var strWhereZacatek =
				$@"AND CONVERT(date, akce.Zacatek) >= CONVERT(date, @{param_dateFrom}) 
						  ";
			dictParams.Add(param_dateFrom, value);

			return strWhereZacatek;
		}


		(string from, string where) CreateFromWhereStitek(QueryAkce queryAkce, IDictionary<string, object> dictParams, string databaseName)
		{
			if (queryAkce.JenStitky == null || queryAkce.JenStitky.Length == 0) return (from: null, where: null);

			var sbIN = new StringBuilder();
			sbIN.AppendLine("AND stitek.Nazev in(");

			// Parameters are numbered from 1. For example, tags {"a","b"} produce in(@stitek1,
			// @stitek2), with stitek1 and stitek2 added to the dictionary.
			for (var i = 0; i < queryAkce.JenStitky.Length; i++)
			{
				if (i > 0) sbIN.Append(", ");

				var paramName = $"stitek{i + 1}";
				var parmVal = queryAkce.JenStitky[i];

				sbIN.Append($"@{paramName}");
				dictParams.Add(paramName, parmVal);
			}
			sbIN.AppendLine(")");


			var strWhere = sbIN.ToString(); //AND stitek.Nazev in (@param1, @param2)

			var strFrom =
				$@"
					JOIN [{databaseName}].dbo.Akce_AkceStitek akceStitek ON akceStitek.AkceID = akce.ID
					JOIN [{databaseName}].dbo.AkceStitek stitek ON akceStitek.AkceStitekID = stitek.ID";

			return (strFrom, strWhere);
		}

	}
}
