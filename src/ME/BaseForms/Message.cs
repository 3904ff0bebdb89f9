/*
 * Shows modal Windows Forms message boxes with fixed Czech captions and turns the clicked button
 * into a bool or a DialogResult. Question boxes default to No or Cancel, warning boxes with
 * Yes/No/Cancel default to Cancel, and info and error boxes offer OK or OK/Cancel. Many overloads
 * only fill in a default caption or icon and forward to a more general overload. The bool variants
 * ending in _B hand the three-way result to Utils.Succeeded. The exception overloads of Error
 * choose the shown text by exception type before forwarding to the caption-and-text overload.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using FentaNex.Sys;
using FentaNex.Windows.Forms;

namespace ME.BaseForms
{
    /// <summary>
    /// Only static members; the private constructor prevents instances. The question boxes make the
    /// second button the default, so pressing Enter does not confirm.
    /// </summary>
    public class Message
    {
        private Message() { }
        
        public static bool Question(string strQuestion)
        {
            // True only for OK. Cancel and closing the box both give false.
            return DialogResult.OK == QuestionOkCancel("Dotaz", strQuestion);
        }

        public static bool QuestionWarn(string strQuestion)
        {
            // Only Yes gives true. No and Cancel both give false, and No is the default.
            return DialogResult.Yes == MessageBox.Show(strQuestion, "Upozornění", MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
        }

        public static bool QuestionYN(string strQuestion)
        {
            // Only Yes gives true; No, the default button, gives false.
            return DialogResult.Yes == QuestionYesNo("Dotaz", strQuestion);
        }

        public static bool QuestionYNC_B(string strQuestion)
        {
            // The Yes/No/Cancel result is reduced to a bool by Utils.Succeeded, so the meaning of
            // No versus Cancel is decided there.
            return Utils.Succeeded(QuestionYNC(strQuestion));
        }

        public static DialogResult QuestionYNC(string strQuestion)
        {
            // Debug.WriteLine is compiled only into debug builds; these two lines bracket the
            // blocking Show call so its start and end show in the debug output.
            Debug.WriteLine("QuestionYNC START");
            DialogResult res = MessageBox.Show(strQuestion, "Dotaz", MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            Debug.WriteLine("QuestionYNC END");
            return res;
        }

        /// <summary>
        /// Same box as the one-argument overload, but with the caller's icon and without the debug
        /// trace lines.
        /// </summary>
        public static DialogResult QuestionYNC(string strQuestion, MessageBoxIcon icon)
        {
            return MessageBox.Show(strQuestion, "Dotaz", MessageBoxButtons.YesNoCancel, icon, MessageBoxDefaultButton.Button2);
        }

        /// <summary>
        /// Question compares the result with OK, so Cancel, Escape or closing the box all count as
        /// a refusal.
        /// </summary>
        public static DialogResult QuestionOkCancel(string strTitle, string strQuestion)
        {
            return MessageBox.Show(strQuestion, strTitle, MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }

        public static DialogResult QuestionYNC(string strTitle, string strQuestion)
        {
            return MessageBox.Show(strQuestion, strTitle, MessageBoxButtons.YesNoCancel, 
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }

        /// <summary>
        /// The only question box here without a Cancel button, so the caller gets Yes or No.
        /// </summary>
        public static DialogResult QuestionYesNo(string strTitle, string strQuestion)
        {
            return MessageBox.Show(strQuestion, strTitle, MessageBoxButtons.YesNo, 
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }

        public static DialogResult WarningYNC(string strTitle, string strWarning)
        {
            // Button3 is Cancel, so pressing Enter on a warning cancels.
            return MessageBox.Show(strWarning, strTitle, MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
        }

        /// <summary>
        /// Same reduction as QuestionYNC_B, but this box defaults to Cancel and shows the warning
        /// icon.
        /// </summary>
        public static bool WarningYNC_B(string strTitle, string strWarning)
        {
            return Utils.Succeeded(WarningYNC(strTitle, strWarning));
        }

        public static bool WarningYNC_B(string strWarning)
        {
            // Forwards with the default caption "Varování", the same one WarningOK and the
            // one-argument WarningYNC use.
            return Utils.Succeeded(WarningYNC("Varování", strWarning));
        }

        public static void WarningOK(string strWarning)
        {
            WarningOK("Varování", strWarning);
        }

        public static void WarningOK(string strTitle, string strWarning)
        {
            MessageBox.Show(strWarning, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult WarningYNC(string strWarning)
        {
            return WarningYNC("Varování", strWarning);
        }

        public static void Info(string strTitle, string strMessage)
        {
            // No default button is passed, so the single OK button takes focus.
            MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static void Info(string strMessage)
        {
            MessageBox.Show(strMessage, "Oznámení", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static DialogResult InfoOKCancel(string strMessage)
        {
            // Unlike the question boxes, the first button, OK, is the default here, so Enter
            // confirms.
            return MessageBox.Show(strMessage, "Oznámení", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
        }

        public static void Error(string strTitle, string strMessage)
        {
            MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);

        }

        /// <summary>
        /// Exceptions of the user-facing types show only their message. Any other exception also
        /// shows its stack trace after a blank line.
        /// </summary>
        public static void Error(Exception ex, string strTitle)
        {
            string strMsg;
            // A null ex passes none of these type checks and then throws NullReferenceException at
            // ex.Message.
            if (ex is IUserException || ex is ExceptionMessage || ex is ExceptionUserBreak)
                strMsg = ex.Message;
            else
                strMsg = ex.Message + "\n\n" + ex.StackTrace;

            Error(strTitle, strMsg);
        }

        public static void Error(Exception ex)
        {
            Error(ex, "Chyba");
        }

        public static void Error(string strErrorMessage)
        {
            MessageBox.Show(strErrorMessage, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows the same box as Error(ex, strTitle).
        /// </summary>
        public static void ErrorLow(Exception ex, string strTitle)
        {
            Error(ex, strTitle);
        }
        
        public static void ErrorLow(Exception ex)
        {
            // Uses the caption "Chyba", the same as Error(ex).
            ErrorLow(ex, "Chyba");
        }
    }
}
