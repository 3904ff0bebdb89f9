using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Linq.Expressions;

using FentaNex.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Windows.Forms;
using FentaNex.Windows.Forms.DataGrid;

using ME.Editor;

namespace ME.BaseForms
{
    /// <summary>
    ///     Umožňuje uživateli vybrat jeden nebo více objektů.
    /// </summary>
    public class VyberObjektu : Form
    {
        private readonly System.ComponentModel.Container components = null;

        /// <summary>Tlačítko OK</summary>
        private Button button_OK;

        /// <summary>Tlačítko Storno</summary>
        private Button button_Storno;

        /// <summary>Seznam objektů k výběru</summary>
        internal DataGridView dataGrid;

        /// <summary>
        ///     Aktuálně setkané procesory pozice editačních prvků při změně stavu okna.
        /// </summary>
        private List<FormProcesorPosition> ArrPos { get; } = new();

        /// <summary>
        /// Spustí vstupní formulář objektu obecného typu a vrátí vybrané objekty.
        /// </summary>
        /// <typeparam name="TObject">Specifický typ objektu.</typeparam>
        /// <param name="arrData">Pole objektů, ze kterých má uživatel vybírat.</param>
        /// <param name="exceptThis">Objekt, který si uživatel nesmí vybrat nebo null.</param>
        /// <param name="fceGetID">Funkce vracející ID vybíraného objektu.</param>
        /// <param name="fceGetName">Funkce vracející název vybíraného objektu.</param>
        /// <returns>Pole vybraných objektů nebo prázdné pole.</returns>
        public static TObject[] RunVyber<TObject>(TObject[] arrData, TObject exceptThis, Func<TObject, int> fceGetID, Func<TObject, string> fceGetName) where TObject : class, IHasID
        {
            TObject[] arrExceptThis;

            // A null exceptThis becomes an empty array, so the shared overload filters nothing
            // instead of receiving null.
            if (exceptThis == null)
                arrExceptThis = new TObject[] { }; // prázdné pole
            else
                arrExceptThis = new TObject[] { exceptThis }; // pole obsahující 1 prvek

            TObject[] arrOut = RunVyberExceptMany(arrData, arrExceptThis, fceGetID, fceGetName);

            return arrOut;
        }

        /// <summary>
        /// Spustí vstupní formulář objektu obecného typu a vrátí vybrané objekty.
        /// </summary>
        /// <typeparam name="TObject">Specifický typ objektu.</typeparam>
        /// <param name="arrData">Pole objektů, ze kterých má uživatel vybírat.</param>
        /// <param name="arrExceptThis">Pole objektů, které si uživatel nesmí vybrat.</param>
        /// <param name="fceGetID">Funkce vracející ID vybíraného objektu.</param>
        /// <param name="fceGetName">Funkce vracející název vybíraného objektu.</param>
        /// <returns>Pole vybraných objektů nebo prázdné pole.</returns>
        public static TObject[] RunVyberExceptMany<TObject>(TObject[] arrData, TObject[] arrExceptThis, Func<TObject, int> fceGetID, Func<TObject, string> fceGetName) where TObject : class, IHasID
        {
            // Exclusion compares items by fceGetID, so two different instances with the same ID
            // count as one record. A null arrExceptThis skips filtering. arrData itself must not
            // be null, because its Length is read below.
            if (arrExceptThis != null)
                arrData = CollectionExtensions.JustInTheFirst(arrData, arrExceptThis, x => fceGetID(x)).ToArray();

            TObject[] arrOut;

            // pokud není co vybírat
            if (arrData.Length == 0)
            {
                // When nothing is left to choose, the dialog is never shown. The caller gets the
                // same empty array as after Storno, so it cannot tell the two cases apart.
                Message.WarningOK("Nejsou k dispozici žádné další položky pro výběr");
                arrOut = new TObject[] { };
            }
            else
            {
                using (VyberObjektu formSelector = new VyberObjektu())
                {
                    Bridge<TObject> bridge = new Bridge<TObject>(formSelector.dataGrid, nameof(VyberObjektu));
                    bridge.SetLoad(() => arrData);
                    // The grid shows only the name column. IDs are used for exclusion alone.
                    bridge.AddStringColumn("Název", a => fceGetName(a));
                    bridge.LoadAll(); // nutné pro DataGridView

                    // SelectedItems is read inside the using block, before the form is disposed.
                    // Any result other than success yields an empty array.
                    if (formSelector.ShowDialog().Succeeded()) // pokud uživatel nic nevybral skončíme
                        arrOut = bridge.SelectedItems;
                    else
                        arrOut = new TObject[] { };
                }
            }

            return arrOut;
        }

        /// <summary>
        ///     Vytvoření nové instance formuláře <see cref="VyberObjektu"/>.
        /// </summary>
        public VyberObjektu()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     Procesory pozic měří až po base.OnLoad: tam se okno i prvky přeškálují podle písma
        ///     (AutoScaleBaseSize; pod Mono je písmo širší), a tak je změna velikosti při škálování
        ///     neposune ještě jednou (tlačítka by byla mimo okno).
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // create positional processors for component resizing
            FormProcesorPosition arrPos;

            // The grid takes the width and height joins and the buttons take the X and Y joins.
            // All three must be registered before UpdatePositions runs.
            arrPos = new FormProcesorPosition(this.dataGrid, this) { JoinWidth = true, JoinHeight = true };
            ArrPos.Add(arrPos);

            arrPos = new FormProcesorPosition(this.button_OK, this) { JoinX = true, JoinY = true };
            ArrPos.Add(arrPos);

            arrPos = new FormProcesorPosition(this.button_Storno, this) { JoinX = true, JoinY = true };
            ArrPos.Add(arrPos);

            // Applied once here so the starting layout matches the current size before any
            // SizeChanged arrives.
            this.UpdatePositions();

            // Subscribed only after the processors exist, so a resize never runs against a partly
            // filled list.
            this.SizeChanged += VyberObjektu_SizeChanged;
        }

        /// <summary>
        ///     Obslouží událost změny velikosti okna.
        /// </summary>
        /// <param name="sender">Objekt, ktery udalost vyvolal.</param>
        /// <param name="e">Data obsažená v události.</param>
        private void VyberObjektu_SizeChanged(object sender, EventArgs e)
        {
            this.UpdatePositions();
        }

        /// <summary>
        ///     Aktuálně platnou vlastností změní rozměry prvků okna.
        /// </summary>
        private void UpdatePositions()
        {
            foreach (FormProcesorPosition currPos in this.ArrPos)
                currPos.Update();
        }

        /// <summary>
        ///  Clean up any resources being used.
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

        /// <summary>
        ///  Obsahuje nastavení prvků okna pro uživatelské prostředí.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGrid = new DataGridView();
            this.button_OK = new Button();
            this.button_Storno = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGrid
            // 
            this.dataGrid.Location = new System.Drawing.Point(0, 0);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.ReadOnly = true;
            this.dataGrid.Size = new System.Drawing.Size(660, 337);
            this.dataGrid.TabIndex = 15;
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(461, 359);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 16;
            this.button_OK.Text = "OK";
            this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // button_Storno
            // 
            this.button_Storno.Location = new System.Drawing.Point(549, 359);
            this.button_Storno.Name = "button_Storno";
            this.button_Storno.Size = new System.Drawing.Size(75, 23);
            this.button_Storno.TabIndex = 16;
            this.button_Storno.Text = "Storno";
            this.button_Storno.Click += new System.EventHandler(this.Button_Storno_Click);
            // 
            // VyberObjektu
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(660, 398);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.dataGrid);
            this.Controls.Add(this.button_Storno);
            this.Name = "VyberObjektu";
            this.Text = "Výběr";
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        ///     Obslouží kliknutí na tlačítko OK.
        /// </summary>
        /// <param name="sender">Odesílatel události.</param>
        /// <param name="e">Data obsažená v události.</param>
        private void Button_OK_Click(object sender, EventArgs e)
        {
            // Close on a modal form does not dispose it, so RunVyberExceptMany can still read the
            // grid selection after ShowDialog returns.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        ///     Obslouží kliknutí na tlačítko Storno.
        /// </summary>
        /// <param name="sender">Odesílatel události.</param>
        /// <param name="e">Data obsažená v události.</param>
        private void Button_Storno_Click(object sender, EventArgs e)
        {
            // Cancel makes RunVyberExceptMany return an empty array, whatever rows are selected.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
