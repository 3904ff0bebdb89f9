/*
 * Edits one nullable DateTime of the master data object through a date text box and a time text
 * box, parsed with Culture.csCZ by the X parsers, which yield nullable results. In Save, two
 * missing parts give null, two present parts give the date plus the time, and a half-filled pair
 * is refused with a message naming both labels. The item is never required: CheckNull does nothing
 * and both boxes always get the OK colour, while text changes still notify the processor.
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

    public class FormProcesorItemDatumACasX<TMaster>
        : FormProcesorItem<TMaster, DateTime?>
        where TMaster : class, IHasChanged
    {
        public FormProcesorItemDatumACasX(FormProcesor<TMaster> procesor, TextBox textBoxDatum, TextBox textBoxCas
            , Label labelDatum, Label labelCas
            , Func<TMaster, DateTime?> FceLoad, Action<TMaster, DateTime?> FceSave)
            : base(procesor)
        {
            this.TextBoxDatum = textBoxDatum;
            this.TextBoxCas = textBoxCas;
            this.LabelDatum = labelDatum;
            this.LabelCas = labelCas;
            this.FceLoad = FceLoad;
            this.FceSave = FceSave;
            // Null is a valid value here, so the item is not required.
            NotNull = false;

            TextBoxDatum.TextChanged += TextBox_TextChanged;
            TextBoxCas.TextChanged += TextBox_TextChanged;
            TextBoxDatum.Validating += TextBoxDatum_Validating;
            TextBoxCas.Validating += TextBoxCas_Validating;
        }
        private void TextBoxDatum_Validating(object sender, CancelEventArgs e)
        {
            DateTime? dtxDate;
            // Unlike the non-nullable variant, the text goes straight to the parser, so how empty
            // input is treated rests on TryGetDateX.
            if (!DateTimeExtension.TryGetDateX(TextBoxDatum.Text, Culture.csCZ, out dtxDate))
                e.Cancel = true;
        }
        private void TextBoxCas_Validating(object sender, CancelEventArgs e)
        {
            TimeSpan? timeSpanX;
            if (!DateTimeExtension.TryGetTimeOfDayX(TextBoxCas.Text, Culture.csCZ, out timeSpanX))
                e.Cancel = true;
        }
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            SetBgColor();
            Procesor.ValueChanged();
        }

        public override void SetBgColor()
        {
            TextBoxDatum.BackColor = FentaNex.Windows.Forms.DataGrid.ColorDef.GetColorOK();
            TextBoxCas.BackColor = FentaNex.Windows.Forms.DataGrid.ColorDef.GetColorOK();
        }
        public override void CheckNull()
        {
        }
        public override void Load()
        {
            if (FceLoad != null)
            {
                DateTime? dt = FceLoad(Procesor.DataObject);

                // MinValue is shown the same way as null, as two empty boxes.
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
                DateTime? dtxDate;
                if (!DateTimeExtension.TryGetDateX(TextBoxDatum.Text, Culture.csCZ, out dtxDate))
                    throw new ExceptionMessage("Nesprávný formát datumu: " + TextBoxDatum.Text);

                TimeSpan? timeSpanX;
                if (!DateTimeExtension.TryGetTimeOfDayX(TextBoxCas.Text, Culture.csCZ, out timeSpanX))
                    throw new ExceptionMessage("Nesprávný formát času: " + TextBoxCas.Text);

                // The two checks leave only pairs where both parts are set or both are missing for
                // the join below.
                if (dtxDate.HasValue && !timeSpanX.HasValue)
                    throw new ExceptionMessage("Pokud je nastaven " + LabelDatum.Text + ", musíte nastavit i " + LabelCas.Text);

                if (!dtxDate.HasValue && timeSpanX.HasValue)
                    throw new ExceptionMessage("Pokud je nastaven " + LabelCas.Text + ", musíte nastavit i " + LabelDatum.Text);

                DateTime? dtx = Join_Unsafe(dtxDate, timeSpanX);

                FceSave(Procesor.DataObject, dtx);
            }
        }
        /// <summary>
        /// Returns null when both parts are missing, otherwise the date plus the time. Save calls
        /// it only after ruling out a half-filled pair, because Value throws on a missing part.
        /// Example: a date at midnight and 08:15 give that day at 08:15.
        /// </summary>
        DateTime? Join_Unsafe(DateTime? dtxDate, TimeSpan? timeSpanX)
        {
            if (!dtxDate.HasValue && !timeSpanX.HasValue)
                return null;

            return dtxDate.Value.Add(timeSpanX.Value);
        }

        /// <summary>
        /// Set once in the constructor; the labels supply the field names used in Save's messages.
        /// </summary>
        protected TextBox TextBoxDatum;
        protected TextBox TextBoxCas;
        protected Label LabelDatum;
        protected Label LabelCas;

        public bool DoNotTrimTextOnSave { get; set; }
    }
}
