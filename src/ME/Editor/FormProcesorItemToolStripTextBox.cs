/*
 * Moves a field of type TItem between the edited record and a toolbar text box, converting text
 * both ways through the converter for TItem. Each edit recolours the box and reports a change
 * through Procesor.ValueChanged, while Validating applies ValidateType to any non-empty text.
 * CheckNull and Save both read the box through GetTextFromTextBox, so the DoNotTrimTextOnSave
 * setting decides what they see.
 */
using FentaNex.Sys;
using FentaNex.Windows.Forms;
using FentaNex.Windows.Forms.DataGrid;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ME.Editor
{
    /// <summary>
    /// Binds a ToolStripTextBox to a field of type TItem; unlike the form text box, CheckNull
    /// cannot select a tab page or focus the box.
    /// </summary>
    public class FormProcesorItemToolStripTextBox<TMaster, TItem>
        : FormProcesorItem<TMaster, TItem>
        where TMaster : class, IHasChanged
    {
        public FormProcesorItemToolStripTextBox(FormProcesor<TMaster> procesor, ToolStripTextBox textBox)
            : base(procesor)
        {
            this.textBox = textBox;
            // The converter is looked up once here and is then used by Validating, Load and Save.
            TypeConverter = ConvBase.GetConverter<TItem>();

            textBox.TextChanged += TextBox_TextChanged;
            textBox.Validating += TextBox_Validating;
        }
        private void TextBox_Validating(object sender, CancelEventArgs e)
        {
            string str = textBox.Text;
            if (str.IsEmpty())
                return;
            // Empty text skips the check; a true result from ValidateType keeps focus in the box.
            e.Cancel = TypeConverter.ValidateType(str);
        }
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            SetBgColor();
            Procesor.ValueChanged();
        }

        public override void SetBgColor()
        {
            // The highlight trims the text regardless of DoNotTrimTextOnSave, so whitespace-only
            // text is always coloured as empty.
            if (NotNull && textBox.Text.Trim().IsEmpty())
                textBox.BackColor = FentaNex.Windows.Forms.DataGrid.ColorDef.GetColorNull();
            else
                textBox.BackColor = FentaNex.Windows.Forms.DataGrid.ColorDef.GetColorOK();
        }
        public override void CheckNull()
        {
            // The ExceptionMessage names the item but does not move focus to the box.
            if (NotNull && GetTextFromTextBox().IsEmpty())
            {
                string strError = string.Format("Položka \"{0}\" nesmí být prázdná", this.Name);
                throw new ExceptionMessage(strError);
            }
        }
        public override void Load()
        {
            if (FceLoad != null)
            {
                TItem item = FceLoad(Procesor.DataObject);
                textBox.Text = TypeConverter.ConvertToString(item);
            }
        }
        public override void Save()
        {
            if (FceSave != null)
            {
                // Whitespace-only text becomes null before conversion, both with and without
                // DoNotTrimTextOnSave.
                TItem item = TypeConverter.ConvertBack(GetTextFromTextBox());
                FceSave(Procesor.DataObject, item);
            }
        }

        /// <summary>
        /// For example, " ab " is returned as "ab" by default and as " ab " when
        /// DoNotTrimTextOnSave is set.
        /// </summary>
        private string GetTextFromTextBox()
        {
            if (DoNotTrimTextOnSave)
                return textBox.Text.TrimEmptyToNull();
            else
                return textBox.Text.Trim().TrimEmptyToNull();
        }

        public bool DoNotTrimTextOnSave { get; set; }

        protected ToolStripTextBox textBox;
        protected ConvBaseTyped<TItem> TypeConverter;
    }
}
