/*
 * Gathers data lookups behind one interface: generic create, by-ID, select-all and select-where
 * calls, plus product, producer and value queries that take an int array of IDs or a bool and
 * return arrays. The generic calls differ in their constraints, so a type must meet each call's
 * constraints separately.
 */
using System.Data.SqlClient;
using FentaNex.Sys;


namespace ME.EShop.DataEx
{
	public interface IStatusCache
	{
		/// <summary>
		/// T must derive from BaseDataObjectEx&lt;T&gt;, naming itself as the base's argument, as
		/// in a class X : BaseDataObjectEx&lt;X&gt;.
		/// </summary>
		T CreateDataExObject<T>() where T : BaseDataObjectEx<T>;

		T SelectByID<T>(int nID) where T : BaseDataObjectEx<T>;

		/// <summary>
		/// SelectAll requires a reference type that can be inserted, updated, deleted and read from
		/// a SqlDataReader.
		/// </summary>
		TYP[] SelectAll<TYP>() where TYP : class, IHasID, IHasInsert, IHasUpdate, IHasDelete, IHasReadFrom<SqlDataReader>;

		/// <summary>
		/// SelectWhere has no constraints; the column is given as a string name and the value as
		/// VAL.
		/// </summary>
		TYP[] SelectWhere<TYP, VAL>(string strColName, VAL objValue);

		Vyrobce[] VyrobciByRangeID(int[] arrIDs);

		Produkt[] ProduktyByJeNovinka_Aktivni(bool bJeNovinka);

		Produkt[] ProduktyByJeZlevneno_Aktivni(bool bJeZlevneno);
		Produkt[] ProduktyByDopravaZdarma_Aktivni(bool bDopravaZdarma);

		Produkt[] ProduktyByPronajato_Aktivni(bool bDopravaZdarma);

		Produkt[] ProduktyByProdano_Aktivni(bool bDopravaZdarma);

		Produkt[] ProduktyByRezervace_Aktivni(bool bDopravaZdarma);

		Produkt[] ProduktyByJeTip_Aktivni(bool bJeTip);

        /// <summary>
        /// Both range filters take source IDs, one Vlastnost and an array of TYP values, and return
        /// an int array.
        /// </summary>
        int[] ProduktIDRangeForInfoValues<TYP>(int[] arrSourceProduktID, Vlastnost vlastnost, TYP[] arrValues);

        int[] ProduktIDRangeForParametrValues<TYP>(int[] arrSourceProduktID, Vlastnost vlastnost, TYP[] arrValues);

        /// <summary>
        /// Takes nothing and returns a string.
        /// </summary>
        string VycistiNepotrebneImages();

		InfoHodnotaProduktu[] InfoHodnotaProduktu_ByProduktIDRange(int[] arrProduktID);

		Hodnota[] GetInfoHodnotyProduktuByRangeID(int[] arrProduktID);

		/// <summary>
		/// ProduktyByRangeID and Produkty_LoadByIDs share the same signature, int array in and
		/// Produkt array out.
		/// </summary>
		Produkt[] ProduktyByRangeID(int[] arrProduktID);

		Produkt[] Produkty_LoadByIDs(int[] arrProduktID);
	}
}
