/*
 * Writes timestamped progress lines and exceptions to a log file created per instance and named
 * after the moment of construction. WriteLn prefixes the time of day and echoes to the console;
 * WriteError records message and stack trace, then calls ReportError, which formats the exception
 * as an HTML report and sends it by e-mail.
 */
using System;
using ME.Internet;
using FentaNex.IO;

using ME.Ut;
using ME.Html;

namespace ME
{
    public class ScheduledLog
    {
        #region Properties
        // doc "Cesta k log souboru."
        private String FilePath { get; }
        #endregion

        #region Constructor
        // doc "Vytvoří log soubory do předaného adresáře (strDir)."
        public ScheduledLog(string strDir)
        {
            // get the file name
            DateTime dtNow = DateTime.Now;
            // Time parts are joined with '-' here because ':' cannot appear in Windows file names;
            // WriteLn uses ':' inside the file.
            string strFileName = DatumToText(dtNow) + " " + CasToText(dtNow, '-') + ".log";
            FilePath = Path.JoinPaths(strDir, strFileName);
        }
        #endregion

        #region WriteLn
        // doc "Put the error to the file."
        public void WriteLn(string strMessage)
        {
            string strText = CasToText(DateTime.Now, ':');
            strText = strText + ": " + strMessage;

            File.AppendToFileCond(FilePath, strText + "\r\n", 20);
            Console.WriteLine(strText);
        }

        // doc "Put the error to the file."
        public void WriteError(System.Exception ex)
        {
            File.AppendToFileCond(FilePath, "ERROR: " + ex.Message + "\r\n", 20);
            File.AppendToFileCond(FilePath, "ERROR STACK: " + ex.StackTrace + "\r\n", 20);

            ReportError(ex);
        }

        string DatumToText(DateTime dtDate)
        {
            // Month and day are padded to two characters with '0' so the names sort by time.
            return dtDate.Year.ToString() + "-" + Text.FillLeftToSize('0', dtDate.Month.ToString(), 2) + "-" + Text.FillLeftToSize('0', dtDate.Day.ToString(), 2);
        }

        string CasToText(DateTime dtDate, char c)
        {
            return Text.FillLeftToSize('0', dtDate.Hour.ToString(), 2) + c + Text.FillLeftToSize('0', dtDate.Minute.ToString(), 2) + c + Text.FillLeftToSize('0', dtDate.Second.ToString(), 2);
        }

        public static void ReportError(System.Exception ex)
        {
            Writer w = new Writer();
            w.WriteH2("Chyba Scheduled Processing");
            w.Write(ex.Message);
            w.HR();
            w.WriteH3("Stack");
            // Line breaks in the stack trace become <br /> so the HTML body keeps them.
            string str = ex.StackTrace.Replace("\r\n", "<br />");
            w.Write(str);

            string strBody = w.FinishDocument();
            Email.SendByAutomat("admin@mail.example", null, null, "Chyba Scheduled Processing: " + ex.Message, strBody, null, true, false);
        }
        #endregion
    }
}
