using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;

namespace FentaNex.Data.Sql
{
	public static class SqlCommand_Extensions
	{
		/// <summary>
		/// Command text followed by one line per parameter ("@name = value"), for error messages and
		/// logs only; NULL and DBNull show as NULL, texts in quotes.
		/// </summary>
		public static string GetCompleteSQLText(this SqlCommand command)
		{
			StringBuilder sb = new StringBuilder(command.CommandText);
			foreach (SqlParameter param in command.Parameters)
			{
				object objValue = param.Value;
				string strValue = (objValue == null || objValue is DBNull) ? "NULL"
					: (objValue is string || objValue is DateTime) ? "'" + Convert.ToString(objValue, CultureInfo.InvariantCulture) + "'"
					: Convert.ToString(objValue, CultureInfo.InvariantCulture);
				sb.Append("\n" + param.ParameterName + " = " + strValue);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Puts new values into the parameters the command already has ("@" + name), the way
		/// SQLConnection.CreateCommand set them, so one command runs once per row.
		/// </summary>
		public static void SetParameters(this SqlCommand command, string[] arrNames, object[] arrValues)
		{
			if (arrNames.Length != arrValues.Length) throw new ArgumentException("Parametry arrNames a arrValues nemají shodnou délku pole");
			for (int i = 0; i < arrNames.Length; i++)
				command.Parameters["@" + arrNames[i]].Value = SQLUtils.GetObjectForDB(arrValues[i]);
		}
	}
}
