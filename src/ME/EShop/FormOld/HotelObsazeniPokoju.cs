/*
 * Shows the occupancy grid built by HotelPokojObsazeni in a modal dialog, for a date range chosen
 * with two pickers, and lets the user act on single cells. The chosen range is kept in static
 * fields, so it carries over between openings of the form within one process. A mouse-up on the
 * grid first records the clicked room and date in obsActual and dtActual through GetRezDen, and
 * the context-menu handlers and ChangeX then read those fields. A right click offers to open the
 * existing reservation or create a new one, and a Ctrl+left click toggles a one-night blocking
 * reservation marked "X".
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ME.Ut;
using ME.WinForm;
using ME.EShop.Common;
using ME.EShop.DataEx;
using ME.EShop.Data;
using ME.EShop.Forms;
using DataGrid = ME.DataGridEx.DataGridView;

using FentaNex.Collections.Generic;

namespace ME.EShop.FormOld
{
    public class HotelObsazeniPokoju : Form
    {
        /// <summary>
        /// These are static, so the last chosen range is reused the next time the form opens; the
        /// pickers' ValueChanged handlers write to them.
        /// </summary>
        private static DateTime dtDatumOd = DateTime.Today;
        private static DateTime dtDatumDo = DateTime.Today.AddDays(31);
        private bool bSuppressed = false;
        private HotelPokojObsazeni obsActual = null;
        private DateTime dtActual = DateTime.MinValue;

        private DataGrid dataGridView;
        private System.Windows.Forms.DateTimePicker dateTimePicker_Od;
        private Label label1;
        private Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePicker_Do;
        private System.Windows.Forms.MenuItem menuItem_NovaRezervace;
        private System.Windows.Forms.MenuItem menuItem_OtevritRezervaci;
        private ContextMenu contextMenu;
        private Button button_Aktualizovat;
        private MasterInfo Master { get; }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;

        /// <summary>
        /// The using block disposes the form once the modal dialog has closed.
        /// </summary>
        public static void Run(MasterInfo master)
        {
            using (HotelObsazeniPokoju f = new HotelObsazeniPokoju(master))
            {
                f.ShowIt();
            }
        }

        public HotelObsazeniPokoju(MasterInfo master)
        {
            this.Master = master;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            dataGridView.HasRowNames = true;
        }

        public void ShowIt()
        {
            // The grid is filled before ShowDialog, which blocks until the form closes.
            this.LoadData();
            this.ShowDialog();
        }

        private void LoadData()
        {
            try
            {
                // Clearing the caches first makes each opening read current reservation data.
                this.Master.DataManagerCached.Status.ClearAllCaches();

                // bSuppressed stays set while the stored range is pushed into the pickers and is
                // cleared in finally even if that throws. LoadDataGrid returns at once while it is
                // set.
                bSuppressed = true;
                dateTimePicker_Od.Value = dtDatumOd;
                dateTimePicker_Do.Value = dtDatumDo;
            }
            finally
            {
                bSuppressed = false;
            }
            LoadDataGrid();
        }

        private void LoadDataGrid()
        {
            if (bSuppressed) return;

            DateTime dtOd = dateTimePicker_Od.Value;
            DateTime dtDo = dateTimePicker_Do.Value;
            // Only whole days count: a start at 10:00 and an end three days later at 09:00 give 2
            // days and so 2 columns. An end before the start gives a negative count and no day
            // columns.
            TimeSpan ts = dtDo - dateTimePicker_Od.Value;
            int nPocetDni = ts.Days;

            ArrayList arrData = new ArrayList();
            // One row is created per room, in the order returned by HotelPokoj.PokojePodleCisla.
            foreach (HotelPokoj pokoj in HotelPokoj.PokojePodleCisla(Master.DataManagerCached))
            {
                HotelPokojObsazeni hpo = new HotelPokojObsazeni(pokoj, dtOd, nPocetDni);
                arrData.Add(hpo);
            }
            var arrDataTyp = (arrData.ToArray(typeof(HotelPokojObsazeni)) as HotelPokojObsazeni[]);
            HotelPokojObsazeni.FillDataGridView(dataGridView, arrDataTyp, dtOd, nPocetDni);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView = new ME.DataGridEx.DataGridView();
            this.dateTimePicker_Od = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePicker_Do = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItem_NovaRezervace = new System.Windows.Forms.MenuItem();
            this.menuItem_OtevritRezervaci = new System.Windows.Forms.MenuItem();
            this.button_Aktualizovat = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.CaptionVisible = false;
            this.dataGridView.DataMember = "";
            this.dataGridView.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridView.Location = new System.Drawing.Point(0, 48);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.Size = new System.Drawing.Size(536, 352);
            this.dataGridView.Sort = "";
            this.dataGridView.TabIndex = 23;
            this.dataGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DataGridView_MouseUp);
            // 
            // dateTimePicker_Od
            // 
            this.dateTimePicker_Od.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker_Od.Location = new System.Drawing.Point(48, 16);
            this.dateTimePicker_Od.Name = "dateTimePicker_Od";
            this.dateTimePicker_Od.Size = new System.Drawing.Size(96, 20);
            this.dateTimePicker_Od.TabIndex = 24;
            this.dateTimePicker_Od.ValueChanged += new System.EventHandler(this.DateTimePicker_Od_ValueChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 25;
            this.label1.Text = "Od:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // dateTimePicker_Do
            // 
            this.dateTimePicker_Do.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker_Do.Location = new System.Drawing.Point(216, 16);
            this.dateTimePicker_Do.Name = "dateTimePicker_Do";
            this.dateTimePicker_Do.Size = new System.Drawing.Size(96, 20);
            this.dateTimePicker_Do.TabIndex = 26;
            this.dateTimePicker_Do.ValueChanged += new System.EventHandler(this.DateTimePicker_Do_ValueChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(184, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 27;
            this.label2.Text = "Do:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_NovaRezervace,
            this.menuItem_OtevritRezervaci});
            // 
            // menuItem_NovaRezervace
            // 
            this.menuItem_NovaRezervace.Index = 0;
            this.menuItem_NovaRezervace.Text = "Nová rezervace";
            this.menuItem_NovaRezervace.Click += new System.EventHandler(this.MenuItem_NovaRezervace_Click);
            // 
            // menuItem_OtevritRezervaci
            // 
            this.menuItem_OtevritRezervaci.Index = 1;
            this.menuItem_OtevritRezervaci.Text = "Otevřít rezervaci";
            this.menuItem_OtevritRezervaci.Click += new System.EventHandler(this.MenuItem_OtevritRezervaci_Click);
            // 
            // button_Aktualizovat
            // 
            this.button_Aktualizovat.Location = new System.Drawing.Point(344, 16);
            this.button_Aktualizovat.Name = "button_Aktualizovat";
            this.button_Aktualizovat.Size = new System.Drawing.Size(144, 23);
            this.button_Aktualizovat.TabIndex = 28;
            this.button_Aktualizovat.Text = "Aktualizovat tabulku";
            this.button_Aktualizovat.Click += new System.EventHandler(this.Button_Aktualizovat_Click);
            // 
            // HotelObsazeniPokoju
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(544, 406);
            this.Controls.Add(this.button_Aktualizovat);
            this.Controls.Add(this.dateTimePicker_Do);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePicker_Od);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.label1);
            this.MinimumSize = new System.Drawing.Size(500, 200);
            this.Name = "HotelObsazeniPokoju";
            this.Text = "Obsazení pokojů";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        protected override void OnSizeChanged(EventArgs e)
        {
          // Keeps the grid's top edge fixed and stretches the grid over the rest of the client
          // area.
          int y0 = dataGridView.Location.Y;
          int y1 = this.ClientSize.Height - y0;
          dataGridView.SetBounds(0, y0, ClientSize.Width, y1);
          base.OnSizeChanged(e);
        }

        #region Date times

        private void DateTimePicker_Od_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                dtDatumOd = dateTimePicker_Od.Value;
            }
            catch (System.Exception ex)
            {
                Ut.Message.Error(ex);
            }
        }

        private void DateTimePicker_Do_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                dtDatumDo = dateTimePicker_Do.Value;
            }
            catch (System.Exception ex)
            {
                Ut.Message.Error(ex);
            }
        }

        #endregion

        #region Mouse events

        private void DataGridView_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // A right click opens the context menu and a left click with Ctrl held toggles a
                // blocking mark; any other click does nothing.
                bool bControl = (Control.ModifierKeys & Keys.Control) != 0;
                if (e.Button == MouseButtons.Right) MenuMouseRight(sender, e);
                else if (e.Button == MouseButtons.Left && bControl) ChangeX(sender, e);
            }
            catch (Exception ex)
            {
                Ut.Message.Error(ex);
            }
        }

        private void ChangeX(object sender, MouseEventArgs e)
        {
            using (new FentaNex.Windows.Forms.CursorWait(this))
            {
                // GetRezDen also records the clicked room and date, which the else branch uses.
                HotelRezervaceDen hrd = GetRezDen(sender, e);
                if (hrd != null)
                {
                    DataEx.HotelRezervace hr = hrd.Rezervace;
                    // Only block-only reservations are removed here; a cell holding an ordinary
                    // reservation is left as it is.
                    if (!hr.PouzeBlokace) return;
                    // Each day of the block is blanked in the grid before the reservation is
                    // deleted, so the grid is updated without a reload.
                    foreach (HotelRezervaceDen d in hr.Kids_HotelRezervaceDen) SetText(d.Pokoj, d.Datum, null);
                    hr.DeleteSmart();
                }
                else
                {
                    // Relies on obsActual and dtActual set by GetRezDen just before; a click that
                    // is not on a room row and a day column marks nothing.
                    if (obsActual == null || dtActual == DateTime.MinValue) return;
                    // Creates and saves a one-night, block-only reservation for the clicked room
                    // starting on the clicked date, then marks the cell "X" in place.
                    HotelRezervaceShell rs = new HotelRezervaceShell(Master.DataManagerCached, 0);
                    rs.PouzeBlokace = true;
                    rs.AddPokoj(obsActual.HotelPokoj, 1);
                    rs.DatumNastupu = dtActual;
                    rs.PocetNoci = 1;
                    rs.ZpusobPlatbyTyp = HotelZpusobPlatby.ETyp.NN;
                    rs.UpdateSmart();
                    SetText(obsActual.HotelPokoj, dtActual, "X");
                }
            }
        }

        private void SetText(HotelPokoj pokoj, DateTime dtDatum, string strText)
        {
            // Rooms and dates not shown in the grid are skipped: with no matching row, or no
            // column named by that date's header, nothing is written.
            DataRow row = GetRowFor(pokoj);
            if (row == null) return;
            string strHeader = HotelPokojObsazeni.GetColumnHeader(dtDatum);

            try
            {
                DataColumn dc = this.dataGridView.GetColumn(strHeader);
                if (dc != null)
                {
                    // The column is read-only for display, so ReadOnly is lifted only for this
                    // single write.
                    dc.ReadOnly = false;
                    row[strHeader] = strText;
                    dc.ReadOnly = true;
                }
            }
            catch (System.Exception e)
            {
                Ut.Message.Error(e);
            }
        }

        private DataRow GetRowFor(HotelPokoj pokoj)
        {
            // Scans every row and matches rooms by ID rather than by reference.
            for (int a = 0; a < this.dataGridView.Rows.Count; a++)
            {
                HotelPokojObsazeni hpo = this.dataGridView[a] as HotelPokojObsazeni;
                if (hpo == null) continue;
                if (hpo.HotelPokoj.ID == pokoj.ID) return this.dataGridView.GetRow(a);
            }
            return null;
        }

        /// <summary>
        /// Side effect: stores the clicked room and date in obsActual and dtActual for the later
        /// menu handlers. obsActual is updated even when the method returns null; dtActual is
        /// DateTime.MinValue unless the click is on a day column of a room row.
        /// </summary>
        private HotelRezervaceDen GetRezDen(object sender, MouseEventArgs e)
        {
            dtActual = DateTime.MinValue;
            object obj = this.dataGridView.GetObject(e);
            obsActual = obj as ME.EShop.Data.HotelPokojObsazeni;
            if (obsActual == null) return null;

            DataGridColumnStyle cs = this.dataGridView.GetColumnStyle(e);
            if (cs == null) return null;

            // Uses the start picker as the base date, the same date the headers were generated
            // from.
            DateTime dtDatum = HotelPokojObsazeni.GetDatum(cs.MappingName, dateTimePicker_Od.Value);
            if (dtDatum == DateTime.MinValue) return null;

            dtActual = dtDatum;
            return obsActual.HotelPokoj.GetRezervaceDen(dtDatum);
        }

        private void MenuMouseRight(object sender, MouseEventArgs e)
        {
            // The mouse position is relative to the grid, and adding the grid's offset gives form
            // coordinates for contextMenu.Show(this, ...).
            Point pt = new Point(e.X + dataGridView.Bounds.X, e.Y + dataGridView.Bounds.Y);
            HotelRezervaceDen hrd = GetRezDen(sender, e);
            // The menu is rebuilt on each click so it shows exactly one item: open when the cell
            // has a reservation day, create otherwise.
            contextMenu.MenuItems.Clear();
            if (hrd != null) contextMenu.MenuItems.Add(menuItem_OtevritRezervaci);
            else contextMenu.MenuItems.Add(menuItem_NovaRezervace);
            contextMenu.Show(this, pt);
        }

        private void MenuItem_NovaRezervace_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (dtActual == DateTime.MinValue || obsActual == null) return;
                HotelPokoj[] pokoje = new HotelPokoj[] { obsActual.HotelPokoj };

                // Builds a reservation for the clicked room and date and hands it to the edit
                // dialog.
                HotelRezervaceShell rs = HotelRezervaceShell.CreateRezervace(pokoje, dtActual);

                using (Forms.HotelRezervace f = new Forms.HotelRezervace(Master))
                {
                    f.ShowEdit(rs, false);
                    // The grid is reloaded after the dialog closes, whatever the user did in it.
                    LoadDataGrid();
                }
            }
            catch (Exception ex)
            {
                Ut.Message.Error(ex);
            }
        }

        private void MenuItem_OtevritRezervaci_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (dtActual == DateTime.MinValue || obsActual == null) return;
                HotelPokoj pokoj = obsActual.HotelPokoj;
                // The reservation day is looked up again from the stored room and date rather than
                // reused from the right click.
                HotelRezervaceDen hrd = obsActual.HotelPokoj.GetRezervaceDen(dtActual);
                if (hrd == null) return;

                HotelRezervaceShell rs = new HotelRezervaceShell(Master.DataManagerCached, hrd.Rezervace);

                using (Forms.HotelRezervace f = new Forms.HotelRezervace(Master))
                {
                    f.ShowEdit(rs, false);
                    LoadDataGrid();
                }
            }
            catch (Exception ex)
            {
                Ut.Message.Error(ex);
            }
        }

        private void Button_Aktualizovat_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Unlike the dialog handlers, this refresh clears the caches before reloading the
                // grid.
                this.Master.DataManagerCached.Status.ClearAllCaches();
                LoadDataGrid();
            }
            catch (Exception ex)
            {
                Ut.Message.Error(ex);
            }
        }

        #endregion
    }
}
