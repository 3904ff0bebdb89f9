/*
 * Binds a string item of the master data object to a ToolStripComboBox whose entries are strings.
 * Load selects the entry equal to the loaded string, and Save writes the box text through FceSave.
 * Selection changes recolour the box and notify the processor.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ME.Editor
{
    using FentaNex.Sys;
    using FentaNex.Windows.Forms;

    public class FormProcesorItemToolStripComboBox<TMaster>
        : FormProcesorItem<TMaster, string>
        where TMaster : class, IHasChanged
    {
        public FormProcesorItemToolStripComboBox(FormProcesor<TMaster> procesor, ToolStripComboBox comboBox, bool bFirstIsNull)
            : base(procesor)
        {
            this.comboBox = comboBox;
            this.bFirstIsNull = bFirstIsNull;

            comboBox.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
        }
        public override void SetBgColor()
        {
            comboBox.BackColor = (NotNull && comboBox.Text.IsEmpty()) ? Color.LightYellow : Color.White;
        }
        public override void CheckNull()
        {
            // Unlike the other combo items, this does not select the owning tab page or move focus
            // before throwing.
            if (NotNull && comboBox.Text.IsEmpty())
                throw new ExceptionMessage("Položka \"" + Name + "\" musí být nastavena");
        }
        public override void Load()
        {
            if (FceLoad == null)
                return;
            string strValue = FceLoad(Procesor.DataObject);
            // An empty loaded string with bFirstIsNull set skips the search and selects index 0;
            // every other value, an empty one included, must match an entry exactly.
            if (!(strValue.IsEmpty() && bFirstIsNull))
            {
                int j = comboBox.Items.Count;
                for (int i = 0; i < j; i++)
                {
                    object item = comboBox.Items[i];
                    if ((item as string) == strValue)
                    {
                        comboBox.SelectedIndex = i;
                        return;
                    }
                }
                // A value with no matching entry throws rather than leaving the old selection in
                // place.
                throw new Exception("Nedefinovaná položka: " + strValue);
            }

            comboBox.SelectedIndex = 0;
        }
        public override void Save()
        {
            FceSave?.Invoke(Procesor.DataObject, comboBox.Text);
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetBgColor();
            Procesor.ValueChanged();
        }

        protected ToolStripComboBox comboBox;
        protected bool bFirstIsNull;
    }
}
