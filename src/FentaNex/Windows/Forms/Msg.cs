/*
 * Wraps MessageBox.Show into question, warning, info and error dialogs with fixed Czech titles,
 * icons and default buttons, and turns results into booleans where asked. Question dialogs default
 * to their second button, so pressing Enter at once picks the cautious answer. Exceptions shown
 * through Error include their stack trace unless they are ExceptionMessage or ExceptionUserBreak.
 */
using FentaNex.Sys;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace FentaNex.Windows.Forms
  {
  public class Msg
    {
    /// <summary>
    /// The private constructor stops instances being made; all members are static.
    /// </summary>
    private Msg() {}
    // dotaz ke kterému nemůže uživatel odmítnout odpověď
    public static bool Question(string strQuestion) { return DialogResult.OK == QuestionOkCancel("Dotaz", strQuestion); }

    /// <summary>
    /// Only Yes gives true; No and Cancel both give false, and No is the default button.
    /// </summary>
    public static bool QuestionWarn(string strQuestion)
      {
      return(DialogResult.Yes == MessageBox.Show(strQuestion, "Upozornění", 
                  MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2));
      }

    /// <summary>
    /// True only for Yes; the default button is No, so pressing Enter at once gives false.
    /// </summary>
    public static bool QuestionYN(string strQuestion) { return DialogResult.Yes == QuestionYesNo("Dotaz", strQuestion); }
    //-------------------------------------------
    public static bool QuestionYNC_B(string strQuestion) => QuestionYNC(strQuestion).Succeeded();
    //-------------------------------------------
    public static DialogResult QuestionYNC(string strQuestion)
      {
      // Debug.WriteLine calls are compiled only into builds that define DEBUG.
      Debug.WriteLine("QuestionYNC START");
      // Button2 is No, so Enter right away answers No; QuestionYNC_B then yields false, as it does
      // for Cancel.
      DialogResult res = MessageBox.Show(strQuestion, "Dotaz", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
      Debug.WriteLine("QuestionYNC END");
      return res;
      }
    //-------------------------------------------
    public static DialogResult QuestionYNC(string strQuestion, MessageBoxIcon icon) 
      { return(MessageBox.Show(strQuestion, "Dotaz", MessageBoxButtons.YesNoCancel, icon, MessageBoxDefaultButton.Button2)); }
    //-------------------------------------------
    public static DialogResult QuestionOkCancel(string strTitle, string strQuestion) 
      { return(MessageBox.Show(strQuestion, strTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)); }
    //-------------------------------------------
    public static DialogResult QuestionYNC(string strTitle, string strQuestion) 
      {return(MessageBox.Show(strQuestion, strTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2));}
    //-------------------------------------------
    public static DialogResult QuestionYesNo(string strTitle, string strQuestion) 
      { return(MessageBox.Show(strQuestion, strTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)); }
    //-------------------------------------------
    public static DialogResult WarningYNC(string strTitle, string strWarning) 
      { return(MessageBox.Show(strWarning, strTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3)); }
    //-------------------------------------------
    public static bool WarningYNC_B(string strTitle, string strWarning) => WarningYNC(strTitle, strWarning).Succeeded();
    //-------------------------------------------
    public static bool WarningYNC_B(string strWarning) => DialogResult_Extensions.Succeeded(WarningYNC("Varování", strWarning));
    //-------------------------------------------
    public static void WarningOK(string strWarning) 
      { WarningOK("Varování", strWarning);}
    /// <summary>
    /// The dialog has only an OK button, so the result carries no choice and is discarded.
    /// </summary>
    public static void WarningOK(string strTitle, string strWarning) 
      { MessageBox.Show(strWarning, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);}
    //-------------------------------------------
    public static DialogResult WarningYNC(string strWarning) { return WarningYNC("Varování", strWarning); }
    //-------------------------------------------
    public static void Info(string strTitle, string strMessage)   { MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information); }
    //-------------------------------------------
    public static void Info(string strMessage) => MessageBox.Show(strMessage, "Oznámení", MessageBoxButtons.OK, MessageBoxIcon.Information);
    //-------------------------------------------
    public static DialogResult InfoOKCancel(string strMessage) { return MessageBox.Show(strMessage, "Oznámení", MessageBoxButtons.OKCancel, MessageBoxIcon.Information); }
    //-------------------------------------------
    public static void Error(string strTitle, string strMessage)  { MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop); }
    //-------------------------------------------
    public static void Error(Exception ex, string strTitle)
      {
      // ExceptionMessage and ExceptionUserBreak show only their message; any other exception adds
      // a blank line and its stack trace, which adds nothing for an exception that was never
      // thrown, since concatenating null adds an empty string.
      string message = ex is ExceptionMessage || ex is ExceptionUserBreak ? ex.Message : ex.Message + "\n\n" + ex.StackTrace;        
      Error(strTitle, message);
      }
    //-------------------------------------------
    public static void Error(Exception ex) { Error(ex, "Chyba"); }
    //-------------------------------------------
    public static void Error(string strErrorMessage) { MessageBox.Show(strErrorMessage, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Stop); }
    //-------------------------------------------
    public static void ErrorLow(Exception ex, string strTitle) { Error(ex, strTitle); }
    //-------------------------------------------
    public static void ErrorLow(Exception ex) { ErrorLow(ex, "Chyba"); }
    }
  }
