/*
 * Maps one row of the AkceStitek table, a tag holding only a Nazev of up to 250 characters. Tags
 * attach to Akce rows through Akce_AkceStitek link rows, which Kids_Akce_AkceStitek selects by
 * AkceStitekID. Deleting a tag first deletes those link rows and then the tag itself.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Data.Sql;
using FentaNex.Security.Cryptography;
using FentaNex.Collections.Generic;
using FentaNex.IO;
using FentaNex.FileFormat.Html;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Web;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    public class AkceStitek : BaseDataObjectEx<AkceStitek>, IHasNazev
    {
        #region Basic values

        public const string TABLE_NAME = "AkceStitek";
        public static string[] DATA_MEMBER_NAMES = new[] { "ID", "Nazev" };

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
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // Only Nazev is always written. ID is added when bSaveID is true.
            dict["Nazev"] = Nazev;
            if (bSaveID) dict["ID"] = ID;

        }

        public const string SqlToTextBuilderHeader = "ID;Nazev";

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

        #region Data members

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        public const int Nazev_MaxLength = 250;
        protected string _strNazev;
        /// <summary>
        /// Every assignment, including those from ReadFrom and import, passes through
        /// Utils__.CheckLength with a limit of 250.
        /// </summary>
        public virtual string Nazev { get { return _strNazev; } set { Utils__.CheckLength(value, "Nazev", Nazev_MaxLength); _strNazev = value; } }

        #endregion

        #region Kids

        /// <summary>
        /// An unsaved tag with ID 0 or below gets an empty array and no query.
        /// </summary>
        public virtual Akce_AkceStitek[] Kids_Akce_AkceStitek { get { return ID > 0 ? DataSource.SelectWhereArray<Akce_AkceStitek, int>("AkceStitekID", ID, a => a.AkceStitekID) : new Akce_AkceStitek[0]; } }

        #endregion

        #region Empty

        protected override bool IsEmptyRaw { get { return (Nazev.IsEmpty()); } }

        #endregion

        #region Constructors

        public AkceStitek(IDataManager dataSource) : base(dataSource) { }

        #endregion

        #region Code from templates

        public override void CopyTo(AkceStitek a)
        {
            CopyToEx(a);

            a.ID = ID;
            a.Nazev = Nazev;

        }
        /// <summary>
        /// The link rows are deleted one by one before base.Delete, so no Akce_AkceStitek row
        /// returned by Kids_Akce_AkceStitek is left referring to the removed tag. ToList turns the
        /// fetched array into a list so that ForEach can be used.
        /// </summary>
        public override void Delete()
        {
            Kids_Akce_AkceStitek.ToList().ForEach(a => a.Delete());
            base.Delete();
        }

        public override bool Equals(AkceStitek b) { return EqualsDataEx(b); }

        /// <summary>
        /// Stops at the first difference: a null b, then EqualsEx, then ID, then Nazev through
        /// EqualsNotNull.
        /// </summary>
        public override bool EqualsDataEx(AkceStitek b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;

            if (ID != b.ID) return false;
            if (!Nazev.EqualsNotNull(b.Nazev)) return false;

            return true;
        }

        #endregion
    }
}
