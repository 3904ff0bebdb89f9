/*
 * Connects one item of the master data object to a ComboEx control, passing the selected value
 * through FceLoad and FceSave as an untyped object. Selection changes recolour the box and notify
 * the processor, and CheckNull focuses the box and throws when a required item has no value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ME.Editor
{
    using FentaNex.Sys;
    using FentaNex.Windows.Forms;
    using ME.WinForm;

    public class FormProcesorItemComboBoxEx<TMaster, TItemObject>
        : FormProcesorItem<TMaster, TItemObject>
        where TMaster : class, IHasChanged
    {
        /// <summary>
        /// When true, Load selects index 0 for a null value rather than assigning null.
        /// </summary>
        protected bool bFirstIsNull;
        protected ComboEx comboBox;
        public FormProcesorItemComboBoxEx(FormProcesor<TMaster> procesor, ComboEx comboBox, bool bFirstIsNull)
            : base(procesor)
        {
            this.comboBox = comboBox;
            this.bFirstIsNull = bFirstIsNull;
            comboBox.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
        }
        public override void SetBgColor()
        {
            // Light yellow marks a required item that still has no value; any other state gets
            // white.
            if (NotNull && comboBox.Value == null)
                comboBox.BackColor = Color.LightYellow;
            else
                comboBox.BackColor = Color.White;
        }
        public override void CheckNull()
        {
            if (NotNull && comboBox.Value == null)
            {
                comboBox.SelectOwningTabPage();
                comboBox.Focus();
                string strError = string.Format("Položka \"{0}\" musí být nastavena", this.Name);
                throw new ExceptionMessage(strError);
            }
        }
        public override void Load()
        {
            if (FceLoad != null)
            {
                object value = FceLoad(Procesor.DataObject);

                if (value == null && bFirstIsNull)
                    comboBox.SelectedIndex = 0;
                else
                    comboBox.Value = value;
            }
        }
        public override void Save()
        {
            if (FceSave != null)
            {
                object value = comboBox.Value;

                // A null value is saved as default(TItemObject) because casting a null object to a
                // value-type TItemObject would throw.
                if (value != null)
                    FceSave(Procesor.DataObject, (TItemObject)comboBox.Value);
                else
                    FceSave(Procesor.DataObject, default(TItemObject));
            }
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetBgColor();
            Procesor.ValueChanged();
        }
    }
}
