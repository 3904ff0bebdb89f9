/*
 * Moves a price without VAT, a VAT rate and a price with VAT between two NumericUpDown controls, a
 * ComboBox and a master object. Load gets a CenaPlusDph from the master through FceLoad and puts
 * its fields into the controls. Save builds a new CenaPlusDph from the controls and hands it to
 * FceSave. Neither step works out one price from the other, so keeping them consistent is left to
 * the callbacks or the user.
 */
using ME.EShop.DataEx;
using FentaNex.Sys;
using System;
using System.Windows.Forms;

namespace ME.Editor
{
    public class CenaPlusDph
    {
        public decimal CenaBezDPH { get; set; }
        public CiselnikDPH SazbaDPH { get; set; }
        public decimal CenaSDPH { get; set; }
    }

    public class FormProcesorItemCenaSDPH<TMaster> : FormProcesorItem<TMaster, CenaPlusDph>
        where TMaster : class, IHasChanged
    {
        private readonly NumericUpDown _numericUpDown_CenaBezDPH;
        private readonly NumericUpDown _numericUpDown_ProcentoDPH;
        private readonly NumericUpDown _numericUpDown_CenaSDPH;
        private readonly Label _labelCenaBezDPH;
        private readonly ComboBox _labelProcentoDPH;
        private readonly Label _labelCenaSDPH;

        public FormProcesorItemCenaSDPH(FormProcesor<TMaster> procesor,
            NumericUpDown numericUpDown_CenaBezDPH, ComboBox numericUpDown_ProcentoDPH, NumericUpDown numericUpDown_CenaSDPH,
            Label labelCenaBezDPH, Label labelProcentoDPH, Label labelCenaSDPH, Func<TMaster, CenaPlusDph> FceLoad, Action<TMaster, CenaPlusDph> FceSave)
            : base(procesor)
        {
            // Only the procesor and the two callbacks are checked here; a null control fails only
            // when Load or Save first uses it.
            if (procesor == null) throw new ArgumentNullException("procesor");
            if (FceLoad == null) throw new ArgumentNullException("FceLoad");
            if (FceSave == null) throw new ArgumentNullException("FceSave");
            _numericUpDown_CenaBezDPH = numericUpDown_CenaBezDPH;
            _labelProcentoDPH = numericUpDown_ProcentoDPH;
            _numericUpDown_CenaSDPH = numericUpDown_CenaSDPH;
            _labelCenaBezDPH = labelCenaBezDPH;
            _labelCenaSDPH = labelCenaSDPH;
            this.FceLoad = FceLoad;
            this.FceSave = FceSave;
        }

        public override void Load()
        {
            CenaPlusDph cena = FceLoad(Procesor.DataObject);
            // NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside
            // Minimum..Maximum. With the default Maximum of 100, a stored price of 150 makes Load
            // fail here, before the rate and the second price are set.
            _numericUpDown_CenaBezDPH.Value = cena.CenaBezDPH;
            _labelProcentoDPH.SelectedItem = cena.SazbaDPH;
            _numericUpDown_CenaSDPH.Value = cena.CenaSDPH;
        }

        /// <summary>
        /// Hands the three shown values to FceSave as they stand; the rate is the combo's selected
        /// CiselnikDPH, or null.
        /// </summary>
        public override void Save()
        {
            FceSave(Procesor.DataObject, new CenaPlusDph { CenaBezDPH = _numericUpDown_CenaBezDPH.Value, SazbaDPH = _labelProcentoDPH.SelectedItem as CiselnikDPH, CenaSDPH = _numericUpDown_CenaSDPH.Value });
        }

        /// <summary>
        /// Left empty, so this item changes no control colours and does nothing in the null check.
        /// </summary>
        public override void SetBgColor()
        {
        }

        public override void CheckNull()
        {
        }
    }
}
