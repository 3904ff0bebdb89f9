/*
 * Maps SmsZakaznik rows (table SmsZakaznici, a single Telefon column) with the same
 * column-name-based persistence as the other Sms data classes. Membership in SmsOkruh rows is held
 * in SmsZakaznikOkruh link rows. JoinOkruh adds a link unless one exists, and SmsOkruhy follows
 * the links back to SmsOkruh objects. Telefon is the lookup key for FindByTelefon and
 * FindByExternal, and Delete clears the row's SmsMessageUserSent and link rows before its own.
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
    public partial class SmsZakaznik : BaseDataObjectEx<SmsZakaznik>
    {
        public const string TABLE_NAME = "SmsZakaznici";
        public const string SqlToTextBuilderHeader = "ID;Telefon";
        public const int Telefon_MaxLength = 20;

        protected string _strTelefon;

        public override string DBTableName => TABLE_NAME;

        public override void ReadFrom(SqlDataReader rd)
        {
            ID = rd.GetInt32(nameof(ID));
            Telefon = rd.GetString(nameof(Telefon));

            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case nameof(ID):
                    this.ID = objValue.ToIntOrDefault(0);
                    break;
                case nameof(Telefon):
                    this.Telefon = objValue as String;
                    break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict[nameof(Telefon)] = this.Telefon;

            if (bSaveID) dict[nameof(ID)] = this.ID;
        }

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd[nameof(ID)], sb);
            Utils.AddString(rd[nameof(Telefon)], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case nameof(ID):
                    this.ID = strValue.ToIntOrDefault(0); // Number1
                    break;
                case nameof(Telefon):
                    this.Telefon = Utils.ToStringFromExport(strValue); // Text1
                    break;
            }
        }

        public static string[] DATA_MEMBER_NAMES = new string[] {nameof(ID), nameof(Telefon)};
        public override string[] DataMemberNames => DATA_MEMBER_NAMES;

        public virtual string Telefon
        {
            get { return _strTelefon; }
            set
            {
                Utils__.CheckLength(value, nameof(Telefon), Telefon_MaxLength);
                _strTelefon = value;
            }
        }

        /// <summary>
        /// An unsaved row (ID 0 or below) gets an empty array with no query; otherwise it gets the
        /// SmsMessageUserSent rows whose SmsZakaznikID equals this ID.
        /// </summary>
        public virtual SmsMessageUserSent[] Kids_SmsMessagesUsersSent => ID > 0 ? DataSource.SelectWhereArray<SmsMessageUserSent, int>("SmsZakaznikID", ID, a => a.SmsZakaznikID) : new SmsMessageUserSent[0];

        /// <summary>
        /// Same pattern over the SmsZakaznikOkruh link rows.
        /// </summary>
        public virtual SmsZakaznikOkruh[] Kids_SmsZakazniciOkruhy => ID > 0 ? DataSource.SelectWhereArray<SmsZakaznikOkruh, int>("SmsZakaznikID", ID, a => a.SmsZakaznikID) : new SmsZakaznikOkruh[0];
    }

    public partial class SmsZakaznik
    {
        /// <summary>
        /// Only Telefon decides emptiness; ID is ignored.
        /// </summary>
        protected override bool IsEmptyRaw => Telefon.IsEmpty();

        public override void CopyTo(SmsZakaznik a)
        {
            CopyToEx(a);
            a.ID = this.ID;
            a.Telefon = this.Telefon;
        }

        public override bool Equals(SmsZakaznik b) => EqualsDataEx(b);
        public override bool EqualsDataEx(SmsZakaznik b)
        {
            if (b == null) { return false; }
            else if (!EqualsEx(b)) { return false; }
            else if (this.ID != b.ID) { return false; }
            else if (!this.Telefon.EqualsNotNull(b.Telefon)) { return false; }
            else { return true; }
        }

        /// <summary>
        /// Wired like SmsOkruh.CreateGridVewBridge, except that deletion runs the caller's
        /// fceDeleteObject itself rather than each row's Delete. The grid has only the editable
        /// Telefon column.
        /// </summary>
        public static FentaNex.Windows.Forms.DataGrid.Bridge<SmsZakaznik> CreateGridVewBridge(
            System.Windows.Forms.DataGridView dataGrid,
            IDataManager dataSource,
            Func<IEnumerable<SmsZakaznik>> fceGetData, 
            Func<SmsZakaznik, SmsZakaznik> fceEditObject,
            Action<SmsZakaznik> fceDeleteObject,
            System.Windows.Forms.ToolStripItem toolStripButton_Nova, 
            System.Windows.Forms.ToolStripItem toolStripButton_Otevrit, 
            System.Windows.Forms.ToolStripItem toolStripButton_UlozitZmeny, 
            System.Windows.Forms.ToolStripItem toolStripButton_Smazat
            )
        {
            FentaNex.Windows.Forms.DataGrid.Bridge<SmsZakaznik> a = new FentaNex.Windows.Forms.DataGrid.Bridge<SmsZakaznik>(dataGrid, String.Empty);
            a.Text_OznačenouStránku = "označeného zákazníka";
            a.Text_OznačenéStránky = "označené zákazníky";
            a.FceTitleText = () => ($"Seznam zákazníků");
            a.MessageText_1Stránky = "SMS zákazníka";
            a.MessageText_Stránek = "SMS zákazníků";

            a.SetLoad(fceGetData);

            a.SetSave(b => { b.UpdateSmart(); }, toolStripButton_UlozitZmeny);

            if (toolStripButton_Nova != null) a.SetCreateRows(() => { return new SmsZakaznik(dataSource); }, toolStripButton_Nova);
            if (fceEditObject != null) a.SetEditRows(fceEditObject, toolStripButton_Otevrit);
            if (fceDeleteObject != null) a.SetDelete(fceDeleteObject, toolStripButton_Smazat);

            a.AddStringColumn("Telefon", b => b.Telefon, (b,val) => b.Telefon = val, true, 90, null);

            return a;
        }

        /// <summary>
        /// Matches on Telefon alone; if several rows share a number, only the first one returned is
        /// used.
        /// </summary>
        public static SmsZakaznik FindByTelefon(string strTelefon, IDataManager dataSource)
        {
            return dataSource.SelectWhereFirst("Telefon", strTelefon, (SmsZakaznik a) => a.Telefon);
        }

        /// <summary>
        /// Looks up in tgt the row with the same Telefon, ignoring ID, so rows can be matched
        /// between two data managers.
        /// </summary>
        public static SmsZakaznik FindByExternal(SmsZakaznik smsZakaznik, IDataManager tgt)
        {
            return FindByTelefon(smsZakaznik.Telefon, tgt);
        }

        /// <summary>
        /// Projects each link row to its SmsOkruh in link order; with no links the result is an
        /// empty array.
        /// </summary>
        public SmsOkruh[] SmsOkruhy
        {
            get
            {
                return Kids_SmsZakazniciOkruhy.Select(a => a.SmsOkruh).ToArray();
            }
        }

        /// <summary>
        /// Takes the rows first and the grid second, the reverse of SmsOkruh.FillDataGrid. Rows are
        /// added only after FinishDesignMode, each pairing Telefon with its SmsZakaznik object.
        /// </summary>
        public static void FillDataGrid(SmsZakaznik[] arrUsers, ME.DataGridEx.DataGridView dataGrid)
        {
            dataGrid.EnterDesignMode();

            dataGrid.AddTextColumn("Telefon", 250, false, true);
            dataGrid.AddObjectColumn(typeof(SmsZakaznik));

            dataGrid.FinishDesignMode();

            foreach (SmsZakaznik okruh in arrUsers)
            {
                dataGrid.AddRow(new object[] { okruh.Telefon, okruh });
            }
        }

        public static ME.DataGridEx.GridFormatter GridFormat
        {
            get
            {
                ME.DataGridEx.GridFormatter frmt = new ME.DataGridEx.GridFormatter();
                frmt.AddColumnFormatter("Telefon", "Telefon", typeof(DataGridTextBoxColumn), 150);
                return frmt;
            }
        }

        public SmsZakaznik(IDataManager dataSource) : base(dataSource) { }

        /// <summary>
        /// Looks up an existing link by the two IDs first, so calling this twice for the same
        /// SmsOkruh creates only one SmsZakaznikOkruh row.
        /// </summary>
        public void JoinOkruh(SmsOkruh okruh)
        {
            SmsZakaznikOkruh found = SmsZakaznikOkruh.FindBy(this.ID, okruh.ID, this.DataSource);
            if (found != null) return; // uz je pridan

            found = new SmsZakaznikOkruh(this.DataSource);
            found.SmsZakaznik = this;
            found.SmsOkruh = okruh;
            // The new link is handed to UpdateSmart right away; nothing further is needed from the
            // caller.
            found.UpdateSmart();
        }

        /// <summary>
        /// Each SmsMessageUserSent and each SmsZakaznikOkruh row that points at this ID is deleted
        /// one by one, and only then does base.Delete remove this row.
        /// </summary>
        public override void Delete()
        {
            foreach (SmsMessageUserSent smsMUS in this.Kids_SmsMessagesUsersSent)
            {
                smsMUS.Delete();
            }

            foreach (SmsZakaznikOkruh smsZO in this.Kids_SmsZakazniciOkruhy)
            {
                smsZO.Delete();
            }
            base.Delete();
        }
    } // class SmsZakaznik
} // namespace ME.EShop.DataEx
