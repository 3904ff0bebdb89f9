/*
 * Describes stock: selling flags, in-house and external counts, their combined count, and a Sure
 * form of each count.
 */
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using FentaNex.Sys;

using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	public interface IZbozi_Sklad : IHasIDataManager
	{
		bool JeMoznoProdavat { get; }
		bool MohuProdavatJenSklad { get; }
		bool ProdavejJenSklad { get; }
		bool Vyprodano { get; }
		/// <summary>
		/// The stock count is settable both here as an int and as the decimal PocetKusuSklademDec,
		/// and nothing here states which form is stored.
		/// </summary>
		int PocetKusuSkladem { get; set; }

		int PocetKusuSklademSure { get; }

		int PocetKusuExterniSklad { get; }

		int PocetKusuExterniSkladSure { get; }

		int PocetKusuVsechnySklady { get; }

		int PocetKusuVsechnySkladySure { get; }

		decimal PocetKusuSklademDec { get; set; }
	}
}
