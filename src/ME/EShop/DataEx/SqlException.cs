/*
 * Exception that carries, next to the message and inner exception, the SQL command text given by
 * the code that throws it.
 */
using System;

namespace ME.EShop.DataEx
{
    public class SqlException : Exception
    {
        public string SQLCommmand { get; private set; }

        public SqlException( string strMessage, Exception innerException, string strSQLCommand ) : base( strMessage, innerException )
        {
            SQLCommmand = strSQLCommand;
        }
    }
}
