using System;
using System.Globalization;
using System.Windows.Forms;
using FentaNex.Sys;

namespace ME.BaseForms.Helpers
{
    public static class TextBoxExtensions
    {
        /// <summary>
        /// Kulturou CZ naformátuje value a dá do textBox.Text.
        /// </summary>
        public static void SetDecimalCZ(this TextBox textBox, decimal value)
        {
            if (textBox == null) throw new ArgumentNullException("textBox");

            textBox.Text = value.ToStringCZ();
        }

        /// <summary>
        /// Převede textBox.Text na desetinné číslo, při chybě vrátí chybovou zprávu s textem popisku.
        /// </summary>
        public static ValidatedResult<decimal> GetDecimalCZ(this TextBox textBox, Label label)
        {
            if (textBox == null) throw new ArgumentNullException("textBox");
            if (label == null) throw new ArgumentNullException("label");

            // This parses with an explicit cs-CZ culture, not the current thread one. A null Text
            // fails to parse. The error message quotes the untrimmed text.
            if (!decimal.TryParse(textBox.Text?.Trim(), NumberStyles.Number, CultureInfo.GetCultureInfo("cs-CZ"), out decimal result))
                return ValidatedResult<decimal>.CreateForError($"'{label.Text}' musí být desetinné číslo: {textBox.Text}");

            return ValidatedResult<decimal>.CreateForSuccess(result);
        }
    }
}
