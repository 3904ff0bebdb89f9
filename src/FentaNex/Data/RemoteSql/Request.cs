/*
 * Base of the requests inside a transaction. The client builds a request and assigns its ID, then
 * SaveToJSDict writes the type and ID. On the server, CreateFromJSDict picks the subclass from the
 * type and its constructor loads the fields. Run executes the request and adds a response. Back on
 * the client, SetResponse receives the response matched by ID.
 */
using FentaNex.Data.Sql;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Sys;
using System;

namespace FentaNex.Data.RemoteSql
{
    /// <summary>
    /// Jeden požadavek v rámci <see cref="TransactionRequest"/>. Na klientu se uloží do JSDict,
    /// na serveru se z něj vytvoří a provede (Run).
    /// </summary>
    public abstract class Request
    {
        protected const string REQUEST_TYPE = "RequestType";
        protected const string REQUEST_ID = "RequestID";

        public abstract ERequestType RequestType { get; }

        /// <summary>
        /// Podle ID se páruje odpověď s požadavkem (TransactionRequest.SetRequestsID).
        /// </summary>
        public int ID { get; set; }

        public Request()
        {
        }

        public Request(JSDict dict)
        {
            // LoadFrom is virtual and is called from the base constructor. Overrides therefore run
            // before the derived constructor's body, and must not rely on anything that body sets.
            LoadFrom(dict);
        }

        public static Request CreateFromJSDict(JSDict dict)
        {
            ERequestType type = dict.GetStringChecked(REQUEST_TYPE).GetEnum<ERequestType>();

            switch (type)
            {
                case ERequestType.Select:
                    return new RequestSelect(dict);
                case ERequestType.Insert:
                    return new RequestInsert(dict);
                case ERequestType.Update:
                    return new RequestUpdate(dict);
                case ERequestType.Delete:
                    return new RequestDelete(dict);
                default:
                    throw new NotImplementedException(type.ToString());
            }
        }

        public abstract void Run(SQLConnection sqlConnection, TransactionResponse transactionResponse);

        public abstract void SetResponse(Response response);

        public JSDict SaveToJSDict()
        {
            // The value 160 is only the initial capacity; the dict grows as needed.
            JSDict dict = new JSDict(160);
            AppendToJSDict(dict);
            return dict;
        }

        protected virtual void AppendToJSDict(JSDict dict)
        {
            dict[REQUEST_TYPE] = RequestType.ToString();
            dict[REQUEST_ID] = ID;
        }

        protected virtual void LoadFrom(JSDict dict)
        {
            // The dict must name the same request type as the class being built. Otherwise an
            // ArgumentException is thrown, which guards against loading, for example, an Insert
            // dict into a RequestDelete.
            if (RequestType != dict.GetStringChecked(REQUEST_TYPE).GetEnum<ERequestType>()) throw new ArgumentException();
            // The ID is required because the response is paired back to this request by it.
            ID = dict.GetIntChecked(REQUEST_ID);
        }
    }
}
