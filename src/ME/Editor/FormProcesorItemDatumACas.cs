/*
 * Edits one non-nullable DateTime of the master data object through two text boxes, one for the
 * date and one for the time of day, both parsed with Culture.csCZ. Load splits the value into the
 * two boxes. Save parses both boxes, adds the time to the date and writes the sum through FceSave.
 * Validating handlers keep focus in a box whose non-empty text doesn't parse. Every text change
 * recolours both boxes and notifies the processor, and the labels' texts name the fields in error
 * messages.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ME.Editor
{
    using FentaNex.Sys;
    using FentaNex.Windows.Forms;
    using FentaNex.Windows.Forms.DataGrid;
    using FentaNex.Sys.Globalization;

    public class FormProcesorItemDatumACas<TMaster>
        : FormProcesorItem<TMaster, DateTime>
        where TMaster : class, IHasChanged
    {
        public FormProcesorItemDatumACas(FormProcesor<TMaster> procesor, TextBox textBoxDatum, TextBox textBoxCas
            , Label labelDatum, Label labelCas
            , Func<TMaster, DateTime> FceLoad, Action<TMaster, DateTime> FceSave)
            : base(procesor)
        {
            TextBoxDatum = textBoxDatum;
            TextBoxCas = textBoxCas;
            LabelDatum = labelDatum;
            LabelCas = labelCas;
            this.FceLoad = FceLoad;
            this.FceSave = FceSave;

            // The item starts as required, so empty boxes are coloured as missing and CheckNull
            // rejects them.
            NotNull = true;

            TextBoxDatum.TextChanged += TextBox_TextChanged;
            TextBoxCas.TextChanged += TextBox_TextChanged;
            TextBoxDatum.Validating += TextBoxDatum_Validating;
            TextBoxCas.Validating += TextBoxCas_Validating;
        }

        private void TextBoxDatum_Validating(object sender, CancelEventArgs e)
        {
            string str = TextBoxDatum.Text;

            // Empty text passes validation here; emptiness is left to CheckNull and Save.
            if (!str.IsEmpty())
            {
                DateTime dateTime;
                if (!DateTimeExtension.TryGetDate(str, Culture.csCZ, out dateTime))
                    e.Cancel = true;
            }
        }
        private void TextBoxCas_Validating(object sender, CancelEventArgs e)
        {
            string str = TextBoxCas.Text;

            if (!str.IsEmpty())
            {
                TimeSpan timeSpan;
                if (!DateTimeExtension.TryGetTimeOfDay(str, Culture.csCZ, out timeSpan))
                    e.Cancel = true;
            }
        }
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            SetBgColor();
            Procesor.ValueChanged();
        }

        public override void SetBgColor()
        {
            // Each box is coloured on its own, so a filled date with an empty time marks only the
            // time box.
            TextBoxDatum.BackColor = 
                (NotNull && TextBoxDatum.Text.Trim().IsEmpty())
                    ? FentaNex.Windows.Forms.DataGrid.ColorDef.GetColorNull()
                    : FentaNex.Windows.Forms.DataGrid.ColorDef.GetColorOK();
            TextBoxCas.BackColor =
                (NotNull && TextBoxCas.Text.Trim().IsEmpty())
                    ? FentaNex.Windows.Forms.DataGrid.ColorDef.GetColorNull()
                    : FentaNex.Windows.Forms.DataGrid.ColorDef.GetColorOK();
        }
        public override void CheckNull()
        {
            if (!NotNull)
                return;

            // The date is checked first, so when both boxes are empty the date box gets focus and
            // its label appears in the message.
            if (GetTextFromTextBoxDatum().IsEmpty())
            {
                TextBoxDatum.SelectOwningTabPage();
                TextBoxDatum.Focus();
                throw new ExceptionMessage("Položka \"" + LabelDatum.Text + "\" nesmí být prázdná");
            }
            if (GetTextFromTextBoxCas().IsEmpty())
            {
                TextBoxCas.SelectOwningTabPage();
                TextBoxCas.Focus();
                throw new ExceptionMessage("Položka \"" + LabelCas.Text + "\" nesmí být prázdná");
            }
        }
        public override void Load()
        {
            if (FceLoad != null)
            {
                DateTime? dt = FceLoad(Procesor.DataObject);

                // DateTime.MinValue is treated like no value and is shown as two empty boxes, the
                // same as a null result.
                if (dt.HasValue && dt.Value != DateTime.MinValue)
                {
                    TextBoxDatum.Text = dt.Value.Date.ToDateStringCZ();
                    TextBoxCas.Text = dt.Value.TimeOfDay.ToTimeString_HHMM();
                }
                else
                {
                    TextBoxDatum.Text = "";
                    TextBoxCas.Text = "";
                }
            }
        }
        public override void Save()
        {
            if (FceSave != null)
            {
                // An empty date is rejected here even when NotNull is false.
                string str = TextBoxDatum.Text.Trim();
                if (str.IsEmpty())
                    throw new ExceptionMessage(string.Format("Vyplňte {0}", LabelDatum.Text));

                DateTime dtDate;
                if (!DateTimeExtension.TryGetDate(str, Culture.csCZ, out dtDate))
                    throw new ExceptionMessage("Nesprávný formát datumu: " + str);

                TimeSpan tsTime;
                if (!DateTimeExtension.TryGetTimeOfDay(TextBoxCas.Text, Culture.csCZ, out tsTime))
                    throw new ExceptionMessage("Nesprávný formát času: " + TextBoxCas.Text);

                // Example: a parsed date at midnight plus a time span of 14:30 gives that same day
                // at 14:30.
                var dt = dtDate.Add(tsTime);
                // A result on the MinValue day with a non-zero time of day is refused, since
                // MinValue is what Load shows as empty; exactly midnight on that day is let
                // through.
                if (dt.Date == DateTime.MinValue.Date && dt.TimeOfDay.TotalMilliseconds != 0)
                    throw new ExceptionMessage("Pokud je nastaven " + LabelCas.Text + ", musíte nastavit i " + LabelDatum.Text);
                
                FceSave(Procesor.DataObject, dt);
            }
        }
        string GetTextFromTextBoxDatum() => TextBoxDatum.Text.Trim().TrimEmptyToNull();
        string GetTextFromTextBoxCas() => TextBoxCas.Text.Trim().TrimEmptyToNull();

        /// <summary>
        /// The boxes and labels are set once in the constructor; the labels only supply field names
        /// for messages.
        /// </summary>
        protected TextBox TextBoxDatum;
        protected TextBox TextBoxCas;
        protected Label LabelDatum;
        protected Label LabelCas;

        public bool DoNotTrimTextOnSave { get; set; }
    }
}
