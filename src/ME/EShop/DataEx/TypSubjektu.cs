/*
 * Maps one row of the TypySubjektu table (ID and Nazev) to an object and back. ReadFrom fills it
 * from a SqlDataReader, SetValue and SetImportValue fill it by column name from objects or
 * exported text, and SaveToDict and SqlToTextBuilder write it out again. Every path that sets
 * Nazev goes through its setter, so the length check covers reads, edits and imports alike.
 * Kids_Subjekty queries the partner rows whose TypSubjektuID equals this ID.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

using FentaNex.Text;
using FentaNex.Data.Sql;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using ME.EShop.Common;

using ME.DataGridEx;

namespace ME.EShop.DataEx
{
    public class TypSubjektu : BaseDataObjectEx<TypSubjektu>
    {
        /// <summary>
        /// Business partner kinds; Subjekt rows point to them through TypSubjektuID.
        /// </summary>
        public const string TABLE_NAME = "TypySubjektu";
        /// <summary>
        /// DATA_MEMBER_NAMES, ReadFrom, SaveToDict and the export all use the same two column
        /// names; renaming one without the others puts reading and writing out of step.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "Nazev" };

        /// <summary>
        /// The column order must match the order SqlToTextBuilder writes the fields in: ID, then
        /// Nazev.
        /// </summary>
        public const string SqlToTextBuilderHeader =
            "ID;Nazev";

        #region assignments

        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(SqlDataReader rd)
        {
            ID = rd.GetInt32("ID");
            Nazev = rd.GetString("Nazev");
            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            // Names not listed in the switch are ignored with no error, and a non-string value for
            // Nazev becomes null.
            switch (strName)
            {
                case "ID": ID = objValue.ToIntOrDefault(); break;
                case "Nazev": Nazev = objValue as string; break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // ID is only written when bSaveID is set, which keeps it out of inserts.
            dict["Nazev"] = Nazev;
            if (bSaveID) dict["ID"] = ID;
        }

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                // Import text that does not parse as a number goes through ToIntOrDefault, so it
                // does not throw.
                case "ID": ID = strValue.ToIntOrDefault(); break;
                case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
            }
        }

        #endregion generic

        #region object

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        public const int Nazev_MaxLength = 50;
        protected string _strNazev;
        public virtual string Nazev
        {
            get { return _strNazev; }
            set
            {
                // The limit here is 50 characters, not the 100 used by TypSablony.
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
                _strNazev = value;
            }
        }

        public virtual Subjekt[] Kids_Subjekty
        {
            // An unsaved kind (ID 0 or less) returns no partners and runs no query.
            get { return ID > 0 ? DataSource.SelectWhereArray<Subjekt, int>("TypSubjektuID", ID, a => a.TypSubjektuID) : new Subjekt[0]; }
        }

        protected override bool IsEmptyRaw
        {
            get
            {
                // Only Nazev decides emptiness; ID is not looked at.
                return Nazev.IsEmpty();
            }
        }

        /// <summary>
        /// Nakopíruje obsah do daného datového objektu.
        /// </summary>
        /// <param name="a"></param>
        public override void CopyTo(TypSubjektu a)
        {
            CopyToEx(a);

            // The target also gets this object's ID, not just its name.
            a.ID = ID;
            a.Nazev = Nazev;
        }

        public static ME.DataGridEx.GridFormatter GridFormat
        {
            get
            {
                // Returns a new formatter with default settings on every call.
                var GridFormat = new ME.DataGridEx.GridFormatter();

                return GridFormat;
            }
        }

        /// <summary>
        /// Equals only passes the call on to EqualsDataEx, so both always give the same answer.
        /// </summary>
        public override bool Equals(TypSubjektu b)
        {
            return EqualsDataEx(b);
        }

        public override bool EqualsDataEx(TypSubjektu b)
        {
            if (b == null) return false;

            // The base check runs first; after it, ID and Nazev must both match for the objects to
            // be equal.
            if (!EqualsEx(b)) return false;

            if (ID != b.ID) return false;
            if (!Nazev.EqualsNotNull(b.Nazev)) return false;

            return true;
        }

        #endregion object


        //---------------
        public TypSubjektu(IDataManager dataSource) : base(dataSource) { }



        #region Create - Delete - Update

        /// <summary>
        /// Insert, update and delete go straight to the raw DataSource calls.
        /// </summary>
        public override void Insert()
        {
            DataSource.InsertRaw(this);
        }

        public override void Update()
        {
            DataSource.UpdateRaw(this);
        }

        public override void Delete()
        {
            DataSource.DeleteRaw(this);
        }

        #endregion Create - Delete - Update
    }
}
