using FentaNex.Data.Sql;
using System;

namespace FentaNex.Data.RemoteSql
{
    /// <summary>
    /// Na serveru vytvoří SQL logger podle názvu třídy, který poslal klient
    /// (TransactionRequest.SQLLoggerTypeName).
    /// </summary>
    public class RemoteLoggerClassFactory
    {
        public SQLLogger Create(string strTypeName)
        {
            Type type = typeof(SQLLogger).Assembly.GetType(strTypeName, true);
            return (SQLLogger)Activator.CreateInstance(type);
        }
    }
}
