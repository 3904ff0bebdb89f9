/*
 * Base class for per-type converters used by grid cells. ConvertBack turns a cell value or typed
 * text into TItem, and ValidateType checks what the user entered. Virtual members supply
 * alignment, string form and screen form, each with a default. The protected Validate helpers
 * parse the value's text; on failure they show a MessageBox and return true. So true means the
 * input is rejected and false means it passes. Each derived converter calls the helper that
 * matches its type.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using FentaNex.Sys;

namespace FentaNex.Windows.Forms.DataGrid
{
  public abstract class ConvBaseTyped<TItem> : ConvBase
  {
    public abstract TItem ConvertBack(object obj);
    public abstract bool ValidateType(object obj); 
    /// <summary>
    /// Text-like values are left-aligned by default; the numeric and date converters override this
    /// with right alignment.
    /// </summary>
    public virtual DataGridViewContentAlignment Align { get { return DataGridViewContentAlignment.MiddleLeft; } }
    public virtual string ConvertToString(TItem obj) { return Convert.ToString(obj); }
    public virtual bool IsImage { get { return false; } }
    /// <summary>
    /// Throws unless an image converter overrides it; IsImage is false by default.
    /// </summary>
    public virtual Bitmap GetBitmap(object obj, int nWidth, int nHeight) { throw new NotSupportedException(); }
    public virtual object ConvertValueToScreen(object obj) { return obj; }

    /// <summary>
    /// Empty text passes. Otherwise only text that bool.TryParse accepts passes, such as "True" or
    /// "false" in any case, so "yes" is rejected. ToString is called on the value, so it must not
    /// be null.
    /// </summary>
    protected bool ValidateBool(object objValue)
    {
      string strValue = objValue.ToString();
      bool val;
      if (strValue.IsEmpty() == false && bool.TryParse(strValue, out val) == false)
      {
        MessageBox.Show(string.Format("Hodnota musí být boolean: {0}", objValue));
        return true;
      }
      return false;
    }
    
    /// <summary>
    /// Unlike ValidateIntX, empty text is rejected here, because int.TryParse fails on "". Text
    /// such as "12a" is rejected too.
    /// </summary>
    protected bool ValidateInt(object objValue)
    {
      string strValue = objValue.ToString();
      int val;
      if (int.TryParse(strValue, out val) == false)
      {
        MessageBox.Show("Hodnota musí mít formát celého čísla: " + strValue);
        return true;
      }
      return false;
    }

    protected bool ValidateIntX(object objValue)
    {
      string strValue = objValue.ToString();
      int val;
      if (strValue.IsEmpty() == false && int.TryParse(strValue, out val) == false)
      {
        MessageBox.Show(string.Format("Hodnota musí být celé číslo: {0}", objValue));
        return true;
      }
      return false;
    }

    /// <summary>
    /// Empty text passes, so the same check serves both long and long?.
    /// </summary>
    protected bool ValidateLong(object objValue)
    {
      string strValue = objValue.ToString();
      long val;
      if (strValue.IsEmpty() == false && long.TryParse(strValue, out val) == false)
      {
        MessageBox.Show(string.Format("Hodnota musí být celé číslo: {0}", objValue));
        return true;
      }
      return false;
    }

    protected bool ValidateDecimal(object objValue)
    {
      // The text first goes through DecimalText, so "1,5" passes in a culture whose separator is a
      // dot.
      string strValue = DecimalText(objValue);
      decimal val;
      if (strValue.IsEmpty() == false && decimal.TryParse(strValue, out val) == false)
      {
        MessageBox.Show(string.Format("Hodnota musí být desetinné číslo: {0}", objValue));
        return true;
      }
      return false;
    }

    protected bool ValidateDecimalX(object objValue)
    {
      string strValue = DecimalText(objValue);
      decimal val;
      if (strValue.IsEmpty() == false && decimal.TryParse(strValue, out val) == false)
      {
        MessageBox.Show(string.Format("Hodnota musí být desetinné číslo nebo prázdný text: {0}", objValue));
        return true;
      }
      return false;
    }

    /// <summary>
    /// A decimal comma, as a Czech user types it, is read as the culture's decimal separator too.
    /// </summary>
    protected static string DecimalText(object objValue)
      => objValue.ToString().Replace(",", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);

    /// <summary>
    /// Empty text passes. Text that does not parse is rejected. A date that parses but has a year
    /// before 1900, such as 1899, is also rejected with its own message.
    /// </summary>
    protected bool ValidateDateTime(object objValue)
    {
      string strValue = objValue.ToString();
      if (strValue.IsEmpty())
        return false;

      DateTime val;
      if (DateTime.TryParse(strValue, out val) == false)
      {
        MessageBox.Show(string.Format("Hodnota musí být typu datum a čas: {0}", objValue));
        return true;
      }

      int nYearMin = 1900;
      if (val.Year < nYearMin)
      {
        MessageBox.Show(string.Format("Rok {0} je zjevně špatná hodnota na tomto místě", val.Year));
        return true;
      }

      return false;
    }
  }
}
