using System;
using System.Windows.Forms;
using ME.EShop;
using ME.EShop.Common;
using ME.EShop.DataEx;
using FentaNex.Windows.Forms.DataGrid;
using System.Linq;
using FentaNex.Collections.Generic;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Box zobrazující ceny artiklu v jednotlivých měnách.
    /// </summary>
    public class PriceBoxControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Vrací informace odkud se byl volán a kam je umožněno vrátit se
        /// </summary>
        private MasterInfo Master { get; }

        /// <summary>
        /// Vrací zdroj aktuálních dat
        /// </summary>
        public IDataManager DataSource => Master.DataManagerCached;

        /// <summary>
        /// Poskytuje řízení nad gridem
        /// </summary>
        private Bridge<CenaJedneMeny> Bridge { get; }

        /// <summary>
        /// Leaves Master and Bridge unset and creates no child controls, so only the constructor
        /// taking MasterInfo gives a working grid.
        /// </summary>
        public PriceBoxControl()
        {
        }

        public PriceBoxControl(MasterInfo master)
        {
            // Master must be set before SetGrid, because DataSource reads
            // Master.DataManagerCached.
            Master = master;
            InitializeComponent();
            // Must follow InitializeComponent, which creates dataGrid.
            Bridge = new Bridge<CenaJedneMeny>(dataGrid, "PriceBoxControl-CenaJedneMeny");
            Bridge.SetHookOnFormClosing();
            SetGrid(Bridge, DataSource);
        }

        /// <summary>
        /// Načítá data do gridu
        /// </summary>
        /// <param name="arrCJM"></param>
        public void LoadData(CenaJedneMeny[] arrCJM)
        {
            Bridge.LoadData(arrCJM, null);
        }

        /// <summary>
        /// Nastavuje řízení zobrazování dat v buňkách gridu
        /// </summary>
        /// <param name="grid">Propojovací most, kterým se řídí datagrid</param>
        /// <param name="dataSource">Zdroj aktuálních dat</param>
        private void SetGrid(Bridge<CenaJedneMeny> grid, IDataManager dataSource)
        {
            // Collects the VAT percentages of all CiselnikDPH records; they become the allowed
            // values of the rate column.
            Mnozina<decimal> sazbyDPH = new Mnozina<decimal>(dataSource.SelectAll<CiselnikDPH>().Select(typ => typ.ProcentoDPH));

            grid.SetSave(a => a.UpdateSmart(), null);
            // Měna
            grid.AddStringColumn("Měna", cjm => cjm.Currency.Code, null, 90, null);

            // Cena bez DPH
            var cbdCol = grid.AddDecimalColumn("Cena bez DPH", cjm => cjm.CenaBezDPHEx,
                (cjm, val) => cjm.SetCenaBezDPHAndSave(val), true, 90, null);
            // Editing the net price or the rate recomputes the gross price in the same row.
            cbdCol.FceCellChanged = (row, val) => ComputeCenaSDPH(row, dataSource);
            // DPH %
            var dphCol = grid.AddDecimalColumn("DPH %", cjm => cjm.DPHProc, (cjm, val) => cjm.DPHProc = val, true, 90, null);
            dphCol.PovoleneHodnoty = sazbyDPH;
            dphCol.FceCellChanged = (row, val) => ComputeCenaSDPH(row, dataSource);
            // Cena s DPH
            var sdpCol = grid.AddDecimalColumn("Cena s DPH", cjm => cjm.CenaSDPHEx, (cjm, val) => Nic(), true, 90, null);
            sdpCol.FceCellChanged = (row, val) => ComputeCenaBezDPH(row, dataSource);
        }

        private static void Nic()
        {
        }

        /// <summary>
        /// Provádí výpočet ceny s DPH
        /// </summary>
        /// <param name="row"></param>
        private static void ComputeCenaSDPH(DataGridViewRow row, IDataManager dataSource)
        {
            // Bridge names each column by its title given in SetGrid, and the cell indexer throws
            // ArgumentException when no column has that name, so these names must match them.
            DataGridViewCell cens = row.Cells["Cena bez DPH"];
            DataGridViewCell proc = row.Cells["DPH %"];
            DataGridViewCell cend = row.Cells["Cena s DPH"];
            // Convert.ToDecimal turns a null cell value into 0.
            decimal cenaBezDPH = Convert.ToDecimal(cens.Value);
            decimal dphProc = Convert.ToDecimal(proc.Value);
            // The rate is looked up in the VAT codebook, so it should be one of the allowed
            // values.
            var ciselnikDPH = CiselnikDPH.FindByDPHProc(dphProc, dataSource);
            cend.Value = ciselnikDPH.ComputeCenaSDPH_Presna(cenaBezDPH);
        }

        /// <summary>
        /// Provádí výpočet ceny bez DPH
        /// </summary>
        /// <param name="row"></param>
        private static void ComputeCenaBezDPH(DataGridViewRow row, IDataManager dataSource)
        {
            DataGridViewCell cens = row.Cells["Cena bez DPH"];
            DataGridViewCell proc = row.Cells["DPH %"];
            DataGridViewCell cend = row.Cells["Cena s DPH"];
            decimal cenaSDPH = Convert.ToDecimal(cend.Value);
            decimal procDPH = Convert.ToDecimal(proc.Value);
            CiselnikDPH dph = CiselnikDPH.FindByDPHProc(procDPH, dataSource);
            // The net price is replaced only when the entered gross price differs from the one the
            // current net price yields, so an unchanged gross leaves the stored net price as it
            // is.
            decimal puvodni = Convert.ToDecimal(cens.Value);
            var spocitana = dph.ComputeCenaSDPH_Presna(puvodni);
            if (spocitana != cenaSDPH) cens.Value = dph.ComputeCenaBezDPH_Presna(cenaSDPH);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            dataGrid = new DataGridView();
            button1 = new Button();
            ((System.ComponentModel.ISupportInitialize)dataGrid).BeginInit();
            SuspendLayout();
            // 
            // dataGrid
            // 
            dataGrid.AllowUserToAddRows = false;
            dataGrid.AllowUserToDeleteRows = false;
            dataGrid.AllowUserToResizeRows = false;
            dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGrid.Location = new System.Drawing.Point(3, 3);
            dataGrid.Name = "dataGrid";
            dataGrid.Size = new System.Drawing.Size(306, 94);
            dataGrid.TabIndex = 75;
            // 
            // button1
            // 
            button1.Location = new System.Drawing.Point(234, 103);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(75, 23);
            button1.TabIndex = 76;
            button1.Text = "Kurzy měn";
            button1.UseVisualStyleBackColor = true;
            // 
            // PriceBoxControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(button1);
            Controls.Add(dataGrid);
            Name = "PriceBoxControl";
            Size = new System.Drawing.Size(312, 135);
            ((System.ComponentModel.ISupportInitialize)dataGrid).EndInit();
            ResumeLayout(false);
        }

        #region Designer generated code

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DataGridView dataGrid;
        private Button button1;

        #endregion
    }
}
