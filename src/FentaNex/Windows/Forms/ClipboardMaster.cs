/*
 * Static helpers that test the system clipboard for RTF, Unicode text, HTML or DIB image data, and
 * read or write plain text. Each call fetches a fresh data object, so results reflect the
 * clipboard at that moment.
 */
using System.Windows.Forms;

namespace FentaNex.Windows.Forms
  {
  public class ClipboardMaster
    {
    private ClipboardMaster() {}

    public static bool IsRtfInClipboard()
      {
      IDataObject dataObject = Clipboard.GetDataObject();
      return dataObject.GetDataPresent(DataFormats.Rtf);
      }

    public static bool IsTextInClipboard()
      {
      IDataObject dataObject = Clipboard.GetDataObject();
      return dataObject.GetDataPresent(DataFormats.UnicodeText);
      }

    public static bool IsHtmlInClipboard()
      {
      IDataObject dataObject = Clipboard.GetDataObject();
      return dataObject.GetDataPresent(DataFormats.Html);
      }

    public static bool IsImageInClipboard()
      {
      IDataObject dataObject = Clipboard.GetDataObject();
      return dataObject.GetDataPresent(DataFormats.Dib);
      }

    /// <summary>
    /// True only when none of the four checked formats is present, so a clipboard holding only
    /// other formats still counts as empty; the clipboard is read up to four times.
    /// </summary>
    public static bool IsClipboardEmpty()
      {
      return !(IsRtfInClipboard() || IsImageInClipboard() || IsTextInClipboard() || IsHtmlInClipboard());
      }

    public static string GetTextFromClipboard()
      {
      IDataObject dataObject = Clipboard.GetDataObject();
      // Yields null when no Unicode text is present, since the cast of a null result to string
      // succeeds.
      return (string)dataObject.GetData("UnicodeText");
      }

    public static void SetTextToClipboard(string strText)
      {
      // The true argument keeps the text on the clipboard after the application exits.
      Clipboard.SetDataObject(strText, true);
      }

    }

  }
