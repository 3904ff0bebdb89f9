/*
 * Holds one row of an occupancy grid: for a date range, which reservation occupies each apartment
 * of a hotel. The constructor takes apartments in hotel.ApartmanyByCisloPokoje order and stores,
 * at index i, the reservation overlapping the range for apartment i, or null. FillDataGrid builds
 * one column per apartment, named RoomIdent plus that index. GetBackColor turns the column name
 * back into the index through GetRoomNo to colour the cell from the reservation. Both rely on the
 * same apartment order.
 */
namespace ME.EShop.DataEx
{
	public class CKRezervaceObsazeni : ME.DataGridEx.IDataGridColors
	{
		private System.DateTime	dtDatumOd;
		private System.DateTime	dtDatumDo;

		public const    string	RoomIdent = "Room_";

		public	CKTerminVSezone	Termin { get; }

		CKRezervace[]		ArrRezervace	{get;}
		CKApartman[]		ArrApartmany	{get;}

		/// <summary>
		/// Column names without the prefix give -1; otherwise the suffix is parsed, so "Room_3"
		/// gives 3.
		/// </summary>
		public static int GetRoomNo( string strMappingName )
		{
			if( !strMappingName.StartsWith( RoomIdent ) )
				return -1;

			string cislo = strMappingName.Substring( RoomIdent.Length );
			return System.Int32.Parse( cislo );
		}

		public	CKApartman[]	Apartmany
		{
			get {return ArrApartmany;}
		}
 
		public	CKRezervace[]	Rezervace
		{
			get {return ArrRezervace;}
		}

		public System.DateTime DatumOd
		{
			get {return dtDatumOd;}
			set {dtDatumOd = value;}
		}

		public System.DateTime DatumDo
		{
			get {return dtDatumDo;}
			set {dtDatumDo = value;}
		}

		public static void FillDataGrid(CKHotel hotel, CKRezervaceObsazeni[] arrObsazeni, ME.DataGridEx.DataGridView dataGrid)
		{
			dataGrid.SuspendLayout();
			dataGrid.SaveWidths();

			// Columns follow this order, and each row reads obsazeni.Rezervace[a] at the same
			// index, so every row object must have been built from the same hotel with the same
			// apartment count.
			CKApartman[] arrApartmany = hotel.ApartmanyByCisloPokoje;

			dataGrid.EnterDesignMode();
			dataGrid.AddDateTimeColumn("Od", 60, false);
			dataGrid.AddDateTimeColumn("Do", 60, false);

			for (int i = 0; i < arrApartmany.Length; i++ )
			{
				CKApartman apart = arrApartmany[i];
				string strMappingName = RoomIdent + i.ToString();

				string strHeaderText = apart.CisloApartmanu + " (" + apart.TypApartmanu?.AliasSure + ")";

				dataGrid.AddTextColumn( strMappingName, strHeaderText, 80, false, false );
			}

			dataGrid.AddObjectColumn( typeof (CKRezervaceObsazeni) );
			dataGrid.FinishDesignMode();

			for (int i = 0; i < arrObsazeni.Length; i++ )
			{
				CKRezervaceObsazeni obsazeni = arrObsazeni[i];

				// Row layout: two date columns, one column per apartment, then the object column.
				// With 4 apartments there are 7 values, and the row object sits at index 6.
				object[] arrRowData = new object[arrApartmany.Length + 3];
				arrRowData[0] = obsazeni.DatumOd;
				arrRowData[1] = obsazeni.DatumDo;

				for (int a = 0; a < arrApartmany.Length; a++ )
				{
					CKRezervace rez = obsazeni.Rezervace[a];

					object dataToGrid = null;
					if (rez != null)
						dataToGrid = rez.ObjednavatelNazev + " (" + ME.Ut.Obj.DateToString(rez.TerminOd) + " - " + ME.Ut.Obj.DateToString(rez.TerminDo) + ")";
									
					arrRowData[a + 2] = dataToGrid;
				}

				arrRowData[arrApartmany.Length + 2] = obsazeni;

				dataGrid.AddRow( arrRowData );
			}

			dataGrid.LoadWidths();
			dataGrid.ResumeLayout();
		}

		public static ME.DataGridEx.GridFormatter GridFormat
		{
			get
			{
				ME.DataGridEx.GridFormatter gridFormat = new ME.DataGridEx.GridFormatter();
				gridFormat.AddColumnFormatter( "Name",		"Hodnota",				typeof(System.Windows.Forms.DataGridTextBoxColumn),	150 );
				gridFormat.AddColumnFormatter( "Checked",	"Použít",				typeof(System.Windows.Forms.DataGridBoolColumn),	 40 , true);
				gridFormat.AddColumnFormatter( "Cena",		"Cena", typeof(System.Windows.Forms.DataGridTextBoxColumn), 60 );
				return gridFormat;
			}
		}

		public CKRezervaceObsazeni(CKHotel hotel, CKTerminVSezone termin, System.DateTime dtOd, System.DateTime dtDo, bool bSpecDatumy)
		{
			Termin = termin;

			// DatumOd and DatumDo keep the times as passed; only the local copies are cut to whole
			// dates for the overlap test.
			DatumOd = dtOd;
			DatumDo = dtDo;

			dtOd = dtOd.Date;
			dtDo = dtDo.Date;

			ArrApartmany = System.Linq.Enumerable.ToArray( hotel.ApartmanyByCisloPokoje );
			ArrRezervace = new CKRezervace[ArrApartmany.Length];

			for (int i = 0; i < ArrApartmany.Length; i++ )
			{
				CKApartman apart = ArrApartmany[i];

				RezervaceTermin terminExists;
				// bSpecDatumy only chooses which lookup on RezervacniJednotka finds the candidate
				// term.
				if (bSpecDatumy)
					terminExists = apart.RezervacniJednotka.GetRezervaceTerminForSpec(dtOd, dtDo);
				else
					terminExists = apart.RezervacniJednotka.GetRezervaceTerminFor(dtOd, dtDo);

				if( terminExists != null )
				{
					// The overlap is half-open: a term ending on dtOd or starting on dtDo does not
					// count. For a range from the 10th to the 17th, a term from the 3rd to the
					// 10th is dropped, since 10 <= 10, while a term from the 16th to the 20th is
					// kept.
					if (dtDo <= terminExists.TerminOd.Date || terminExists.TerminDo.Date <= dtOd)
						ArrRezervace[i] = null;
					else
						ArrRezervace[i] = terminExists.Rezevace.CKRezervace;
				}
				else
					ArrRezervace[i] = null;
			}
		}

		public string GetRowTitle()
		{
			return null;
		}

		public bool GetFont(System.Windows.Forms.DataGridColumnStyle cs, ref System.Drawing.Font font)
		{
			return false;
		}

		public bool GetForeColor(System.Windows.Forms.DataGridColumnStyle cs, ref System.Drawing.Color foreColor, int nRowNum)
		{
			return false;
		}

		/// <summary>
		/// Columns that are not apartment columns, and empty cells, return false; occupied cells
		/// let the reservation decide the colour.
		/// </summary>
		public bool GetBackColor(System.Windows.Forms.DataGridColumnStyle cs, ref System.Drawing.Color backColor, int nRowNum)
		{
			int nIndex = GetRoomNo(cs.MappingName);
			if (nIndex < 0)
				return false;

			CKRezervace rez = ArrRezervace[nIndex];
			if( rez != null)
			{
				return rez.GetBackColor(ref backColor);
			}
			else
				return false;
		}
	}
}
