/*
 * Replaces the query string of a URL with one random key and keeps the mapping in the ParamEncrypt
 * table. EncryptURLParams splits the URL into parameters, and CreateHashForParamsExpDays turns
 * them into query text. It then finds or creates the row that holds that text under a HashKey, and
 * the URL is rebuilt with only that key under EncParamName. GetParamsForHash goes the other way:
 * it looks the key up and parses the stored text back into parameters. Each encryption of a
 * parameter set moves its expiry to 365 days from today.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.IO;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Text;
using ME.DataGridEx;
using ME.Ut;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// 
    /// ParamEncrypt
    /// 
    /// </summary>
    [Serializable]

    public class ParamEncrypt : BaseDataObjectEx<ParamEncrypt>
    {
        public const String TABLE_NAME = "ParamEncrypt";
        public const String SqlToTextBuilderHeader = "Expiration;HashKey;ID;Param";
        /// <summary>
        /// Name of the only query parameter left in an encrypted URL. Its value is the HashKey.
        /// </summary>
        public const String EncParamName = "encpar";

        public override String DBTableName
        {
            get
            {
                return TABLE_NAME;
            }
        }

        public override void ReadFrom(SqlDataReader rd)
        {
            Expiration = rd.GetDateTime("Expiration");
            HashKey = rd.GetString("HashKey");
            ID = rd.GetInt32("ID");
            Param = rd.GetString("Param");

            ReadFromFinish();
        }

        public override void SetValue(String strName, Object objValue)
        {
            switch (strName)
            {
                case "Expiration":
                    // A loose value is parsed with the en-US culture here, while SetImportValue
                    // reads import text with cs-CZ.
                    Expiration = objValue.ToDateTimeOrDefault(Culture.enUS);
                    break;
                case "HashKey":
                    HashKey = objValue as String;
                    break;
                case "ID":
                    ID = objValue.ToIntOrDefault(0);
                    break;
                case "Param":
                    Param = objValue as String;
                    break;
                default:
                    break;
            }
        }

        public override void SaveToDict(IDictionary<String, Object> dict, Boolean bSaveID)
        {
            // Expiration is stored as it is, with no zero-to-null step. ID is added only when
            // bSaveID is true.
            dict["Expiration"] = Expiration;
            dict["HashKey"] = HashKey;
            dict["Param"] = Param;

            if (bSaveID) dict["ID"] = ID;
        }

        public static new void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddDateTime(rd["Expiration"], sb);
            Utils.AddString(rd["HashKey"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Param"], sb);
        }

        public override void SetImportValue(String strName, String strValue)
        {
            switch (strName)
            {
                case "Expiration":
                    Expiration = strValue.ToDateTimeOrDefault(Culture.csCZ);
                    break;
                case "HashKey":
                    HashKey = strValue.ToStringFromExport();
                    break;
                case "ID":
                    ID = strValue.ToIntOrDefault(0);
                    break;
                case "Param":
                    Param = strValue.ToStringFromExport();
                    break;
                default:
                    break;
            }
        }

        public static new String[] DATA_MEMBER_NAMES = new String[] { "Expiration", "HashKey", "ID", "Param" };
        public override String[] DataMemberNames
        {
            get
            {
                return DATA_MEMBER_NAMES;
            }
        }


        public virtual DateTime Expiration { get; set; }

        protected String _strHashKey;
        public virtual String HashKey
        {
            get
            {
                return _strHashKey;
            }

            set
            {
                Utils__.CheckLength(value, "HashKey", HashKey_MaxLength);

                _strHashKey = value;
            }
        }

        /// <summary>
        /// Keys made by GenerateUniqueID in CreateHashForParamsExpDays are checked against this
        /// 50-character limit.
        /// </summary>
        public const Int32 HashKey_MaxLength = 50;

        protected String _strParam;
        public virtual String Param
        {
            get
            {
                return _strParam;
            }

            set
            {
                Utils__.CheckLength(value, "Param", Param_MaxLength);

                _strParam = value;
            }
        }

        /// <summary>
        /// The query text of a parameter set is checked against this 450-character limit when it is
        /// assigned, so a long query string meets this limit before it is saved.
        /// </summary>
        public const Int32 Param_MaxLength = 450;


        /// <summary>
        /// 
        /// IsEmptyRaw
        /// 
        /// </summary>
        protected override Boolean IsEmptyRaw
        {
            get
            {
                // ID is ignored. A row with a default date and no key or parameters counts as
                // empty.
                return
                    Expiration.IsEmpty() &&
                    HashKey.IsEmpty() &&
                    Param.IsEmpty();
            }
        }


        /// <summary>
        /// 
        /// CopyTo
        /// 
        /// </summary>
        public override void CopyTo(ParamEncrypt a)
        {
            CopyToEx(a);

            a.Expiration = Expiration;
            a.HashKey = HashKey;
            a.ID = ID;
            a.Param = Param;
        }


        /// <summary>
        /// 
        /// Equals
        /// 
        /// </summary>
        public override Boolean Equals(ParamEncrypt b)
        {
            return EqualsDataEx(b);
        }

        public override Boolean EqualsDataEx(ParamEncrypt b)
        {
            if (b == null) return false;
            // Base comparison first, then the four columns. Expiration is compared exactly, time
            // part included.
            if (!EqualsEx(b)) return false;

            if (Expiration != b.Expiration) return false;
            if (!HashKey.EqualsNotNull(b.HashKey)) return false;
            if (ID != b.ID) return false;
            if (!Param.EqualsNotNull(b.Param)) return false;

            return true;
        }


        /// <summary>
        /// 
        /// EncryptURLParams
        /// </summary>
        public static String EncryptURLParams(String strURL, ME.EShop.Common.IDataManager dataSource)
        {
            // nejdříve rozloží URL na parametry
            var arrList = Path.GetURLParams(strURL);
            // a zahashuje jejich obsah
            var strHash = CreateHashForParamsExpDays(arrList, dataSource);
            // nyní sestaví URL znovu, ale s jedním parametrem zvaným EncParamName a obsahujícím uvedený
            // hash, který tak nahradí všechny předešlé parametry
            var strBase = Path.GetURLWithoutParams(strURL);
            strURL = Path.AddURLParam(strBase, EncParamName, strHash);

            return strURL;
        }

        /// <summary>
        /// 
        /// CreateHashForParamsExpDays
        /// 
        /// </summary>
        public static String CreateHashForParamsExpDays(SafeDictionary<String, String> arrList, ME.EShop.Common.IDataManager dataSource)
        {
            // The base "x" only lets UrlBuilder produce URLParams, the query text without a base.
            // That exact text is both stored in Param and searched for.
            var builder = new UrlBuilder("x");
            builder.AddParams(arrList);
            var strParams = builder.URLParams;

            // takový parametr už někdy byl vypočten
            var arr = dataSource.SelectWhereArray<ParamEncrypt, String>("Param", strParams, delegate(ParamEncrypt a) { return a.Param; });

            ParamEncrypt pe;

            // rozlišujeme případ, kdy takový parametr ještě nebyl počítán i ten, kdy už počítán byl
            if (arr.Length == 0)
            {
                // takový ještě nebyl počítán, takže zde jej vypočteme
                pe = new ParamEncrypt(dataSource)
                {
                    HashKey = ME.Ut.Random.GenerateUniqueID(),
                    Param = strParams,
                    Expiration = DateTime.Today.AddDays(365.0),
                };
                // UpdateSmart saves the new row so that GetParamsForHash can later find it by
                // HashKey.
                pe.UpdateSmart();
            }
            else
            {
                // a takový počítán byl
                pe = arr[0];
                // A reused row keeps its HashKey, so the same parameter set keeps producing the
                // same key. The expiry moves out again: a row last used 100 days ago gets 100 more
                // days.
                pe.Expiration = DateTime.Today.AddDays(365.0);
                pe.UpdateSmart();
            }

            return pe.HashKey;
        }

        /// <summary>
        /// 
        /// GetParamsForHash
        /// 
        /// </summary>
        public static Dictionary<String, String> GetParamsForHash(String strHash, ME.EShop.Common.IDataManager dataSource)
        {
            // Only the first row with this key is used. Its Expiration is not consulted.
            var arr = dataSource.SelectWhereArray<ParamEncrypt, String>("HashKey", strHash, delegate(ParamEncrypt a) { return a.HashKey; });

            if (arr.Length > 0)
            {
                // The stored text has no base, so a fixed address and a "?" are put in front to
                // let GetURLParams parse it as a full URL.
                var strURL = "www.sample.example/test.aspx?" + arr[0].Param;
                var arrList = Path.GetURLParams(strURL);
                
                return arrList;
            }

            // An unknown key gives an empty dictionary, not null.
            return new SafeDictionary<String, String>();
        }

        /// <summary>
        /// 
        /// GridFormat
        /// 
        /// </summary>
        public static GridFormatter GridFormat
        {
            get
            {
                // Each read returns a new formatter with nothing added to it.
                var format = new GridFormatter();

                return format;
            }
        }


        /// <summary>
        /// 
        /// Konstruktor
        /// 
        /// </summary>
        public ParamEncrypt(ME.EShop.Common.IDataManager dataSource) : base(dataSource)
        {
        }
    }
}
