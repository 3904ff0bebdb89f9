/*
 * Binds one item of the master data object to a Combo40 whose entries carry TItemObject values,
 * with each entry's text produced by the supplied naming function. ChangeItems rebuilds the entry
 * list and then assigns the previous value back. Load pushes the value returned by FceLoad into
 * the combo, and Save reads the selected value back through FceSave. Every selection change
 * recolours the box and notifies the processor, and CheckNull throws when a required item has no
 * value.
 */
using System;
using System.Drawing;

namespace ME.Editor
{
    using FentaNex.Sys;
    using FentaNex.Windows.Forms;
    using ME.BaseForms;

    public class FormProcesorItemCombo40<TMaster, TItemObject>
        : FormProcesorItem<TMaster, TItemObject>
        where TMaster : class, IHasChanged
    {
        /// <summary>
        /// When true, a null loaded value selects index 0 instead of being assigned, so the first
        /// entry is expected to stand for null.
        /// </summary>
        protected bool FirstIsNull;
        public FormProcesorItemCombo40(FormProcesor<TMaster> procesor, Combo40 comboBox, bool bFirstIsNull, Func<TItemObject, string> fceGetName)
            : base(procesor)
        {
            ComboBox = comboBox;
            FirstIsNull = bFirstIsNull;
            FceGetName = fceGetName;

            comboBox.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
        }
        public void ChangeItems(TItemObject[] arrObjects, string strNullMember = null)
        {
            // The current value is captured before Init clears the list so that it can be assigned
            // back after the rebuild.
            object value = ComboBox.Value;
            ComboBox.Init();

            // The optional null entry goes first, paired with default(TItemObject), which is why
            // index 0 is selected below when nothing was selected before.
            if (strNullMember != null)
                ComboBox.AddSoft(strNullMember, default(TItemObject));

            if (arrObjects != null)
            {
                foreach (TItemObject to in arrObjects)
                    ComboBox.AddSoft(FceGetName(to), to);
            }

            ComboBox.FlushAdded();

            ComboBox.Value = value;
            if (value == null && strNullMember != null)
                ComboBox.SelectedIndex = 0;
        }
        public override void SetBgColor()
        {
            if (NotNull && ComboBox.Value == null)
                ComboBox.BackColor = Color.LightYellow;
            else
                ComboBox.BackColor = Color.White;
        }
        public override void CheckNull()
        {
            if (NotNull && ComboBox.Value == null)
            {
                ComboBox.SelectOwningTabPage();
                ComboBox.Focus();
                string strError = string.Format("Položka \"{0}\" musí být nastavena", this.Name);
                throw new ExceptionMessage(strError);
            }
        }
        public override void Load()
        {
            if (FceLoad != null)
            {
                TItemObject to = FceLoad(Procesor.DataObject);

                // A null result goes to index 0 only when FirstIsNull is set; otherwise null is
                // assigned directly.
                if (to == null && FirstIsNull)
                    ComboBox.SelectedIndex = 0;
                else
                    ComboBox.Value = to;
            }
        }
        public override void Save()
        {
            if (FceSave != null)
            {
                TItemObject to;
                to = default(TItemObject);

                // pokud je vybrany null, nezachytava se cast jako null, ale ta jde pak spadnout
                if (ComboBox.Value != null)
                    to = (TItemObject)ComboBox.Value;

                if (to != null)
                    FceSave(Procesor.DataObject, to);
                else
                    FceSave(Procesor.DataObject, default(TItemObject));
            }
        }

        protected Combo40 ComboBox { get; }
        protected Func<TItemObject, string> FceGetName { get; }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetBgColor();
            Procesor.ValueChanged();
        }
    }
}
