/*
 * Binds one item of the master data object to a RichTextBox as text, converting between TItem and
 * string with the converter that ConvBase supplies for TItem. Load writes the converted value into
 * the box. Save converts the box text back, trimmed unless DoNotTrimTextOnSave is set and turned
 * to null when empty. Text changes recolour the box and notify the processor, and a Validating
 * handler consults the converter for non-empty text.
 */
using FentaNex.Sys;
using FentaNex.Windows.Forms;
using FentaNex.Windows.Forms.DataGrid;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace ME.Editor
{
    public class FormProcesorItemRichTextBox<TMaster, TItem>
        : FormProcesorItem<TMaster, TItem>
        where TMaster : class, IHasChanged
    {
        public FormProcesorItemRichTextBox(FormProcesor<TMaster> procesor, RichTextBox textBox)
            : base(procesor)
        {
            this.textBox = textBox;
            TypeConverter = ConvBase.GetConverter<TItem>();

            textBox.TextChanged += TextBox_TextChanged;
            textBox.Validating += TextBox_Validating;
        }
        public override void SetBgColor()
        {
            if (NotNull && textBox.Text.Trim().IsEmpty())
                textBox.BackColor = Color.LightYellow;
            else
                textBox.BackColor = Color.White;
        }
        public override void CheckNull()
        {
            // CheckNull tests the same text that Save would convert, so the two agree on what
            // counts as empty.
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

        /// <summary>
        /// Protected here, so only derived classes can switch trimming off.
        /// </summary>
        protected bool DoNotTrimTextOnSave { get; set; }

        private void TextBox_Validating(object sender, CancelEventArgs e)
        {
            string str = textBox.Text;
            if (str.IsEmpty())
                return;
            // The converter's ValidateType result is assigned to Cancel, so a true result keeps
            // focus in the box.
            e.Cancel = TypeConverter.ValidateType(str);
        }
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            SetBgColor();
            Procesor.ValueChanged();
        }

        protected RichTextBox textBox;
        protected ConvBaseTyped<TItem> TypeConverter;

        private string GetTextFromTextBox()
        {
            if (DoNotTrimTextOnSave)
                return textBox.Text.TrimEmptyToNull();
            return textBox.Text.Trim().TrimEmptyToNull();
        }
    }
}
