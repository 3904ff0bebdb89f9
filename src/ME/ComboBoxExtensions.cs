/*
 * Stores typed values in a WinForms ComboBox by wrapping each value and its display text in a
 * ComboBoxItem<T>, then finds, selects and reads them back by unwrapping those items. Lookups
 * compare with a caller-supplied equality function and ignore items not wrapped for the same T.
 */
using System;
using System.Windows.Forms;
using ME.BaseForms.Helpers;

namespace ME
{
    public static class ComboBoxExtensions
    {
        public static void AddItem<T>(this ComboBox comboBox, T value, string displayText)
        {
            if (comboBox == null) throw new ArgumentNullException("comboBox");
            if (string.IsNullOrEmpty(displayText))
                throw new ArgumentException("Hodnota displayText nemůže být nulová a toto pole nemůže být prázdné.", "displayText");

            var comboBoxItem = new ComboBoxItem<T>(value, displayText);
            comboBox.Items.Add(comboBoxItem);
        }

        public static void SetActiveItem<T>(this ComboBox comboBox, T value, Func<T, T, bool> funEquals)
        {
            var index = GetIndexOf(comboBox, value, funEquals);
            if (!index.HasValue) throw new ArgumentException("value");
            comboBox.SelectedIndex = index.Value;
        }

        /// <summary>
        /// A linear scan returns the first matching index, or null when nothing matches, including
        /// when the list is empty.
        /// </summary>
        public static int? GetIndexOf<T>(this ComboBox comboBox, T value, Func<T, T, bool> funEquals)
        {
            if (comboBox == null) throw new ArgumentNullException("comboBox");
            if (funEquals == null) throw new ArgumentNullException("funEquals");

            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                object objCombo = comboBox.Items[i];
                if (!(objCombo is ComboBoxItem<T> comboItem)) continue;
                if (funEquals(comboItem.Value, value)) return i;
            }
            return null;
        }

        public static T? GetSelected<T>(this ComboBox comboBox) where T : struct
        {
            if (comboBox == null) throw new ArgumentNullException("comboBox");

            if (comboBox.SelectedIndex < 0) return null;

            object objCombo = comboBox.SelectedItem;

            // Only a ComboBoxItem of exactly this T passes; an item added for another type, or a
            // plain object, throws instead of returning null.
            if (!(objCombo is ComboBoxItem<T> comboItem)) throw new InvalidCastException();
            return comboItem.Value;
        }
    }
}
