/*
 * Saves and restores the results of remote SQL requests as JSDict, each tied to the request that
 * produced it. CreateFromJSDict reads the RequestType key and builds the matching response class.
 * Constructors that take a dict call LoadFrom, which first checks that the stored type matches the
 * class. ResponseSQLCommand adds the table name and row count, and ResponseSelect adds the
 * returned records. At every level, AppendToJSDict and LoadFrom call the base first and use the
 * same keys.
 */
using FentaNex.Data.Sql;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Sys;
using System;
using System.Linq;

namespace FentaNex.Data.RemoteSql
{
    public abstract class Response
    {
        protected const string REQUEST_TYPE = "RequestType";
        protected const string REQUEST_ID = "RequestID";

        public abstract ERequestType RequestType { get; }

        public Request Request { get; set; }

        /// <summary>
        /// The request is cast with as, so a request of the wrong type becomes null and the
        /// Response constructor throws ArgumentNullException. A type with no case throws
        /// NotImplementedException.
        /// </summary>
        public static Response CreateFromJSDict(JSDict dict, Request request)
        {
            ERequestType type = dict.GetStringChecked(REQUEST_TYPE).GetEnum<ERequestType>();

            switch(type)
            {
                case ERequestType.Select:
                    return new ResponseSelect(dict, request as RequestSelect);
                case ERequestType.Delete:
                    return new ResponseDelete(dict, request as RequestDelete);
                case ERequestType.Update:
                    return new ResponseUpdate(dict, request as RequestUpdate);
                case ERequestType.Insert:
                    return new ResponseInsert(dict, request as RequestInsert);
                default:
                    throw new NotImplementedException(type.ToString());
            }
        }

        /// <summary>
        /// Reads the ID written by AppendToJSDict without building a response, so the matching
        /// request can be found before calling CreateFromJSDict.
        /// </summary>
        public static int GetRequestID(JSDict dict) => dict.GetIntChecked(REQUEST_ID);

        public Response(Request request)
        {
            Request = request ?? throw new ArgumentNullException(nameof(request));
        }

        /// <summary>
        /// LoadFrom is virtual and called here, so the overrides in subclasses run before the
        /// bodies of the subclass constructors.
        /// </summary>
        public Response(Request request, JSDict dict) : this(request)
        {
            LoadFrom(dict);
        }

        public virtual JSDict SaveToJSDict()
        {
            JSDict dict = new JSDict(160);
            AppendToJSDict(dict);
            return dict;
        }

        protected virtual void AppendToJSDict(JSDict dict)
        {
            dict[REQUEST_TYPE] = RequestType.ToString();
            dict[REQUEST_ID] = Request.ID;
        }

        protected virtual void LoadFrom(JSDict dict)
        {
            // Throws ArgumentException when the dict describes a different request type.
            if (RequestType != dict.GetStringChecked(REQUEST_TYPE).GetEnum<ERequestType>()) throw new ArgumentException();
        }
    }

    public class ResponseSelect : ResponseSQLCommand
    {
        private const string DATA_RECORDS = "DataRecords";

        public override ERequestType RequestType => ERequestType.Select;

        /// <summary>
        /// RequestSelect.Run fills this list, and LoadFrom replaces it as a whole.
        /// </summary>
        public System.Collections.Generic.List<DataRecord> DataRecords { get; private set; } = new System.Collections.Generic.List<DataRecord>();

        public ResponseSelect(RequestSelect request) : base(request)
        {
        }

        public ResponseSelect(JSDict dict, RequestSelect request) : base(dict, request)
        {

        }

        protected override void AppendToJSDict(JSDict dict)
        {
            base.AppendToJSDict(dict);

            dict[DATA_RECORDS] = DataRecordsToJSArray();
        }

        protected override void LoadFrom(JSDict dict)
        {
            base.LoadFrom(dict);

            JSArrayToDataRecords(dict.GetArrayChecked(DATA_RECORDS));
        }

        /// <summary>
        /// Every array element must be a JSDict for the cast to succeed.
        /// </summary>
        private void JSArrayToDataRecords(JSArray jsArray)
        {
            DataRecords = jsArray.Cast<JSDict>().Select(a=> new DataRecord(a)).ToList();
        }

        private JSArray DataRecordsToJSArray()
        {
            return DataRecords.Select(a => a.SaveToJSDict()).ToJSArray();
        }
    }


    public abstract class ResponseSQLCommand : Response
    {
        private const string TABLE_NAME = "TableName";
        private const string ROW_COUNT = "RowCount";

        public string TableName { get; private set; }
        public int RowCount { get; set; }

        /// <summary>
        /// Copies the table name from the request, while the dict constructor takes it from the
        /// serialized TableName key.
        /// </summary>
        public ResponseSQLCommand(RequestWithTable request): base(request)
        {
            TableName = request.TableName;
        }

        public ResponseSQLCommand(JSDict dict, RequestWithTable request) : base(request, dict)
        {
        }

        protected override void AppendToJSDict(JSDict dict)
        {
            base.AppendToJSDict(dict);

            dict[TABLE_NAME] = TableName;
            dict[ROW_COUNT] = RowCount;
        }

        protected override void LoadFrom(JSDict dict)
        {
            base.LoadFrom(dict);

            TableName = dict.GetStringChecked(TABLE_NAME);
            RowCount = dict.GetIntChecked(ROW_COUNT);
        }
    }

}
