/*
 * Wraps a failed command's exception, keeping it as the inner exception and appending the full SQL
 * text from GetCompleteSQLText to its message.
 */
using System;
using System.Data.SqlClient;

namespace FentaNex.Data.Sql
{
    public class SQLException : Exception
    {
        public SQLException(Exception ex, SqlCommand command) : base(GetMessage(ex,command), ex)
        {
        }

        static string GetMessage(Exception ex, SqlCommand command)
        {
            string strFullCommand = command.GetCompleteSQLText();

            return ex.Message + "\n\nSQL:\n" + strFullCommand;
        }
    }
}
