/*
 * Represents a reservation date range copied from CKTerminVSezone, with its night count, a compact
 * Ident and a display Nazev. FindByIdent uses Ident as the key to pick a term back out of an array
 * built by CreateFromData.
 */
namespace ME.EShop.DataEx
{
	public class CKRezervaceTermin
	{
		public static CKRezervaceTermin[] CreateFromData(CKTerminVSezone[] arrSrc)
		{
			// Null input gives an empty array, not null, so callers can iterate the result
			// directly.
			if( arrSrc == null )
				return new CKRezervaceTermin[] {};
			

			System.Collections.ArrayList arrDelka = new System.Collections.ArrayList();
			foreach( CKTerminVSezone src in arrSrc )
			{
				CKRezervaceTermin rezTermin = new CKRezervaceTermin() { TerminOd = src.TerminOd, TerminDo = src.TerminDo };
				arrDelka.Add( rezTermin );
			}
			return arrDelka.ToArray( typeof( CKRezervaceTermin ) ) as CKRezervaceTermin[];
		}

		public static CKRezervaceTermin FindByIdent( string strIdent, CKRezervaceTermin[] arrTermin )
		{
			// Returns the first match. Ident holds the day and month of both ends but only
			// TerminDo.Year, so terms that differ only in the start year share an Ident.
			foreach( CKRezervaceTermin rezTermin in arrTermin )			
				if( rezTermin.Ident == strIdent )
					return rezTermin;

			return null;
		}

		private System.DateTime	dtOd = System.DateTime.MinValue;
		private System.DateTime	dtDo = System.DateTime.MinValue;

		public System.DateTime TerminOd
		{
			get {return dtOd;}
			set {dtOd = value;}
		}

		public System.DateTime TerminDo
		{
			get {return dtDo;}
			set {dtDo = value;}
		}

		public int	PocetNoci
		{
			// Rounds the total days, so times of day don't add a night: from the 1st at 14:00 to
			// the 8th at 10:00 is about 6.83 days, which gives 7.
			get { return (int)System.Math.Round( (TerminDo - TerminOd).TotalDays, 0 ) ; }
		}

		public string Ident
		{
			get
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();

				sb.Append( ME.Ut.Obj.ToStringFill( TerminOd.Day, 2 ) );
				sb.Append( ME.Ut.Obj.ToStringFill( TerminOd.Month, 2 ) );
				sb.Append( ME.Ut.Obj.ToStringFill( TerminDo.Day, 2 ) );
				sb.Append( ME.Ut.Obj.ToStringFill( TerminDo.Month, 2 ) );
				sb.Append( TerminDo.Year );

				return sb.ToString();
			}
		}

		public string Nazev
		{
			get
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();

				sb.Append( ME.Ut.Obj.ToStringFill( TerminOd.Day, 2 ) );
				sb.Append( ". " );
				sb.Append( ME.Ut.Obj.ToStringFill( TerminOd.Month, 2 ) );
				sb.Append( ". až " );
				sb.Append( ME.Ut.Obj.ToStringFill( TerminDo.Day, 2 ) );
				sb.Append( ". " );
				sb.Append( ME.Ut.Obj.ToStringFill( TerminDo.Month, 2 ) );
				sb.Append( ". " );
				sb.Append( TerminDo.Year );
				sb.Append( " (" );
				sb.Append( PocetNoci );
				sb.Append( " nocí)" );

				return sb.ToString();
			}
		}

		public CKRezervaceTermin()
		{
		}
	}
}
