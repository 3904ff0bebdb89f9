namespace ME.EShop.DataEx
{
	public partial class SkupinaDoplnku
	{
		/// <summary>
		/// The products offered as accessories in this group (one entry per link).
		/// </summary>
		public virtual Produkt[] Produkt_Doplnky => Doplnek.GetProdukty(this);
	}
}
