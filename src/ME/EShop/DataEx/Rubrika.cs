/*
 * Maps the Rubrika table (ID and Nazev) to an object with the same read, set-by-name, save and
 * text-export routines as the other data objects, and adds article handling on top. Articles are
 * reached through ClanekRubrika link rows: Kids_ClanekRubrika loads the links, Clanky turns them
 * into Clanek objects, and the sorted properties filter that list to active ones. AddClanek and
 * RemoveClanek ask FindVazba whether a link exists before creating or deleting one. Nothing is
 * cached, so each property read goes back to DataSource.
 */
using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

#pragma warning disable 1591

namespace ME.EShop.DataEx
{
	public class Rubrika : BaseDataObjectEx<Rubrika>
	{
		#region DB Metadata
		public const string TABLE_NAME      = "Rubrika";
		public const string SqlToTextBuilderHeader = "ID;Nazev";
	    public const int Nazev_MaxLength = 250;
		#endregion

		#region Constructors & Destructor
		public Rubrika(ME.EShop.Common.IDataManager dataSource) : base(dataSource) { }
		#endregion

		#region Variables
        // Variables for general use
		protected string _strNazev;
		#endregion

		#region Properties
		public override string DBTableName { get { return TABLE_NAME; } }
        
		public override void ReadFrom(SqlDataReader rd)
        {
            ID = rd.GetInt32("ID");
            Nazev = rd.GetString("Nazev");
            ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
        {
			switch (strName)
			{
                 case "ID": ID = objValue.ToIntOrDefault(); break;
                 case "Nazev": Nazev = objValue as string; break;
			}   
		}

#pragma warning disable 0108, 0114
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["Nazev"] = Nazev;
            if (bSaveID) dict["ID"] = ID;
		}
#pragma warning restore 0108, 0114
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
			switch (strName)
			{
                case "ID": ID = strValue.ToIntOrDefault(); break;
                case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
			}   
		}
		#endregion

		#region Column properties
        #region Generated
		public override string[] DataMemberNames
		{
			get { 
				return DATA_MEMBER_NAMES;
			} 
		}

        public static string[] DATA_MEMBER_NAMES = new string[]{"ID", "Nazev"};
        #endregion

		public virtual string Nazev
		{
			get { return _strNazev; }
			set { 
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
				_strNazev = value; 
			}
		}
		#endregion

		#region Navigation properties
		/// <summary>
		/// An ID of 0 or less means the row has no usable key, so an empty array is returned
		/// without asking DataSource.
		/// </summary>
		public virtual ClanekRubrika[] Kids_ClanekRubrika { 
			get { 
				return ID > 0 ? DataSource.SelectWhereArray<ClanekRubrika, int>("RubrikaID", ID, a => a.RubrikaID) : new ClanekRubrika[0];
			} 
		}
		#endregion

		#region Methods
        /// <summary>
        /// Only Nazev counts; ID is ignored.
        /// </summary>
        protected override bool IsEmptyRaw
        {
            get {
                return Nazev.IsEmpty();
            }
        }
        
		public override void CopyTo(Rubrika a)
        { CopyToEx(a);
            a.ID = ID;
            a.Nazev = Nazev;
        }
        
		#region Intimate Methods
        public override bool Equals(Rubrika b) { return EqualsDataEx(b); }
        public override bool EqualsDataEx(Rubrika b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (!(ID == b.ID)) return false;
            if (!Nazev.EqualsNotNull(b.Nazev)) return false;
            return true;
        }
		#endregion

        /// <summary>
        /// Returns exactly ClankyPodleDataVytvoreni.
        /// </summary>
        public Clanek[] ClankyPodleDatumu
        {
            get
            {
                return ClankyPodleDataVytvoreni;
            }
        }

        /// <summary>
        /// Keeps articles whose JeAktivni is set and orders them with GetSortDesc on
        /// DatumVytvoreni.
        /// </summary>
        public Clanek[] ClankyPodleDataVytvoreni
        {
            get
            {
                return Clanky.Where(a => a.JeAktivni).GetSortDesc(a => a.DatumVytvoreni).ToArray();
            }
        }

        public Clanek[] ClankyPodleDataZverejneni
        {
            get
            {
                return Clanky.Where(a => a.JeAktivni).GetSortDesc(a => a.DatumClanku).ToArray();
            }
        }

        public Clanek[] ClankyPodleDataZverejneniDesc
        {
            get
            {
                return Clanky.Where(a => a.JeAktivni).GetSortAsc(a => a.DatumClanku).ToArray();
            }
        }

        /// <summary>
        /// Each read fetches the links again through Kids_ClanekRubrika and maps every link to its
        /// Clanek, so reading this twice runs two lookups.
        /// </summary>
        public Clanek[] Clanky
        {
            get
            {
                return Kids_ClanekRubrika.Select(a => a.Clanek).ToArray();
            }
        }

        /// <summary>
        /// Looks up by the Nazev column and returns only the first match.
        /// </summary>
        public static Rubrika FindByNazev(string strNazev, ME.EShop.Common.IDataManager dataSource)
        {
            return dataSource.SelectWhereFirst<Rubrika, string>("Nazev", strNazev, a => a.Nazev);
        }

       #region Clanky
        /// <summary>
        /// Handles each article in turn through AddClanek; a null array throws at the foreach.
        /// </summary>
        public void AddClanky(Clanek[] arrClanky)
        {
            foreach (Clanek clanek in arrClanky) AddClanek(clanek);
        }

        /// <summary>
        /// Creates a link only when FindVazba finds none, so adding an article that is already
        /// linked does nothing.
        /// </summary>
        public void AddClanek(Clanek clanek)
        {
            ClanekRubrika vazba = ClanekRubrika.FindVazba(this, clanek);;
            if (vazba == null) ClanekRubrika.CreateVazba(this, clanek);
        }

        public void RemoveClanky(Clanek[] arrClanky)
        {
            foreach (Clanek clanek in arrClanky) RemoveClanek(clanek);
        }

        /// <summary>
        /// Deletes the link found by FindVazba with DeleteSmart; an article that is not linked is
        /// skipped.
        /// </summary>
        public void RemoveClanek(Clanek clanek)
        {
            ClanekRubrika vazba = ClanekRubrika.FindVazba(this, clanek);
            if (vazba != null) vazba.DeleteSmart();
        }
        #endregion

		#endregion
	}
}	

#pragma warning restore 1591
