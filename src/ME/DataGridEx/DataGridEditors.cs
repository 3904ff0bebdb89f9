using System;
using System.Drawing;
using System.Windows.Forms;

namespace ME.DataGridEx
{
	/// <summary>
	/// Combo box, kterým DataGridUniversalColumn edituje buňku s výběrem z možností.
	/// </summary>
	public class DataGridComboBox : ComboBox
	{
	}

	/// <summary>
	/// Check box, kterým DataGridUniversalColumn edituje buňku. Hodnota buňky jde přes Text:
	/// "True"/"False" jako bool.ToString(); prázdný nebo neznámý text je nezaškrtnuto.
	/// </summary>
	public class DataGridCheckBox : CheckBox
	{
		public override string Text
		{
			get { return Checked.ToString(); }
			set
			{
				bool bValue;
				Checked = bool.TryParse(value, out bValue) && bValue;
			}
		}
	}

	/// <summary>
	/// Numerický editor buňky (DataGridUniversalColumn.EditType.eNumeric).
	/// </summary>
	public class DataGridNumeric : NumericUpDown
	{
	}

	/// <summary>
	/// Buňka s obrázkem (EditType.eBitmap): needituje se, obrázek kreslí IBitmapHolder hodnoty.
	/// </summary>
	public class DataGridBitmap : PictureBox
	{
	}
}
