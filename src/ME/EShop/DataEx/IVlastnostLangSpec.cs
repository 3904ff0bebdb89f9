/*
 * Adds UpdateSmart, Delete and DeleteSmart to IVlastnostLangSpecData; the other listed interfaces
 * already arrive through IVlastnostLangSpecData, so repeating them adds no members.
 */
using FentaNex.FileFormat.JavaScript;
using FentaNex.Sys;
using System.Collections.Concurrent;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	public interface IVlastnostLangSpec : IHasID, ILangObject, IHasIDataManager, IVlastnostLangSpecData, ILangCommonData
	{
		void UpdateSmart();

		void Delete();
		void DeleteSmart();
	}
}
