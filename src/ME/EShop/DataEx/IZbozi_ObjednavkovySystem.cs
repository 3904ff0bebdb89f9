/*
 * Collects ordering limits: minimum, maximum and modulo of units per basket, each with a Sure
 * form, shipping weight, purchase limits, a Sure code and the allowed TypDopravy array; it extends
 * IZbozi_Sklad, so stock members are available here too.
 */
using System.Data.SqlClient;

using FentaNex.Data.Sql;
using FentaNex.Sys;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	public interface IZbozi_ObjednavkovySystem : IHasIDataManager, IZbozi_Sklad
	{
		bool DopravaZdarma { get; }
		int MaxPocetKusuDoKosikuSure { get; }

		int MinPocetKusuDoKosiku { get; }

		int MinPocetKusuDoKosikuSure { get; }

		int MaxPocetKusuDoKosiku { get; }
		int ModuloPocetKusuDoKosiku { get; }

		int ModuloPocetKusuDoKosikuSure { get; }

		/// <summary>
		/// For int operands, n % 0 throws DivideByZeroException, and of the modulo members only
		/// this one is named nonzero.
		/// </summary>
		int ModuloPocetKusuDoKosikuSureNonzero { get; }

		decimal HmotnostProDopravuKg_Decimal { get; }

		/// <summary>
		/// HmotnostProDopravuKg can be null, while HmotnostProDopravuKg_Decimal is a plain decimal.
		/// </summary>
		decimal? HmotnostProDopravuKg { get; }

		decimal SpodniLimitKusuKeKoupi { get; }
		/// <summary>
		/// Only the upper limit is nullable; the lower limit is a plain decimal.
		/// </summary>
		decimal? HorniLimitKusuKeKoupi { get; }
		string CodeSure { get; }
		TypDopravy[] TypyDopravy { get; }
	}
}
