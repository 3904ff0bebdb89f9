
/*
 * Describes one product supplied by an import source: identity through SourceSystemID, UniqueIdent
 * and Code, texts, prices, stock, versions, categories and flags. Code is the only member with a
 * setter. Many members are nullable and can report no value, unlike the plain bools Aktivni and
 * UseVerze.
 */
namespace ME.EShop.DataEx
{
	public interface IProduktImport
	{
		string SourceSystemID { get; }
		string UniqueIdent { get; }
		string Nazev { get; }
		string Code { get; set; }
		string[] ImageURLs { get; }
		string Popis { get; }
		string PopisHTML { get; }

		/// <summary>
		/// Both price methods take a CenaSetting and return an ICena, so the figures returned can
		/// depend on the setting passed.
		/// </summary>
		ICena GetPuvodniCena(CenaSetting cenaSetting);
		ICena GetProdejniCena(CenaSetting cenaSetting);

		int? Preference { get; }
		int? ExterniSkladKusu { get; }
		int? InterniSkladKusu { get; }
		int? DodaciLhutaDni { get; }
		CiselnikDPH Dph { get; }
		/// <summary>
		/// VerzeArray holds the versions as IVerzeImport, and VlastnostiVerze lists Vlastnost
		/// objects, the same type that keys IVerzeImport.HodnotyVerze.
		/// </summary>
		IVerzeImport[] VerzeArray { get; }
		/// <summary>
		/// Categories come in three forms, as texts, as IKategorie objects and as int IDs, and
		/// nothing here ties the three arrays to each other.
		/// </summary>
		string[] CategoryTexts { get; }
		IKategorie[] KategorieArray { get; }
		int[] KategorieIDs { get; }
		IParametr[] InfoHodnoty { get; }
		Vlastnost[] VlastnostiVerze { get; }
		bool UseVerze { get; }
		bool Aktivni { get; }
		string EAN { get; }
		string Vyrobce { get; }
		/// <summary>
		/// Nullable decimal, so null stays distinct from an explicit 0.
		/// </summary>
		decimal? HmotnostKg { get; }
		bool? JeNovinka { get; }
		bool? JeVyprodej { get; }
		bool? JeAkce { get; }
		bool? JeTip { get; }
		bool? JeSleva { get; }
		bool? Pripravujeme { get; }
		string BasicUnit { get; }
		string SellingUnit { get; }
		decimal? SellingUnitCountInBasicUnit { get; }
	}
}
