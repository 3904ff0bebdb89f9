/*
 * Maps the one SMS settings row of table SmsNastaveni, with Kredit and two text columns PD and
 * UNM, onto an object that BaseDataObjectEx reads, saves, copies and compares by column name.
 * ReadFrom, SetValue and SetImportValue all assign through the property setters, so every path
 * into PD and UNM passes the same length check. UserName and Password are views over UNM and PD
 * that run each value through a character-wise XOR on the way in and out, so the columns hold only
 * the transformed text. FindNastaveni and GetNastaveni both take the first row returned as the
 * settings, and GetNastaveni creates a row when there is none.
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
    public partial class SmsNastaveni : BaseDataObjectEx<SmsNastaveni>
    {
        public const string TABLE_NAME = "SmsNastaveni";
        /// <summary>
        /// Lists the columns in the order SqlToTextBuilder appends them, so the two must change
        /// together or exported values fall under the wrong names.
        /// </summary>
        public const string SqlToTextBuilderHeader = "ID;Kredit;PD;UNM";
        public const int PD_MaxLength = 150;
        public const int UNM_MaxLength = 150;

        protected string _strPD;
        protected string _strUNM;

        public override string DBTableName => TABLE_NAME;

        /// <summary>
        /// Columns are read by name, not position, and assigned through the properties, so stored
        /// PD and UNM values also pass the length check; ReadFromFinish runs only after every field
        /// is set.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
        {
            ID = rd.GetInt32(nameof(ID));
            Kredit = rd.GetDecimal(nameof(Kredit));
            PD = rd.GetString(nameof(PD));
            UNM = rd.GetString(nameof(UNM));

            ReadFromFinish();
        }

        /// <summary>
        /// Sets one field by column name from a loosely typed value and ignores unknown names; a
        /// non-string value for PD or UNM becomes null through the as cast.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case nameof(ID):
                    this.ID = objValue.ToIntOrDefault(0);
                    break;
                case nameof(Kredit):
                    // Object values convert with en-US here, while SetImportValue parses text with
                    // cs-CZ, where a text such as "0,5" means one half because the comma is the
                    // decimal separator.
                    this.Kredit = objValue.ToDecimalOrDefault(FentaNex.Sys.Globalization.Culture.enUS, 0);
                    break;
                case nameof(PD):
                    this.PD = objValue as String;
                    break;
                case nameof(UNM):
                    this.UNM = objValue as String;
                    break;
            }
        }

        /// <summary>
        /// ID goes into the map only when bSaveID is true; the other three columns are always
        /// written, null strings included.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict[nameof(Kredit)] = this.Kredit;
            dict[nameof(PD)] = this.PD;
            dict[nameof(UNM)] = this.UNM;

            if (bSaveID) dict[nameof(ID)] = this.ID;
        }

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd[nameof(ID)], sb);
            Utils.AddDecimal(rd[nameof(Kredit)], sb);
            Utils.AddString(rd[nameof(PD)], sb);
            Utils.AddString(rd[nameof(UNM)], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case nameof(ID):
                    this.ID = strValue.ToIntOrDefault(0); // Number1
                    break;
                case nameof(Kredit):
                    this.Kredit = strValue.ToDecimalOrDefault(FentaNex.Sys.Globalization.Culture.csCZ, 0); // Number2
                    break;
                case nameof(PD):
                    this.PD = Utils.ToStringFromExport(strValue); // Text1
                    break;
                case nameof(UNM):
                    this.UNM = Utils.ToStringFromExport(strValue); // Text2
                    break;
            }
        }

        public static string[] DATA_MEMBER_NAMES = new string[] {nameof(ID), nameof(Kredit), nameof(PD), nameof(UNM)};
        public override string[] DataMemberNames => DATA_MEMBER_NAMES;

        public virtual decimal Kredit { get; set; }

        public virtual string PD
        {
            get { return _strPD; }
            set
            {
                // The check runs before the field is assigned, and because the XOR transform keeps
                // the length, a Password set through the property meets the same 150-character
                // limit.
                Utils__.CheckLength(value, nameof(PD), PD_MaxLength);
                _strPD = value;
            }
        }

        public virtual string UNM
        {
            get { return _strUNM; }
            set
            {
                Utils__.CheckLength(value, nameof(UNM), UNM_MaxLength);
                _strUNM = value;
            }
        }
    }


    public partial class SmsNastaveni
    {
        /// <summary>
        /// ID plays no part, so a row with an ID but otherwise empty values still counts as empty.
        /// </summary>
        protected override bool IsEmptyRaw => Kredit.IsEmpty() && PD.IsEmpty() && UNM.IsEmpty();

        public override void CopyTo(SmsNastaveni a)
        {
            CopyToEx(a);
            a.ID = this.ID;
            a.Kredit = this.Kredit;
            a.PD = this.PD;
            a.UNM = this.UNM;
        }

        public override bool Equals(SmsNastaveni b) => EqualsDataEx(b);
        /// <summary>
        /// Stops at the first difference: a null argument, the base fields through EqualsEx, then
        /// ID, Kredit, PD and UNM in turn.
        /// </summary>
        public override bool EqualsDataEx(SmsNastaveni b)
        {
            if (b == null) { return false; }
            else if (!EqualsEx(b)) { return false; }
            else if (this.ID != b.ID) { return false; }
            else if (this.Kredit != b.Kredit) { return false; }
            else if (!this.PD.EqualsNotNull(b.PD)) { return false; }
            else if (!this.UNM.EqualsNotNull(b.UNM)) { return false; }
            else { return true; }
        }

        /// <summary>
        /// Setting "abc" stores three different characters in UNM, and reading transforms them back
        /// to "abc".
        /// </summary>
        public String UserName
        {
            get { return Encrypt(this.UNM); }
            set { this.UNM = Encrypt(value); } 

        }

        public String Password
        {
            get { return Encrypt(this.PD); }
            set { this.PD = Encrypt(value); } 
        }

        /// <summary>
        /// Opens the settings dialog (the top menu's SMS settings).
        /// </summary>
        public static void RunForm(ME.EShop.MasterInfo master) => ME.EShop.Forms.SmsNastaveniForm.RunForm(master);

        /// <summary>
        /// Returns null when the table has no row and creates nothing.
        /// </summary>
        public static SmsNastaveni FindNastaveni(IDataManager dataSource)
        {
            return dataSource.SelectAll<SmsNastaveni>().FirstOrDefault();
        }

        /// <summary>
        /// Never returns null: with no row it builds an object with default values, passes it to
        /// UpdateSmart and returns it.
        /// </summary>
        public static SmsNastaveni GetNastaveni(IDataManager dataSource)
        {
            SmsNastaveni[] arrFound = dataSource.SelectAll<SmsNastaveni>().ToArray<SmsNastaveni>();
            if (arrFound.Length > 0) return arrFound[0];

            SmsNastaveni found = new SmsNastaveni(dataSource);
            found.UpdateSmart();
            return found;
        }

        public static ME.DataGridEx.GridFormatter GridFormat
        {
            get
            {
                ME.DataGridEx.GridFormatter frmt = new ME.DataGridEx.GridFormatter();
               
                return frmt;
            }
        }

        public SmsNastaveni(IDataManager dataSource) : base(dataSource) { }

        /// <summary>
        /// Returns null for null; otherwise a string of the same length with each character XORed
        /// with one fixed constant.
        /// </summary>
        private static string Encrypt(string strVal)
        {
            if (strVal == null) return null;

            char[] arrVal = new char[strVal.Length];
            for (int i = 0; i < strVal.Length; i++)
            {
                // XOR with the same constant undoes itself, (c ^ k) ^ k == c, which is why one
                // method serves both getters and setters.
                arrVal[i] = (char) (strVal[i] ^ (char) 165);
            }
            return new string(arrVal);
        }
    } // class SmsNastaveni
} // namespace ME.EShop.DataEx
