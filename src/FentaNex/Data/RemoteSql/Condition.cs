/*
 * Defines WHERE conditions that travel in a JSDict between the remote SQL client and server.
 * SaveToJSDict writes the condition type name under "ConditionType", and a subclass adds its own
 * fields after it. CreateFromJSDict reads that name back and builds the matching subclass, which
 * reads its fields from the same dict. GetWhereSQLAndAddParams then writes the condition text. Any
 * value goes into the shared parameter dictionary, so only column names appear in the SQL text.
 */
using FentaNex.Collections.Generic;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Sys;
using System;

namespace FentaNex.Data.RemoteSql
{
    /// <summary>
    /// Podmínka WHERE požadavku; hodnoty jdou do SQL jako parametry.
    /// </summary>
    public abstract class Condition
    {
        protected const string CONDITION_TYPE = "ConditionType";

        public abstract EConditionType ConditionType { get; }

        /// <summary>
        /// strWhere je text podmínky bez slova WHERE ("" = bez podmínky).
        /// </summary>
        public abstract void GetWhereSQLAndAddParams(out string strWhere, SafeDictionary<string, object> arrSQLParams);

        public static Condition CreateFromJSDict(JSDict dict)
        {
            // GetStringChecked throws if the key is missing or its value is null, so a dict
            // without a type never reaches the switch.
            EConditionType type = dict.GetStringChecked(CONDITION_TYPE).GetEnum<EConditionType>();

            switch (type)
            {
                case EConditionType.All:
                    return new ConditionAll();
                case EConditionType.ColnameEQValue:
                    return new ConditionColnameEQValue(dict);
                default:
                    // An enum member with no case here fails at load time rather than producing an
                    // unfiltered query.
                    throw new NotImplementedException(type.ToString());
            }
        }

        public virtual JSDict SaveToJSDict()
        {
            return new JSDict
            {
                [CONDITION_TYPE] = ConditionType.ToString()
            };
        }
    }

    //=====================================================================
    /// <summary>
    /// Všechny řádky - bez podmínky.
    /// </summary>
    public class ConditionAll : Condition
    {
        public override EConditionType ConditionType => EConditionType.All;

        public override void GetWhereSQLAndAddParams(out string strWhere, SafeDictionary<string, object> arrSQLParams)
        {
            // The empty string tells the caller to leave out the WHERE section, and no parameters
            // are added.
            strWhere = "";
        }
    }

    //=====================================================================
    /// <summary>
    /// Sloupec = hodnota.
    /// </summary>
    public class ConditionColnameEQValue : Condition
    {
        private const string COLUMN_NAME = "ColumnName";
        private const string VALUE = "Value";

        public override EConditionType ConditionType => EConditionType.ColnameEQValue;

        public string ColumnName { get; }
        public object Value { get; }

        public ConditionColnameEQValue(string strColumnName, object value)
        {
            ColumnName = strColumnName;
            Value = value;
        }

        public ConditionColnameEQValue(JSDict dict)
        {
            ColumnName = dict.GetStringChecked(COLUMN_NAME);
            // The indexer gives null for a missing "Value" key, so an absent value loads as null
            // instead of throwing.
            Value = dict[VALUE];
        }

        public override void GetWhereSQLAndAddParams(out string strWhere, SafeDictionary<string, object> arrSQLParams)
        {
            // The column name doubles as the base for the parameter name. The helper returns the
            // name it actually stored the value under, and that returned name, not ColumnName,
            // must be used in the text.
            string strParamName = Utils.CreateUniqueParamNameAndStoreWithValue(arrSQLParams, ColumnName, Value);
            // ColumnName is concatenated into the SQL verbatim, while the value is only referenced
            // through the parameter. For example, if the helper returns "Price1", the text is
            // "Price = @Price1".
            strWhere = ColumnName + " = @" + strParamName;
        }

        public override JSDict SaveToJSDict()
        {
            // The base call writes the "ConditionType" entry first, which CreateFromJSDict needs
            // to pick this class when loading.
            JSDict dict = base.SaveToJSDict();
            dict[COLUMN_NAME] = ColumnName;
            dict[VALUE] = Value;
            return dict;
        }
    }
}
