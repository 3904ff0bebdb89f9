/*
 * Collects validation errors for form controls before their values are stored. Each Check method
 * reads a TextBox or ComboBox, takes the field name for the message from a Label, and returns true
 * when it added an error, so true means the input failed. Errors accumulate across calls until
 * ClearErrors, and IsValid is true only while the list is empty. The interval checks chain an
 * empty check, a parse check and a range check, and stop at the first failure, so each call adds
 * at most one message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace ME.BaseForms.Helpers
{
    /// <summary>
    /// Používáme pro kontrolu platné hodnoty v textboxu před uložením do DB nebo objektu.
    /// </summary>
    public class ValidationResult
    {
        /// <summary>
        /// Recomputed on every read, so it reflects errors added after any earlier check.
        /// </summary>
        public bool IsValid => this.ErrorItems.Count == 0 ? true : false;

        public List<ValidationErrorItem> ErrorItems { get; private set; }

        public ValidationResult()
        {
            this.ErrorItems = new List<ValidationErrorItem>();
        }

        public void AddError(Control control, string errorMessage)
        {
            if(control == null)
                throw new ArgumentNullException("control");

            // Null or empty messages are rejected. The same control may be added more than once,
            // which gives several items for one field.
            if (string.IsNullOrEmpty(errorMessage))
                throw new ArgumentException("Hodnota errorMessage nemůže být nulová a toto pole nemůže být prázdné.", "errorMessage");

            this.ErrorItems.Add(new ValidationErrorItem() { Control = control, ErrorMessage = errorMessage });
        }

        public void ClearErrors()
        {
            // A form that reuses one instance for a new round of checks must call this first, or
            // the old items keep IsValid false.
            this.ErrorItems.Clear();
        }

        public bool CheckNonEmpty(TextBox textBox, Label label)
        {
            if (textBox == null)
                throw new ArgumentNullException("textBox");

            if (label == null)
                throw new ArgumentNullException("label");

            // Null, empty and whitespace-only text, such as three spaces, all count as not filled.
            if (string.IsNullOrWhiteSpace(textBox.Text))
            {
                this.AddError(textBox, $"Pole '{label.Text}' musí být vyplněno");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Pokud elemnt v ComboBoxu není zvolen, přidá ErrorItem.
        /// </summary>
        public bool CheckSelected(ComboBox comboBox, Label label)
        {
            if (comboBox == null)
                throw new ArgumentNullException("comboBox");

            if (label == null)
                throw new ArgumentNullException("label");

            // SelectedIndex is -1 when nothing is chosen; any chosen item, including index 0,
            // passes.
            if (comboBox.SelectedIndex < 0)
            {
                this.AddError(comboBox, $"Musíte nastavit '{label.Text}'");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Kontroluje prázdný text, parsuje na CZ int, kontroluje interval nemusí.
        /// </summary>
        public bool CheckIntCZInterval(TextBox textBox, Label label, int? min = null, int? max = null)
        {
            // The empty check runs first, so a blank field gets the must-be-filled message rather
            // than the not-a-number one.
            if (this.CheckNonEmpty(textBox, label))
                return true;

            if (this.CheckIntCZ(textBox, label))
                return true;

            // This repeats the parse done by CheckIntCZ with the same culture, style and trimming,
            // so it succeeds whenever that check returned false; it only recovers the value for
            // the range test.
            CultureInfo culture = new CultureInfo("cs-CZ");

            if (!int.TryParse(textBox.Text.Trim(), NumberStyles.Number, culture, out int value))
                throw new System.Exception("Internal error");

            // Both bounds are inclusive and a null bound is skipped. The minimum is checked first,
            // so if min exceeds max only the minimum message appears.
            if (min != null && value < min.Value)
            {
                // Example: with min 1 and max 10, the text " 12 " trims to 12, passes the minimum
                // and fails the maximum, which adds the maximum message.
                this.AddError(textBox, $"Hodnota v poli '{label.Text}' musí být větší nebo rovno {min.Value}");
                return true;
            }
            else if (max != null && value > max.Value)
            {
                this.AddError(textBox, $"Hodnota v poli '{label.Text}' musí být menší nebo rovno {max.Value}");
                return true;
            }

            return false;
        }


        /// <summary>
        /// Kontroluje prázdný text, parsuje na CZ decimal, kontroluje interval nemusí.
        /// </summary>
        public bool CheckDecimalCZInterval(TextBox textBox, Label label, decimal? min = null, decimal? max = null)
        {
            if (this.CheckNonEmpty(textBox, label))
                return true;

            // The order matches the int version. In the cs-CZ culture the comma is the decimal
            // separator, so "-0,5" with min 0 parses to -0.5 and gets the minimum message.
            if (this.CheckDecimalCZ(textBox, label))
                return true;

            CultureInfo culture = new CultureInfo("cs-CZ");

            if (!decimal.TryParse(textBox.Text.Trim(), NumberStyles.Number, culture, out decimal value))
                throw new System.Exception("Internal error");

            if (min != null && value < min.Value)
            {
                this.AddError(textBox, $"Hodnota v poli '{label.Text}' musí být větší nebo rovno {min.Value}");
                return true;
            }
            else if (max != null && value > max.Value)
            {
                this.AddError(textBox, $"Hodnota v poli '{label.Text}' musí být menší nebo rovno {max.Value}");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Zkus parsovat na int, hodí error do ErrorItems pokud invalid.
        /// </summary>
        public bool CheckIntCZ(TextBox textBox, Label label)
        {
            if (textBox == null)
                throw new ArgumentNullException("textBox");

            if (label == null)
                throw new ArgumentNullException("label");

            CultureInfo culture = new CultureInfo("cs-CZ");

            string input = textBox.Text.Trim();

            // NumberStyles.Number allows a decimal separator, so "5,0" parses to 5, while "5,5"
            // fails and adds the integer message.
            if (!int.TryParse(input, NumberStyles.Number, culture, out int value))
            {
                this.AddError(textBox, $"Hodnota v poli '{label.Text}' musí být celé číslo");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Zkus parsovat na decimal, hodí error do ErrorItems pokud invalid.
        /// </summary>
        public bool CheckDecimalCZ(TextBox textBox, Label label)
        {
            if (textBox == null)
                throw new ArgumentNullException("textBox");

            if (label == null)
                throw new ArgumentNullException("label");

            CultureInfo culture = new CultureInfo("cs-CZ");

            string input = textBox.Text.Trim();

            // Whole numbers pass too, so "7" and "3,14" are both accepted.
            if (!decimal.TryParse(input, NumberStyles.Number, culture, out decimal value))
            {
                this.AddError(textBox, $"Hodnota v poli '{label.Text}' musí být celé nebo desetinné číslo");
                return true;
            }

            return false;
        }
    }
}
