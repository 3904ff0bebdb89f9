/*
 * Describes units of sale: a basic unit and a selling unit, each as an int ID and a SellingUnit
 * object, a HasSellingUnit flag, the count of basic units in a selling unit, pieces per package,
 * and web display names.
 */
using FentaNex.FileFormat.JavaScript;
using FentaNex.Sys;
using FentaNex.Data.Sql;
using System.Data.SqlClient;
using System.Web;

namespace ME.EShop.DataEx
{
	public interface IZbozi_SellingUnit : IHasUpdateSmart, IHasID
	{
		bool HasSellingUnit { get; }

		int SellingUnitID { get; }

		int BasicUnitID { get; }

		/// <summary>
		/// PocetKusuVBaleni and SellingUnitCountInBasicUnit are decimals, so they can hold
		/// fractional amounts such as 0.5.
		/// </summary>
		decimal PocetKusuVBaleni { get; }

		decimal SellingUnitCountInBasicUnit { get; }

		string BasicUnitName_ForWeb { get; }

		string PriponaBaleni { get; }

		string SellingUnitName_ForWeb { get; }

		SellingUnit BasicUnit { get; }

		SellingUnit SellingUnit { get; }
	}
}
