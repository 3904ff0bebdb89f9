/*
 * Maps the TypySablon table to objects and resolves template types from an enum. ReadFrom,
 * SetValue, SetImportValue and SaveToDict move the ID and Nazev columns between the database,
 * dictionaries and text import, and CheckLength guards Nazev on every assignment. The stored Nazev
 * is the ETypSablony member name, and the Typ property parses it back to the enum on each read.
 * GetTyp is the central lookup. It searches by enum name, falls back to two legacy names that it
 * renames, and otherwise creates a new row, so callers such as GetAllTypes and GetSablonyTypu can
 * add rows as a side effect.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using FentaNex.Text;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Collections.Generic;

using ME.DataGridEx;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// Typ šablony.
    /// </summary>
    public class TypSablony : BaseDataObjectEx<TypSablony>
    {
        public const string TABLE_NAME = "TypySablon";
        public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "Nazev" };

        public const string SqlToTextBuilderHeader =
            "ID;Nazev";

        #region assignments

        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(SqlDataReader rd)
        {
            // Both columns are assigned before ReadFromFinish, so ReadFromFinish runs only once
            // the object is fully populated.
            ID = rd.GetInt32("ID");
            Nazev = rd.GetString("Nazev");
            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            // Unknown member names are ignored. A non-string value for Nazev becomes null because
            // of the as cast.
            switch (strName)
            {
                case "ID": ID = objValue.ToIntOrDefault(); break;
                case "Nazev": Nazev = objValue as string; break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["Nazev"] = Nazev;
            // ID is written only on request, so an insert can leave ID generation to the database
            // while an update or export carries it.
            if (bSaveID) dict["ID"] = ID;
        }

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            // Values are written in the same order as SqlToTextBuilderHeader, and the two must
            // stay aligned.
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

        #endregion generic

        #region object

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        public const int Nazev_MaxLength = 100;
        protected string _strNazev;
        public virtual string Nazev
        {
            get { return _strNazev; }
            set
            {
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
                _strNazev = value;
            }
        }

        public virtual Sablona[] Kids_Sablony
        {
            // An object with ID 0 or less has no saved row, so this returns an empty array without
            // querying. Otherwise it selects templates whose TypSablonyID matches.
            get { return ID > 0 ? DataSource.SelectWhereArray<Sablona, int>("TypSablonyID", ID, a => a.TypSablonyID) : new Sablona[0]; }
        }

        protected override bool IsEmptyRaw
        {
            get
            {
                // A type counts as empty only when it has no name, because Nazev is its only data
                // column.
                return Nazev.IsEmpty();
            }
        }

        /// <summary>
        /// Nakopíruje obsah do daného datového objektu.
        /// </summary>
        /// <param name="a"></param>
        public override void CopyTo(TypSablony a)
        {
            CopyToEx(a);

            a.ID = ID;
            a.Nazev = Nazev;
        }

        public override bool Equals(TypSablony b)
        {
            return EqualsDataEx(b);
        }

        public override bool EqualsDataEx(TypSablony b)
        {
            // The base EqualsEx check runs before the column comparisons, so differences in shared
            // state also make the objects unequal.
            if (b == null) return false;

            if (!EqualsEx(b)) return false;

            if (ID != b.ID) return false;
            if (!Nazev.EqualsNotNull(b.Nazev)) return false;

            return true;
        }

        public static TypSablony FindByUserName(string strUserName, IDataManager dataSource)
        {
            var eTyp = GetETypByUserName(strUserName);
            if (eTyp == null)
            {
                // An unrecognised user name throws instead of returning null, unlike
                // GetETypByUserName.
                throw new Exception("Neznámý user name šablony: \"" + strUserName + "\"");
            }

            // The row is looked up by the enum member name, because that is what GetTyp and the
            // enum constructor store in Nazev.
            return FindByEnumName(eTyp.ToString(), dataSource);
        }

        public static TypSablony FindByEnumName(string strEnumName, IDataManager dataSource)
        {
            return dataSource.SelectWhereFirst<TypSablony, string>("Nazev", strEnumName, a => a.Nazev);
        }

        #endregion object

        /// <summary>
        /// Vrací šablonu daného typu, v případě že neexistuje (nemá být nikdy - např. pro typ položka menua "podBackgroundMenu" nebo "Produktová řada") se vytvoří a vrací
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="eTyp"></param>
        /// <returns></returns>
        public static TypSablony GetTyp(IDataManager dataSource, ETypSablony eTyp)
        {
            // Example for PolozkaMenu: the code first looks for Nazev "PolozkaMenu". If that is
            // missing, it looks for "Položka menu", renames that row to "PolozkaMenu" and passes
            // it to UpdateSmart. If neither row exists, it creates a new one.
            var strTypeName = eTyp.ToString();
            var typ = GetTypRaw(dataSource, strTypeName);

            // Pokud typ nenalezen, zkusit náhradní řešení pro typ "podBackgroundMenu" a "Produktová řada"
            if (typ == null)
            {
                // Only PolozkaMenu and ProduktovaRada have a legacy fallback name. Every other
                // member goes straight to creation.
                switch (eTyp)
                {
                    case ETypSablony.PolozkaMenu:
                        typ = GetTypRaw(dataSource, "Položka menu");
                        break;

                    case ETypSablony.ProduktovaRada:
                        typ = GetTypRaw(dataSource, "Produktová řada");
                        break;
                }

                // Pokud pro zvláštní typ existuje standardní typ, upravit standardní
                if (typ != null)
                {
                    typ.Nazev = eTyp.ToString();
                    typ.UpdateSmart();
                }
            }

            // Pokud typ nenalezen, vytvořit nový
            if (typ == null)
            {
                typ = new TypSablony(eTyp, dataSource);
                typ.UpdateSmart();
            }

            return typ;
        }

        static TypSablony GetTypRaw(IDataManager dataSource, string strTypeName)
        {
            // This returns the first row whose Nazev matches, or null when there is none.
            return dataSource.SelectWhereArray<TypSablony, string>("Nazev", strTypeName, a => a.Nazev).FirstOrDefault();
        }

        /// <summary>
        /// Postaraj se o to, aby existovaly všechny typy.
        /// </summary>
        /// <param name="dataSource"></param>
        public static IEnumerable<TypSablony> GetAllTypes(IDataManager dataSource)
        {
            // The iterator is lazy, so each enum member is resolved, and possibly created, only as
            // the caller enumerates.
            foreach (var eTyp in EnumExt.GetFields<ETypSablony>())
            {
                var typ = GetTyp(dataSource, eTyp);
                yield return typ;
            }
        }

        /// <summary>
        /// Vrací enum odpovídající User Name.
        /// </summary>
        /// <param name="strUserName"></param>
        /// <returns></returns>
        public static ETypSablony? GetETypByUserName(string strUserName)
        {
            foreach (var eTyp in EnumExt.GetFields<ETypSablony>())
            {
                // The first member whose user name matches wins. Null means no member matched.
                if (eTyp.GetUserName() == strUserName)
                    return eTyp;
            }

            return null;
        }

        /// <summary>
        /// Vrací enum odpovídající Enum Name
        /// </summary>
        /// <param name="strEnumName"></param>
        /// <returns></returns>
        public static ETypSablony? GetETypByEnumName(string strEnumName)
        {
            // Exact enum names are tried first. The four literal strings below cover older stored
            // names. For example, "Produkt - detail" resolves to DetailProduktu, and anything else
            // yields null.
            var eTyp = EnumExt.GetEnumOrNull<ETypSablony>(strEnumName);

            if (eTyp == null)
            {
                switch (strEnumName)
                {
                    case "Položka menu": return ETypSablony.PolozkaMenu;
                    case "Produktová řada": return ETypSablony.ProduktovaRada;
                    case "Produkt - náhled": return ETypSablony.NahledProduktu;
                    case "Produkt - detail": return ETypSablony.DetailProduktu;
                }
            }

            return eTyp;
        }

        public static Sablona[] GetSablonyTypu(IDataManager dataSource, ETypSablony eTyp)
        {
            var a = GetTyp(dataSource, eTyp);
            // GetTyp may create the type row first, and the child templates are then sorted
            // ascending by Nazev.
            return a.Kids_Sablony.GetSortAsc(typ => typ.Nazev).ToArray();
        }

        public static IEnumerable<Sablona> GetDetailyProduktu(IDataManager dataSource)
        {
            foreach (var sablona in dataSource.SelectAll<Sablona>())
            {
                // Every template is loaded and its type's Typ is parsed, so the cost grows with
                // the total number of templates.
                if (sablona.TypSablony.Typ == ETypSablony.DetailProduktu)
                    yield return sablona;
            }
        }


        //¶ Assignments

        public ETypSablony? Typ { get { return GetETypByEnumName(Nazev); } }
        /// <summary>
        /// When Nazev matches no member, -1 is cast to the enum and passed to GetUserName.
        /// </summary>
        public string UserName { get { return (Typ ?? (ETypSablony)(-1)).GetUserName(); } }


        //---------------
        public TypSablony(IDataManager dataSource) : base(dataSource) { }

        #region IHaveRight Members

        public override bool CanWrite()
        {
            // A missing user group gives false, so only an admin group can write.
            return DataSource.Status.CurrentUserGroup?.IsAdmin ?? false;
        }

        #endregion

        public TypSablony(ETypSablony eTyp, IDataManager dataSource)
            : this(dataSource)
        {
            // The enum member name is stored as Nazev, which is the form GetTyp and FindByEnumName
            // search for.
            Nazev = eTyp.ToString();
        }

        public override string NazevDoComba
        {
            get
            {
                return Nazev;
            }
        }
    }
}
