/*
 * Maps SmsOkruh rows (table SmsOkruhy, a single Nazev column) with the column-name-based read,
 * set, save, export and import used by the other Sms data classes. Two link queries tie a row to
 * SmsZakaznikOkruh and SmsMessageSent rows by its ID. SmsZakaznici follows the links to
 * SmsZakaznik objects, and SeznamDatumu and SeznamDatumuStr list the send dates of the messages in
 * reverse of the order they are returned. Grid helpers either configure a Bridge with load, save,
 * create, edit and delete actions or fill a DataGridView directly. Delete removes both kinds of
 * child rows before the row itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Data;
using FentaNex.Text;
using System.Windows.Forms;
using FentaNex.Windows.Forms.DataGrid;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    public partial class SmsOkruh : BaseDataObjectEx<SmsOkruh>
    {
        public const string TABLE_NAME = "SmsOkruhy";
        /// <summary>
        /// The header order must match SqlToTextBuilder, which appends ID and then Nazev.
        /// </summary>
        public const string SqlToTextBuilderHeader = "ID;Nazev";
        public const int Nazev_MaxLength = 250;

        protected string _strNazev;

        public override string DBTableName => TABLE_NAME;

        public override void ReadFrom(SqlDataReader rd)
        {
            ID = rd.GetInt32(nameof(ID));
            Nazev = rd.GetString(nameof(Nazev));

            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case nameof(ID):
                    this.ID = objValue.ToIntOrDefault(0);
                    break;
                case nameof(Nazev):
                    this.Nazev = objValue as String;
                    break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict[nameof(Nazev)] = this.Nazev;

            if (bSaveID) dict[nameof(ID)] = this.ID;
        }

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd[nameof(ID)], sb);
            Utils.AddString(rd[nameof(Nazev)], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case nameof(ID):
                    this.ID = strValue.ToIntOrDefault(0); // Number1
                    break;
                case nameof(Nazev):
                    this.Nazev = Utils.ToStringFromExport(strValue); // Text1
                    break;
            }
        }

        public static string[] DATA_MEMBER_NAMES = new string[] {nameof(ID), nameof(Nazev)};
        public override string[] DataMemberNames => DATA_MEMBER_NAMES;

        public virtual string Nazev
        {
            get { return _strNazev; }
            set
            {
                Utils__.CheckLength(value, nameof(Nazev), Nazev_MaxLength);
                _strNazev = value;
            }
        }

        /// <summary>
        /// An unsaved row (ID 0 or below) gets an empty array with no query; otherwise it gets the
        /// SmsMessageSent rows whose Okruh column equals this ID.
        /// </summary>
        public virtual SmsMessageSent[] Kids_SmsMessagesSent => ID > 0 ? DataSource.SelectWhereArray<SmsMessageSent, int>("Okruh", ID, a => a.Okruh) : new SmsMessageSent[0];

        /// <summary>
        /// Same pattern over the link rows, matched on SmsOkruhID.
        /// </summary>
        public virtual SmsZakaznikOkruh[] Kids_SmsZakazniciOkruhy => ID > 0 ? DataSource.SelectWhereArray<SmsZakaznikOkruh, int>("SmsOkruhID", ID, a => a.SmsOkruhID) : new SmsZakaznikOkruh[0];
    }
    public partial class SmsOkruh
    {
        /// <summary>
        /// Only Nazev decides emptiness; ID is ignored.
        /// </summary>
        protected override bool IsEmptyRaw => Nazev.IsEmpty();

        public override void CopyTo(SmsOkruh a)
        {
            CopyToEx(a);
            a.ID = this.ID;
            a.Nazev = this.Nazev;
        }

        public override bool Equals(SmsOkruh b) => EqualsDataEx(b);
        public override bool EqualsDataEx(SmsOkruh b)
        {
            if (b == null) { return false; }
            else if (!EqualsEx(b)) { return false; }
            else if (this.ID != b.ID) { return false; }
            else if (!this.Nazev.EqualsNotNull(b.Nazev)) { return false; }
            else { return true; }
        }


        /// <summary>
        /// Loading comes from fceGetData, and saving calls UpdateSmart on each saved row. Creating,
        /// editing and deleting are wired only when their button or delegate is non-null, so
        /// passing null leaves that action out.
        /// </summary>
        public static FentaNex.Windows.Forms.DataGrid.Bridge<SmsOkruh> CreateGridVewBridge(
            System.Windows.Forms.DataGridView dataGrid,
            IDataManager dataSource,
            Func<IEnumerable<SmsOkruh>> fceGetData, 
            Func<SmsOkruh, SmsOkruh> fceEditObject,
            Action<SmsOkruh> fceDeleteObject,
            System.Windows.Forms.ToolStripItem toolStripButton_Nova, 
            System.Windows.Forms.ToolStripItem toolStripButton_Otevrit, 
            System.Windows.Forms.ToolStripItem toolStripButton_UlozitZmeny, 
            System.Windows.Forms.ToolStripItem toolStripButton_Smazat
            )
        {
            FentaNex.Windows.Forms.DataGrid.Bridge<SmsOkruh> a = new FentaNex.Windows.Forms.DataGrid.Bridge<SmsOkruh>(dataGrid, String.Empty);
            a.Text_OznačenouStránku = "označený okruh";
            a.Text_OznačenéStránky = "označené okruhy";
            a.FceTitleText = () => ($"Seznam zákaznických okruhů");
            a.MessageText_1Stránky = "SMS okruhu";
            a.MessageText_Stránek = "SMS okruhů";

            a.SetLoad(fceGetData);

            a.SetSave(b => { b.UpdateSmart(); }, toolStripButton_UlozitZmeny);

            // New rows are built on the dataSource passed in, the same one the saved rows use.
            if (toolStripButton_Nova != null) a.SetCreateRows(() => { return new SmsOkruh(dataSource); }, toolStripButton_Nova);
            if (fceEditObject != null) a.SetEditRows(fceEditObject, toolStripButton_Otevrit);
            // fceDeleteObject only switches deletion on; the action run is each row's own Delete,
            // which also removes its link and message rows.
            if (fceDeleteObject != null) a.SetDelete(b => b.Delete(), toolStripButton_Smazat);

            a.AddStringColumn("Název", b => b.Nazev, (b,val) => b.Nazev = val, true, 190, null);
            // No setter is passed, so this column only displays the count, worked out for each row
            // by walking its links through SmsZakaznici.
            a.AddIntColumn("Počet zákazníků", b => b.SmsZakaznici.Length, null, 90, null);

            return a;
        }

        /// <summary>
        /// Matches on Nazev alone; if several rows share a name, only the first one returned is
        /// used.
        /// </summary>
        public static SmsOkruh FindByNazev(string strNazev, IDataManager dataSource)
        {
            return dataSource.SelectWhereFirst("Nazev", strNazev, (SmsOkruh a) => a.Nazev);
        }

        /// <summary>
        /// Finds the counterpart of a row from another source by Nazev, so the two sources' IDs
        /// need not agree.
        /// </summary>
        internal static SmsOkruh FindByExternal(SmsOkruh okruh, IDataManager dataSource)
        {
            return FindByNazev(okruh.Nazev, dataSource);
        }

        /// <summary>
        /// Resolves each link row to its SmsZakaznik in link order; with no links the result is an
        /// empty SmsZakaznik[].
        /// </summary>
        public SmsZakaznik[] SmsZakaznici
        {
            get
            {
                System.Collections.ArrayList arrZakaz = new System.Collections.ArrayList();

                foreach (SmsZakaznikOkruh zo in this.Kids_SmsZakazniciOkruhy)
                {
                    arrZakaz.Add(zo.SmsZakaznik);
                }

                return arrZakaz.ToArray(typeof(SmsZakaznik)) as SmsZakaznik[];
            }
        }

        /// <summary>
        /// Each short date is followed by "; ", so two dates give "d1; d2; " with a trailing
        /// separator, and no dates give an empty string.
        /// </summary>
        public String SeznamDatumuStr
        {
            get
            {
                System.Text.StringBuilder sb = new StringBuilder();

                foreach (DateTime dt in this.SeznamDatumu)
                {
                    sb.Append(dt.ToShortDateString());
                    sb.Append("; ");
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Collects DatumOdeslani of each sent message, then reverses the array, so dates appear in
        /// the opposite order to Kids_SmsMessagesSent.
        /// </summary>
        public DateTime[] SeznamDatumu
        {
            get
            {
                System.Collections.ArrayList arrDatumy = new System.Collections.ArrayList();

                SmsMessageSent[] arrSms = this.Kids_SmsMessagesSent;
                foreach (SmsMessageSent s in arrSms)
                {
                    arrDatumy.Add(s.DatumOdeslani);
                }
                
                DateTime[] arrOut = arrDatumy.ToArray(typeof(DateTime)) as DateTime[];
                ReverseArray(arrOut);
                return arrOut;
            }
        }

        /// <summary>
        /// Reverses in place; a null array or one with zero or one items stays as it is.
        /// </summary>
        public static void ReverseArray(DateTime[] arrObj)
        {
            if (arrObj == null || arrObj.Length <= 1) return;

            // The indices move toward each other: for length 5 the pairs (0,4) and (1,3) swap and
            // index 2 stays put.
            for (int i = 0, j = arrObj.Length - 1; i < j; i++, j--)
                Swap(arrObj, i, j);
        }

        public static void Swap(DateTime[] arrData, int nA, int nB)
        {

            DateTime objTmp = arrData[nA];
            arrData[nA] = arrData[nB]; 
            arrData[nB] = objTmp;
        }

        /// <summary>
        /// Sorts the given array in place by Nazev, with no regard to the current culture.
        /// </summary>
        public static void SortByName(SmsOkruh[] arrOkruhy)
        {
            Array.Sort(arrOkruhy, new CompareByName());
        }

        private class CompareByName : System.Collections.IComparer
        {
            public int Compare(object x, object y)
            {
                SmsOkruh a = x as SmsOkruh;
                SmsOkruh b = y as SmsOkruh;
                // Comparer.DefaultInvariant orders a null Nazev before any non-null one, so
                // unnamed rows sort first.
                return System.Collections.Comparer.DefaultInvariant.Compare(a.Nazev, b.Nazev);
            }
        }

        public static SmsOkruh[] OkruhyByName(IDataManager dataSource)
        {
            // Without the SMS module this returns an empty array and does not query the table.
            if (dataSource.Status.Modules.MaModulSms == false) return new SmsOkruh[0];

            SmsOkruh[] arrOkruhy = dataSource.SelectAll<SmsOkruh>().ToArray<SmsOkruh>();
            SortByName(arrOkruhy);
            return arrOkruhy;
        }

        /// <summary>
        /// Columns are defined between EnterDesignMode and FinishDesignMode, and rows are added
        /// only after that. Each row pairs the name with the SmsOkruh object itself in the object
        /// column.
        /// </summary>
        public static void FillDataGrid(ME.DataGridEx.DataGridView dataGrid, SmsOkruh[] arrOkruhy)
        {
            dataGrid.EnterDesignMode();

            dataGrid.AddTextColumn("Název", Nazev_MaxLength, false, true);
            dataGrid.AddObjectColumn(typeof(SmsOkruh));

            dataGrid.FinishDesignMode();

            foreach (SmsOkruh okruh in arrOkruhy)
            {
                dataGrid.AddRow(new object[] { okruh.Nazev, okruh });
            }
        }

        /// <summary>
        /// Maps Nazev and the joined date text SeznamDatumuStr to captioned text-box columns.
        /// </summary>
        public static ME.DataGridEx.GridFormatter GridFormat
        {
            get
            {
                ME.DataGridEx.GridFormatter frmt = new ME.DataGridEx.GridFormatter();
                frmt.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 150);
                frmt.AddColumnFormatter("SeznamDatumuStr", "Odesláno dne", typeof(DataGridTextBoxColumn), 300);

                return frmt;
            }
        }

        public SmsOkruh(IDataManager dataSource) : base(dataSource) { }

        /// <summary>
        /// The link rows and sent-message rows that refer to this ID are deleted before the row's
        /// own delete.
        /// </summary>
        public override void Delete()
        {
            this.Kids_SmsZakazniciOkruhy.DeleteAll();
            this.Kids_SmsMessagesSent.DeleteAll();
            base.Delete();
        }

        public override string NazevDoComba => this.Nazev;
    } // class SmsOkruh
} // namespace ME.EShop.DataEx
