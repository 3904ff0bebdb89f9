/*
 * Describes a stay length as a number of consecutive runs, PocetBehu, each lasting DelkaBehuNoci
 * nights. GeneratePole builds the choices from 1 run up to nPocet runs, PocetNoci multiplies the
 * two values, and Nazev labels the choice.
 */
namespace ME.EShop.DataEx
{
	public class CKRezervaceDelkaTerminu
	{
		/// <summary>
		/// For example, GeneratePole(7, 3) gives PocetBehu 1, 2 and 3, with PocetNoci of 7, 14 and
		/// 21; nPocet 0 gives an empty array.
		/// </summary>
		public static CKRezervaceDelkaTerminu[] GeneratePole(int nDelkaBehuNoci, int nPocet)
		{
			CKRezervaceDelkaTerminu[] arrDelka = new CKRezervaceDelkaTerminu[nPocet];
			for( int i = 0; i < nPocet; i++ )
			{
				CKRezervaceDelkaTerminu delka = new CKRezervaceDelkaTerminu() { DelkaBehuNoci = nDelkaBehuNoci, PocetBehu = i + 1 };
				arrDelka[i] = delka;
			}

			return arrDelka;
		}

		private int nPocetBehu =			0;
		private int nDelkaBehuNoci =		0;
		
		public int PocetBehu
		{
			get {return nPocetBehu;}
			set {nPocetBehu = value;}
		}

		public int DelkaBehuNoci
		{
			get	{return nDelkaBehuNoci;}
			set	{nDelkaBehuNoci = value;}
		}

		public int	PocetNoci
		{
			get { return PocetBehu * DelkaBehuNoci; }
		}

		public string Nazev
		{
			get
			{
				// A single run always gets the standard label, a run of 7 nights gets the week
				// wording, and any other length names the run length.
				if( nPocetBehu == 1 )
					return "standardní";

				if( DelkaBehuNoci == 7 )
					return PocetBehu.ToString() + " spojené týdny";

				return PocetBehu.ToString() + " spojené " + DelkaBehuNoci.ToString() + "-tidenní turnusy"; 
			}
		}

		public CKRezervaceDelkaTerminu()
		{
		}
	}
}
