/*
 * Concrete converters for string, int, bool, decimal, long and DateTime, plus their nullable
 * forms. ConvBase registers all of them. For a null input, ConvertBack returns null in the
 * nullable converters and 0, false or DateTime.MinValue in the others; the nullable int, decimal
 * and long converters also return null for empty text. Numbers and dates are right-aligned and
 * bool is centred. The date converters show a short date and blank out DateTime.MinValue.
 */
using System;
using System.Windows.Forms;
using FentaNex.Sys;

namespace FentaNex.Windows.Forms.DataGrid
{
  public class ConvString : ConvBaseTyped<string>
  {
    /// <summary>
    /// Any non-null object becomes its ToString text.
    /// </summary>
    public override string ConvertBack(object obj)
    {
      if (obj == null)
        return null;

      return obj.ToString();
    }

    public override bool ValidateType(object obj)
    {
      // Returns false for every value, so no text is ever rejected as the wrong type for a string
      // cell.
      return false;
    }
  }

  /// <summary>
  /// Nullable converters return null for a null cell value or empty text, while non-nullable ones
  /// return 0, false or DateTime.MinValue for a null cell value.
  /// </summary>
  public class ConvIntX : ConvBaseTyped<int?>
  {
    public override int? ConvertBack(object obj)
    {
      // For example, "42" gives 42 and "" gives null. Text that is not an integer makes
      // Convert.ToInt32 throw FormatException; ValidateIntX is the check that rejects such text.
      if (obj != null && (obj as string) != "")
        return Convert.ToInt32(obj);
      else
        return null;
    }

    public override bool ValidateType(object objValue)
    {
      return ValidateIntX(objValue);
    }

    public override DataGridViewContentAlignment Align { get { return DataGridViewContentAlignment.MiddleRight; } }
  }

  public class ConvInt : ConvBaseTyped<int>
  {
    public override int ConvertBack(object obj)
    {
      // Only null maps to 0. Empty text is not special-cased and goes straight to Convert.ToInt32.
      if (obj != null)
        return Convert.ToInt32(obj);
      else
        return 0;
    }

    public override bool ValidateType(object objValue)
    {
      return ValidateInt(objValue);
    }

    public override DataGridViewContentAlignment Align { get { return DataGridViewContentAlignment.MiddleRight; } }
  }

  public class ConvBool : ConvBaseTyped<bool>
  {
    public override bool ConvertBack(object obj)
    {
      // For a string, Convert.ToBoolean accepts "True" or "False" in any case.
      if (obj != null)
        return Convert.ToBoolean(obj);
      else
        return false;
    }

    public override bool ValidateType(object objValue)
    {
      return ValidateBool(objValue);
    }

    public override DataGridViewContentAlignment Align { get { return DataGridViewContentAlignment.MiddleCenter; } }
  }

  public class ConvDecimal : ConvBaseTyped<decimal>
  {
    public override decimal ConvertBack(object obj)
    {
      // Strings go through DecimalText, so "2,5" becomes 2.5 in a culture that uses a dot; values
      // that are already numbers are converted directly.
      if (obj != null)
        return Convert.ToDecimal(obj is string ? DecimalText(obj) : obj);
      else
        return 0;
    }

    public override bool ValidateType(object objValue)
    {
      return ValidateDecimal(objValue);
    }

    public override DataGridViewContentAlignment Align { get { return DataGridViewContentAlignment.MiddleRight; } }
  }

  public class ConvDecimalX : ConvBaseTyped<decimal?>
  {
    public override decimal? ConvertBack(object obj)
    {
      // Works like ConvDecimal, except that null and empty text both give null.
      if (obj != null && (obj as string) != "")
        return Convert.ToDecimal(obj is string ? DecimalText(obj) : obj);
      else
        return null;
    }

    public override bool ValidateType(object objValue)
    {
      return ValidateDecimalX(objValue);
    }

    public override DataGridViewContentAlignment Align { get { return DataGridViewContentAlignment.MiddleRight; } }
  }

  public class ConvLong : ConvBaseTyped<long>
  {
    public override long ConvertBack(object obj)
    {
      if (obj != null)
        return Convert.ToInt64(obj);
      else
        return 0;
    }

    public override bool ValidateType(object objValue)
    {
      return ValidateLong(objValue);
    }

    public override DataGridViewContentAlignment Align { get { return DataGridViewContentAlignment.MiddleRight; } }
  }

  public class ConvLongX : ConvBaseTyped<long?>
  {
    public override long? ConvertBack(object obj)
    {
      // Null and "" give null; any other value goes to Convert.ToInt64.
      if (obj != null && (obj as string) != "")
        return Convert.ToInt64(obj);
      else
        return null;
    }

    public override bool ValidateType(object objValue)
    {
      // ValidateLong accepts empty text, which matches ConvertBack returning null for it.
      return ValidateLong(objValue);
    }

    public override DataGridViewContentAlignment Align { get { return DataGridViewContentAlignment.MiddleRight; } }
  }

  public class ConvDateTime : ConvBaseTyped<DateTime>
  {
    public override DateTime ConvertBack(object obj)
    {
      // A null value becomes DateTime.MinValue, and ConvertValueToScreen shows that value as a
      // blank cell.
      if (obj != null)
        return Convert.ToDateTime(obj);
      else
        return DateTime.MinValue;
    }

    public override bool ValidateType(object objValue)
    {
      return ValidateDateTime(objValue);
    }

    public override string ConvertToString(DateTime obj)
    {
      return obj.ToShortDateStringOrNull();
    }

    public override object ConvertValueToScreen(object obj)
    {
      // The value must be null or a boxed DateTime. MinValue is shown as null; any other date
      // becomes short-date text without the time of day.
      if (obj == null || (DateTime)obj == DateTime.MinValue)
        return null;

      return ((DateTime)obj).ToShortDateString();
    }

    public override DataGridViewContentAlignment Align { get { return DataGridViewContentAlignment.MiddleRight; } }
  }

  public class ConvDateTimeX : ConvBaseTyped<DateTime?>
  {
    public override DateTime? ConvertBack(object obj)
    {
      // Null gives null; other values go through ConvertToDateTimeX.
      if (obj != null)
        return ConvertToDateTimeX(obj);
      else
        return null;
    }

    public override bool ValidateType(object objValue)
    {
      return ValidateDateTime(objValue);
    }

    public override DataGridViewContentAlignment Align { get { return DataGridViewContentAlignment.MiddleRight; } }

    public override string ConvertToString(DateTime? obj)
    {
      // Null or DateTime.MinValue gives null; any other date gives the short date text.
      return (obj.HasValue && obj.HasValue && obj.Value != DateTime.MinValue) ? obj.Value.ToShortDateString() : null;
    }

    public override object ConvertValueToScreen(object obj)
    {
      // The value must be null or a DateTime, as it is cast to DateTime?.
      return ConvertToString((DateTime?)obj);
    }

    private DateTime? ConvertToDateTimeX(object obj)
    {
      if (obj == null)
        return null;

      string strValue = obj as string;
      // Whitespace-only text such as "  " also gives null, not only empty text.
      if (strValue != null && string.IsNullOrWhiteSpace(strValue))
        return null;

      return Convert.ToDateTime(obj);
    }
  }
}
