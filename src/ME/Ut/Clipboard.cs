/*
 * Wraps the Windows Forms clipboard with static checks for RTF, Unicode text, HTML and DIB image
 * data, plus reading and writing text. Each check fetches the current data object anew, so results
 * reflect the clipboard at call time.
 */
using System.Windows.Forms;
using ME.Ut;

namespace ME.Ut
{
/// <summary>
/// Práce se schránkou.
/// </summary>
public class Clipboard
{
	/// <summary>
	/// The private constructor prevents instances, since all members are static.
	/// </summary>
	private Clipboard()
	{
	}
    
	public static bool IsRtfInClipboard()
	{
		IDataObject dataObj = System.Windows.Forms.Clipboard.GetDataObject();
		return dataObj != null && dataObj.GetDataPresent(DataFormats.Rtf);
	}

	public static bool IsTextInClipboard()
	{
		IDataObject dataObj = System.Windows.Forms.Clipboard.GetDataObject();
		return dataObj != null && dataObj.GetDataPresent(DataFormats.UnicodeText);
	}

	public static bool IsHtmlInClipboard()
	{
		IDataObject dataObj = System.Windows.Forms.Clipboard.GetDataObject();
		return dataObj != null && dataObj.GetDataPresent(DataFormats.Html);
	}
    
	public static bool IsImageInClipboard()
	{
		IDataObject dataObj = System.Windows.Forms.Clipboard.GetDataObject();
		return dataObj != null && dataObj.GetDataPresent(DataFormats.Dib);
	}

	public static bool IsClipboardEmpty()
	{
		// Only these four formats are checked, so a clipboard holding other formats counts as
		// empty.
		return !IsRtfInClipboard() && !IsImageInClipboard() && !IsTextInClipboard() && !IsHtmlInClipboard();
	}

	public static string GetTextFromClipboard()
	{
		IDataObject dataObj = System.Windows.Forms.Clipboard.GetDataObject();
		return (string)dataObj.GetData(DataFormats.UnicodeText);
	}

	public static void SetTextToClipboard(string strText)
	{
		// Passing true keeps the text on the clipboard after the application exits.
		System.Windows.Forms.Clipboard.SetDataObject(strText, true);
	}

}
}
