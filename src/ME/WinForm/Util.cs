/*
 * Static helpers for WinForms forms. One group tints an enabled input pale yellow when empty,
 * white otherwise, and the system control colour when disabled. Others fill a ComboEx from data
 * objects and wrap getting and setting values on text, numeric, check box and date controls. The
 * last group reads typed values from an IDataRecord column by name.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using ME.Ut;

namespace ME.WinForm {
	public class Util {

		/// <summary>
		/// Every member is static, so an instance carries no state.
		/// </summary>
		public Util() { } // pro staticke metody

		#region BackgroundColour

		public static void WarnIfEmpty(TextBox textBox) {
			// Whitespace-only text counts as empty.
			if(textBox.Enabled) textBox.BackColor = GetWarnColor(textBox.Text.Trim() == "");
			else textBox.BackColor = GetDisabledColor();
		}//meth

		public static void WarnIfEmpty(TextBox textBox, bool bNoWarning) {
			if(textBox.Enabled) {
				// With bNoWarning true the box stays white even when empty.
				if(!bNoWarning) textBox.BackColor = GetWarnColor(textBox.Text.Trim() == "");
				else textBox.BackColor = GetWhiteColor();
			}
			else textBox.BackColor = GetDisabledColor();
		}//meth

		public static void WarnIfEmpty(DateTimePicker picker) {
			// A picker still at its MinDate counts as unfilled.
			if(picker.Enabled) picker.BackColor = GetWarnColor(picker.Value == picker.MinDate);
			else picker.BackColor = GetDisabledColor();
		}//meth

		public static void WarnIfEmpty(ComboBox combo) {
			// Empty means nothing is selected, whatever text is typed.
			if(combo.Enabled) combo.BackColor = GetWarnColor(combo.SelectedItem == null);
			else combo.BackColor = GetDisabledColor();
		}//meth

		public static void WarnIfEmpty(ComboBox combo, bool bNoWarning) {
			if(combo.Enabled) {
				if(!bNoWarning) combo.BackColor = GetWarnColor(combo.SelectedItem == null);
				else combo.BackColor = GetWhiteColor();
			}
			else combo.BackColor = GetDisabledColor();
		}//meth

		public static void WarnIfEmpty(NumericUpDown num) {
			try {
				// Zero counts as empty, and unlike the other overloads the Enabled state is not
				// checked. Any exception while setting the colour is swallowed.
				num.BackColor = GetWarnColor(num.Value == decimal.Zero);
			}//try
			catch(Exception) {}
		}//meth

		/// <summary>
		/// The warning colour is RGB 255, 255, 192; a non-warning result is white.
		/// </summary>
		public static Color GetWarnColor(bool bIsWarning) {
			return bIsWarning ? Color.FromArgb(255, 255, 192) : Color.White;
		}//meth
		public static Color GetDisabledColor() {
			return SystemColors.Control;
		}//meth
		public static Color GetWhiteColor() {
			return Color.White;
		}//meth

		#endregion

		#region Combo
		public static void SetCombo(ComboEx combo, IDataObjectBase[] arrObjects, IDataObjectBase objSelected) {
			Util.SetCombo(combo, arrObjects, objSelected, null);
		}//meth

		/// <summary>
		/// Items are added first and flushed before Value is set, so the selection can match one of
		/// the loaded objects.
		/// </summary>
		public static void SetCombo(ComboEx combo, IDataObjectBase[] arrObjects, IDataObjectBase objSelected, string strNullMember) {
			// init
			combo.Init();

			// add all avaiable
			if(strNullMember != null) combo.AddSoft(strNullMember, null);
			// Each object's NazevDoComba supplies the display text, and the object itself is
			// stored as the value.
			foreach(IDataObjectBase itemObject in arrObjects) combo.AddSoft(itemObject.NazevDoComba, itemObject);
			combo.FlushAdded();

			// set selected and index
			combo.Value = objSelected;
			// When nothing is to be selected, index 0 picks the null entry explicitly.
			if(objSelected == null && strNullMember != null) combo.SelectedIndex = 0;
		}//meth

		public static void Set(ComboEx combo, object obj) {
			combo.Value = obj;
		}//meth
		public static object Get(ComboEx combo) {
			return combo.Value;
		}//meth
		#endregion

		#region Text
		public static void Set(System.Windows.Forms.TextBox textBox, string strData) {
			textBox.Text = Text.NullIfEmpty(strData);
		}//meth
		public static string GetTrim(System.Windows.Forms.TextBox textBox) {
			return Text.NullIfEmpty(textBox.Text);
		}//meth
		/// <summary>
		/// Unlike GetTrim, this returns the trimmed text itself, so an empty box gives "".
		/// </summary>
		public static string GetTrimNotNull(System.Windows.Forms.TextBox textBox) {
			return textBox.Text.Trim();
		}//meth
		public static string GetNoTrim(System.Windows.Forms.TextBox textBox) {
			return textBox.Text;
		}//meth
		#endregion

		#region Numeric
		public static void Set(NumericUpDown num, decimal decValue) {
			num.Value = decValue;
		}//meth
		public static decimal Get(NumericUpDown num) {
			return num.Value;
		}
		public static decimal GetRound2(NumericUpDown num) {
			// Math.Round with two decimals rounds midpoints to even, so 2.345 gives 2.34 and 2.355
			// gives 2.36.
			return Math.Round(num.Value, 2);
		}//meth
		public static int GetInt(NumericUpDown num) {
			return (int)Obj.Round0(num.Value);
		}//meth
		#endregion

		#region CheckBox
		public static void Set(CheckBox checkBox, bool bValue) {
			checkBox.Checked = bValue;
		}//meth
		public static bool Get(CheckBox checkBox) {
			return checkBox.Checked;
		}
		#endregion

		#region DateTimePicker
		public static void Set(DateTimePicker picker, DateTime dtDate) {
			Ut.WinForm.SetDatum(picker, dtDate);
		}//meth
		public static DateTime Get(DateTimePicker picker) {
			return Ut.WinForm.GetDatum(picker);
		}
		#endregion

		#region Control
		public static void ShowOrHide(Control ctrl, bool bShow) {
			if(bShow) ctrl.Show(); else ctrl.Hide();
		}
		#endregion

		#region DB Loading
		public static void Load(IDataRecord record, string strName, out string strValue) {
			// The as cast yields null for DBNull or any non-string column value instead of
			// throwing.
			strValue = record[strName] as string;
		}//meth
		public static void Load(IDataRecord record, string strName, out bool bValue) {
			// The Obj helpers turn the raw column object into the requested type.
			bValue = Obj.GetBool(record[strName]);
		}//meth
		public static void Load(IDataRecord record, string strName, out int bValue) {
			bValue = Obj.GetInt(record[strName]);
		}//meth
		public static void Load(IDataRecord record, string strName, out decimal bValue) {
			bValue = Obj.GetDecimal(record[strName]);
		}//meth
		#endregion

	}//class

}//namespace
