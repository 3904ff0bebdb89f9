/*
 * Binds one item of the master data object to a TextBox, converting between TItem and its text
 * with the converter that ConvBase supplies for TItem. Load shows the converted value, and Save
 * converts the box text back and passes it to FceSave. CheckNull throws for a required item whose
 * text is empty. Every text change recolours the box with the ColorDef colours and notifies the
 * processor.
 */
using FentaNex.Sys;
using FentaNex.Windows.Forms;
using FentaNex.Windows.Forms.DataGrid;
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ME.Editor
{
    public class FormProcesorItemTextBox<TMaster, TItem>
        : FormProcesorItem<TMaster, TItem>
        where TMaster : class, IHasChanged
    {
        public FormProcesorItemTextBox(FormProcesor<TMaster> procesor, TextBox textBox)
            : base(procesor)
        {
            this.textBox = textBox;
            TypeConverter = ConvBase.GetConverter<TItem>();

            textBox.TextChanged += TextBox_TextChanged;
            textBox.Validating += TextBox_Validating;
        }
        private void TextBox_Validating(object sender, CancelEventArgs e)
        {
            string str = textBox.Text;
            if (str.IsEmpty())
                return;
            // Empty text skips the converter; otherwise ValidateType's result becomes Cancel, and
            // a true result keeps focus in the box.
            e.Cancel = TypeConverter.ValidateType(str);
        }
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            SetBgColor();
            Procesor.ValueChanged();
        }

        public override void SetBgColor()
        {
            // The colour test always trims, while CheckNull and Save follow DoNotTrimTextOnSave.
            if (NotNull && textBox.Text.Trim().IsEmpty())
                textBox.BackColor = FentaNex.Windows.Forms.DataGrid.ColorDef.GetColorNull();
            else
                textBox.BackColor = FentaNex.Windows.Forms.DataGrid.ColorDef.GetColorOK();
        }
        public override void CheckNull()
        {
            if (NotNull && GetTextFromTextBox().IsEmpty())
            {
                textBox.SelectOwningTabPage();
                textBox.Focus();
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
                TItem item = TypeConverter.ConvertBack(GetTextFromTextBox());
                FceSave(Procesor.DataObject, item);
            }
        }

        private string GetTextFromTextBox()
        {
            // With DoNotTrimTextOnSave set, surrounding spaces reach the converter as typed;
            // otherwise they are stripped first.
            if (DoNotTrimTextOnSave)
                return textBox.Text.TrimEmptyToNull();
            else
                return textBox.Text.Trim().TrimEmptyToNull();
        }

        /// <summary>
        /// Public, so callers can set it after construction; it affects both Save and CheckNull.
        /// </summary>
        public bool DoNotTrimTextOnSave { get; set; }

        protected TextBox textBox;
        protected ConvBaseTyped<TItem> TypeConverter;
    }
}
