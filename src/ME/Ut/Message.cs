/*
 * Shows modal WinForms message boxes for questions, warnings, information and errors, each with a
 * fixed title, buttons, icon and default button. The bool helpers reduce a DialogResult to true or
 * false, either by comparing it with OK or Yes, or by passing a Yes/No/Cancel result to
 * WinForm.Succeeded. Warning, info and error messages are written to
 * ME.Settings.Manager.WriteToLog before the box opens, while question boxes are not logged. The
 * exception overloads build a message text and pass it to Error(title, message).
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
namespace ME.Ut
{
	public class Message
	{
		/// <summary>
		/// The private constructor blocks instances, so every member is called statically.
		/// </summary>
		private Message() { }
		public static bool Question(string strQuestion)
		{
			// Only OK gives true. Cancel is also the default button, so pressing Enter straight
			// away returns false.
			return DialogResult.OK == QuestionOkCancel("Dotaz", strQuestion);
		}

		public static bool QuestionWarn(string strQuestion)
		{
			// Only Yes gives true; No and Cancel both give false. The default button is the second
			// one, No.
			return DialogResult.Yes == System.Windows.Forms.MessageBox.Show(strQuestion, "Upozornění", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
		}
		
		public static bool QuestionYN(string strQuestion)
		{
			// QuestionYesNo makes No the default, so an unconsidered Enter gives false.
			return DialogResult.Yes == QuestionYesNo("Dotaz", strQuestion);
		}

		public static bool QuestionYNC_B(string strQuestion)
		{
			// Whatever WinForm.Succeeded decides for the Yes/No/Cancel result becomes the bool
			// returned.
			return WinForm.Succeeded(QuestionYNC(strQuestion));
		}

		/// <summary>
		/// Only this overload writes Debug markers around the dialog. The icon and title overloads
		/// show the same buttons without them.
		/// </summary>
		public static DialogResult QuestionYNC(string strQuestion)
		{
			Debug.WriteLine("QuestionYNC START");
			DialogResult result = System.Windows.Forms.MessageBox.Show(strQuestion,"Dotaz", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			Debug.WriteLine("QuestionYNC END");
			return result;
		}

		public static DialogResult QuestionYNC(string strQuestion, MessageBoxIcon icon)
		{
			return System.Windows.Forms.MessageBox.Show(strQuestion,"Dotaz", MessageBoxButtons.YesNoCancel, icon, MessageBoxDefaultButton.Button2);
		}

		public static DialogResult QuestionOkCancel(string strTitle, string strQuestion)
		{
			return System.Windows.Forms.MessageBox.Show(strQuestion, strTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
		}

		/// <summary>
		/// Both parameters are strings. Here the first is the title and the second is the text,
		/// which is the reverse of the order MessageBox.Show takes them in.
		/// </summary>
		public static DialogResult QuestionYNC(string strTitle, string strQuestion)
		{
			return System.Windows.Forms.MessageBox.Show(strQuestion, strTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
		}

		public static DialogResult QuestionYesNo(string strTitle, string strQuestion)
		{
			return System.Windows.Forms.MessageBox.Show(strQuestion, strTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
		}


		public static DialogResult WarningYNC(string strTitle, string strWarning)
		{
			// The log is written before the dialog opens, so the entry exists even if the dialog
			// is never answered.
			ME.Settings.Manager.WriteToLog("WarningYNC(): " + strWarning);
			// Button3 makes Cancel the default for warnings, while questions default to their
			// second button.
			return System.Windows.Forms.MessageBox.Show(strWarning, strTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
		}

		/// <summary>
		/// Logging happens inside WarningYNC, so the bool wrappers log once and then reduce the
		/// result.
		/// </summary>
		public static bool WarningYNC_B(string strTitle, string strWarning)
		{
			return WinForm.Succeeded(WarningYNC(strTitle, strWarning));
		}

		public static bool WarningYNC_B(string strWarning)
		{
			return WinForm.Succeeded(WarningYNC("Varování", strWarning));
		}

		/// <summary>
		/// Uses the same default title as the one-argument WarningYNC and WarningYNC_B overloads.
		/// </summary>
		public static void WarningOK(string strWarning)
		{
			WarningOK("Varování", strWarning);
		}

		public static void WarningOK(string strTitle, string strWarning)
		{
			ME.Settings.Manager.WriteToLog("WarningOK(): " + strWarning);
			// With only an OK button the result is ignored, and the call returns once the box is
			// dismissed.
			System.Windows.Forms.MessageBox.Show(strWarning, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
		}

		public static DialogResult WarningYNC(string strWarning)
		{
			return WarningYNC("Varování", strWarning);
		}
		
		public static void Info(string strTitle, string strMessage)
		{
			// Only the message goes to the log, not the title.
			ME.Settings.Manager.WriteToLog("Info(): " + strMessage);
			System.Windows.Forms.MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}        

		public static void Info(string strMessage)
		{
			ME.Settings.Manager.WriteToLog("Info(): " + strMessage);
			System.Windows.Forms.MessageBox.Show(strMessage, "Oznámení", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static DialogResult InfoOKCancel(string strMessage)
		{
			// Logged under the "Info(): " prefix, the same as the plain Info overloads.
			ME.Settings.Manager.WriteToLog("Info(): " + strMessage);
			return System.Windows.Forms.MessageBox.Show(strMessage, "Oznámení", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
		}

		public static void Error(string strTitle, string strMessage)
		{
			// The log entry has the same "Error(): " prefix whichever overload called it.
			ME.Settings.Manager.WriteToLog("Error(): " + strMessage);
			System.Windows.Forms.MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void Error(Exception ex, string strTitle)
		{
			string strMessage;
			// For these two exception types the message alone is shown; every other exception also
			// shows its stack trace.
			if (ex is FentaNex.Sys.ExceptionMessage || ex is FentaNex.Sys.ExceptionUserBreak)
				strMessage = ex.Message;
			else
				strMessage = ex.Message + "\n\n" + ex.StackTrace;
			// Because this route goes through the logging overload, the log also receives the
			// stack trace for exceptions other than the two message-only types.
			Message.Error(strTitle, strMessage);
		}
		public static void Error(Exception ex)
		{
			// The default title matches the one used by Error(string).
			Error(ex, "Chyba");
		}
		public static void Error(string strErrorMessage)
		{
			ME.Settings.Manager.WriteToLog("Error(): " + strErrorMessage);
			System.Windows.Forms.MessageBox.Show(strErrorMessage, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}


		/// <summary>
		/// Currently does exactly the same as Error.
		/// </summary>
		public static void ErrorLow(Exception ex, string strTitle)
		{
			Message.Error(ex, strTitle);
		}
		public static void ErrorLow(Exception ex)
		{
			// Ends in Error(ex, "Chyba"), so the log entry and the dialog are the same as for
			// Error(ex).
			Message.ErrorLow(ex, "Chyba");
		}
	}
}
