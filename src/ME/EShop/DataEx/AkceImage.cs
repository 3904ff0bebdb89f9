/*
 * Maps one row of the AkceImage table, which links an Akce to an ImageOriginal and adds a Popis
 * text and a Poradi number. Rows come in through ReadFrom, SetValue or SetImportValue and go out
 * through SaveToDict or the static SqlToTextBuilder, all keyed by the same column names. The Akce
 * and Image properties hold no objects. They store only the two ID columns and look the rows up
 * through DataSource each time they are read.
 */
using System;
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
    public class AkceImage : BaseDataObjectEx<AkceImage>, IHasJoinedTarget<ImageOriginal>, IComboSlave<Akce, AkceImage>
    {
        #region Basic values

        public const string TABLE_NAME = "AkceImage";
        /// <summary>
        /// Listed in the same order as SqlToTextBuilderHeader, so the member names line up with the
        /// text export columns.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new[] { "AkceID", "ID", "ImageID", "Popis", "Poradi" };

        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(SqlDataReader rd)
        {
            AkceID = rd.GetInt32("AkceID");
            ID = rd.GetInt32("ID");
            ImageID = rd.GetInt32("ImageID");
            Popis = rd.GetString("Popis");
            Poradi = rd.GetInt32("Poradi");
            ReadFromFinish();
        }
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "AkceID": AkceID = objValue.ToIntOrDefault(); break;
                case "ID": ID = objValue.ToIntOrDefault(); break;
                case "ImageID": ImageID = objValue.ToIntOrDefault(); break;
                case "Popis": Popis = objValue as string; break;
                case "Poradi": Poradi = objValue.ToIntOrDefault(); break;

            }
        }
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // Both foreign keys pass through NullifyZero, while Popis and Poradi are stored
            // unchanged. ID is written only when bSaveID is true, so otherwise the "ID" key is
            // absent from dict.
            dict["AkceID"] = AkceID.NullifyZero();
            dict["ImageID"] = ImageID.NullifyZero();
            dict["Popis"] = Popis;
            dict["Poradi"] = Poradi;
            if (bSaveID) dict["ID"] = ID;

        }

        public const string SqlToTextBuilderHeader = "AkceID;ID;ImageID;Popis;Poradi";

        /// <summary>
        /// Appends one row in the column order of SqlToTextBuilderHeader. Changing one without the
        /// other shifts every later column.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["AkceID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["ImageID"], sb);
            Utils.AddString(rd["Popis"], sb);
            Utils.AddInt(rd["Poradi"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "AkceID": AkceID = strValue.ToIntOrDefault(); break;
                case "ID": ID = strValue.ToIntOrDefault(); break;
                case "ImageID": ImageID = strValue.ToIntOrDefault(); break;
                // Export text is turned back into a string with Utils.ToStringFromExport, whereas
                // SetValue takes the object as a string or null.
                case "Popis": Popis = Utils.ToStringFromExport(strValue); break;
                case "Poradi": Poradi = strValue.ToIntOrDefault(); break;

            }
        }

        #endregion

        #region Data members

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        public virtual int AkceID { get; set; }

        public virtual int ImageID { get; set; }

        public virtual string Popis { get; set; }

        public virtual int Poradi { get; set; }

        #endregion

        #region Joined values

        public virtual Akce Akce
        {
            // Each read queries DataSource with the current AkceID and nothing is cached here, so
            // repeated reads repeat the lookup.
            get { return DataSource.SelectByID<Akce>(AkceID); }
            // Setting null stores 0. For example, Akce = null leaves AkceID at 0, which SaveToDict
            // then passes through NullifyZero.
            set { AkceID = value == null ? 0 : value.ID; }
        }
        public virtual ImageOriginal Image
        {
            get { return DataSource.SelectByID<ImageOriginal>(ImageID); }
            set { ImageID = value == null ? 0 : value.ID; }
        }

        #endregion

        #region Empty

        /// <summary>
        /// ID is not part of the test, so a row with only an ID set still counts as empty.
        /// </summary>
        protected override bool IsEmptyRaw { get { return AkceID.IsEmpty() && ImageID.IsEmpty() && Popis.IsEmpty() && Poradi.IsEmpty(); } }

        #endregion

        #region Constructors

        public AkceImage(IDataManager dataSource) : base(dataSource) { }
        /// <summary>
        /// Takes its DataSource from akce and then fills both keys through the joined setters. A
        /// null image raises ArgumentNullException.
        /// </summary>
        public AkceImage(Akce akce, ImageOriginal image) : base(akce.DataSource)
        {
            if (akce == null) throw new ArgumentNullException(nameof(akce));
            if (image == null) throw new ArgumentNullException(nameof(image));

            Akce = akce;
            Image = image;
        }

        #endregion

        #region Code from templates

        /// <summary>
        /// CopyToEx runs first, then every data member, ID included, is overwritten on the target.
        /// </summary>
        public override void CopyTo(AkceImage a)
        {
            CopyToEx(a);

            a.AkceID = AkceID;
            a.ID = ID;
            a.ImageID = ImageID;
            a.Popis = Popis;
            a.Poradi = Poradi;

        }

        public override bool Equals(AkceImage b) { return EqualsDataEx(b); }

        /// <summary>
        /// Returns false at the first difference: a null b, then whatever EqualsEx compares, then
        /// each column in turn, with Popis compared through EqualsNotNull.
        /// </summary>
        public override bool EqualsDataEx(AkceImage b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;

            if (AkceID != b.AkceID) return false;
            if (ID != b.ID) return false;
            if (ImageID != b.ImageID) return false;
            if (!Popis.EqualsNotNull(b.Popis)) return false;
            if (Poradi != b.Poradi) return false;

            return true;
        }

        /// <summary>
        /// These aliases let the generic join and combo code reach Image and Akce through
        /// IHasJoinedTarget and IComboSlave.
        /// </summary>
        public ImageOriginal JoinedTarget { get { return Image; } set { Image = value; } }
        public Akce JoinedMaster { get { return Akce; } set { Akce = value; } }

        #endregion
    }
}
