/*
 * Edits the grid formatting of the HTML tables in a selection through mshtml: border width, style
 * and colour on every cell, the border-collapse mode, and the tables' cellpadding and cellspacing.
 * LoadDataFrom reduces the selection to TABLE elements and their cells, stores both lists in
 * fields, and fills the controls from values the elements share. SaveData later writes the
 * controls back to those same stored lists, so it acts on whatever the last load found; before any
 * load the lists are empty. A numeric box drawn in silver marks a value that was not common or not
 * set, and SaveData skips it until the user edits the box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using mshtml;
using FentaNex.FileFormat.Html;
using ME.Editor.Struct;

namespace ME.Editor.UserControl
{
    internal class TableGrid : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Filled by LoadCells from the rows of the tables in arrTables; SaveData and
        /// SetCellPadding write border and padding CSS to these elements.
        /// </summary>
        private System.Collections.Generic.List<mshtml.IHTMLElement> arrCells; //TD, TH
        private System.Collections.Generic.List<mshtml.IHTMLElement> arrTables; //TABLE


        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDown_CellPadding;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDown_CellSpacing;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox2;

        private System.Windows.Forms.ComboBox comboBox_TypMrizky;

        /// <summary>
        /// Shows the common border width, style and colour of the cells; LoadDataFrom sets its
        /// values and SaveData reads its ...ToOutput properties back.
        /// </summary>
        private LineProps usrCtrlLineProps;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;

        internal TableGrid()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Both lists stay empty until LoadDataFrom replaces them through LoadCells.
            this.arrCells = new List<IHTMLElement>();
            this.arrTables = new List<IHTMLElement>();
        }


        /// <summary>
        /// Only forwards the engine to the line-properties control; this control keeps no reference
        /// to it.
        /// </summary>
        internal void SetBase(WebEngine engine)
        {
            usrCtrlLineProps.SetBase(engine);
        }


        #region LoadData & save data



        /// <summary>
        /// Cell borders are read from the cells of the filtered tables, while border-collapse,
        /// cellpadding and cellspacing are read from arrElems as passed.
        /// </summary>
        internal void LoadDataFrom(List<IHTMLElement> arrElems)
        {
            // Must run first, because every cell query below reads the arrCells it fills.
            LoadCells(arrElems);

            string strVal;

            //Border-style
            strVal = this.arrCells.GetCommonCurrentCssProperty(ECssPropertyType.BorderTopStyle);
            // Only the top style is read; SaveData writes the chosen style to all four sides.
            usrCtrlLineProps.Style = StyleBorder.LineStyleStrToEnum(strVal);

            //Width
            string strValGl = this.arrCells.GetCommonCurrentCssProperty(ECssPropertyType.BorderTopWidth);
            string strValVl = this.arrCells.GetCommonCurrentCssProperty(ECssPropertyType.BorderLeftWidth);
            string strValPr = this.arrCells.GetCommonCurrentCssProperty(ECssPropertyType.BorderRightWidth);
            string strValDl = this.arrCells.GetCommonCurrentCssProperty(ECssPropertyType.BorderBottomWidth);

            // The four side widths count as one value only when all match; e.g. "1px" on all four
            // sides gives 1, while "1px" on top and "2px" on the left gives -1, and SaveData
            // writes widths only when LineWidthToOutput is 0 or more.
            if (strValGl == strValVl && strValPr == strValDl && strValGl == strValPr)
                strVal = strValGl;
            else
                strVal = null;

            if (strVal != null)
                usrCtrlLineProps.LineWidth = ME.Ut.Units.GetNumberInUnits(strVal, "px");
            else
                usrCtrlLineProps.LineWidth = -1;

            //Colors
            strValGl = this.arrCells.GetCommonCurrentCssProperty(ECssPropertyType.BorderTopColor);
            strValVl = this.arrCells.GetCommonCurrentCssProperty(ECssPropertyType.BorderLeftColor);
            strValPr = this.arrCells.GetCommonCurrentCssProperty(ECssPropertyType.BorderRightColor);
            strValDl = this.arrCells.GetCommonCurrentCssProperty(ECssPropertyType.BorderBottomColor);

            // Same four-side check for colours; a mismatch passes null to the colour conversion.
            if (strValGl == strValVl && strValPr == strValDl && strValGl == strValPr)
                strVal = strValGl;
            else
                strVal = null;

            usrCtrlLineProps.LineColor = ME.Editor.Colors.ColorHTMLToNETX(strVal);

            //Border-links between cells - spacing between cells
            strVal = arrElems.GetCommonCurrentCssProperty(ECssPropertyType.BorderCollapse);
            string strVal2;
            bool bCellPaddingValuesAreNotSame;
            // Index 0 stands for collapse and 1 for separate, the same order SaveData uses; a null
            // value clears the selection, and any other value leaves the current selection
            // unchanged after the debug assert.
            switch (ME.Ut.Text.ToLower(strVal))
            {
                case "collapse":
                    comboBox_TypMrizky.SelectedIndex = 0;
                    break;
                case "separate":
                    comboBox_TypMrizky.SelectedIndex = 1;
                    break;
                case null:
                    comboBox_TypMrizky.SelectedIndex = -1;
                    break;
                default:
                    System.Diagnostics.Debug.Assert(false);
                    break;
            }

            // The out flag is set when the cells' CSS padding is not the same across cells; strVal
            // holds the shared value.
            strVal = arrCells.GetCommonCurrentCssProperty(ECssPropertyType.Padding, out bCellPaddingValuesAreNotSame);

            //Pokud se padding ruzni, pak je treba to u tabulky/td vynulovat a nastavit atribut cellpadding
            strVal2 = GetCellPadding(arrElems);
            // Silver is chosen when cell paddings differ, or when the shared CSS padding matches
            // neither the cellpadding attribute nor "0"; e.g. padding "5px" with cellpadding "2"
            // gives silver, while padding "0" with cellpadding "2" shows 2 in normal colour. Both
            // branches display the attribute value.
            if (bCellPaddingValuesAreNotSame || (strVal != strVal2 && strVal != "0"))
            {
                decimal decVal = ME.Ut.Units.GetNumberInUnits(strVal2, "px"); //real padding - get it from attribute
                ME.Ut.WinForm.SafeSetValue(this.numericUpDown_CellPadding, decVal);
                // ForeColor is set after the value, so a ValueChanged raised by setting the value
                // cannot undo the silver marking.
                numericUpDown_CellPadding.ForeColor = Color.Silver;  //Value is not real, It is real in every cell and direction, but the values are not the same. box must reset it.
            }
            else
            {
                decimal decVal = ME.Ut.Units.GetNumberInUnits(this.GetCellPadding(arrElems), "px"); //real padding
                ME.Ut.WinForm.SafeSetValue(this.numericUpDown_CellPadding, decVal);
                numericUpDown_CellPadding.ForeColor = System.Drawing.SystemColors.WindowText;
            }


            // No common cellspacing, whether differing or absent on the tables, shows 0 in silver,
            // so SaveData keeps the tables' own spacing unless the user edits the box.
            strVal = this.GetCellSpacing(arrElems);
            if (strVal == null)  //cellspacing into attribute ... is not set
            {
                ME.Ut.WinForm.SafeSetValue(this.numericUpDown_CellSpacing, 0L);
                numericUpDown_CellSpacing.ForeColor = Color.Silver;  //Value is not real, I don't know what is
            }
            else
            {
                decimal decVal = ME.Ut.Units.GetNumberInUnits(this.GetCellSpacing(arrElems), "px");
                ME.Ut.WinForm.SafeSetValue(this.numericUpDown_CellSpacing, decVal);
                numericUpDown_CellSpacing.ForeColor = System.Drawing.SystemColors.WindowText;
            }

            // Called only after style, width and colour have all been set.
            usrCtrlLineProps.NormalizeAfterLoad();

            // Enables the spacing box to match the collapse mode just loaded.
            this.UpdateControls();
        }

        /// <summary>
        /// Writes only the values the controls hold as known, to the elements stored by the last
        /// LoadDataFrom; e.g. a LineWidthToOutput of 2 becomes "2px" on all four sides of every
        /// cell.
        /// </summary>
        public void SaveData()
        {
            //Modify all selected TD and TH elements from selection.
            DumpCells("SaveData BEGIN");
            string strVal;

            if (usrCtrlLineProps.LineWidthToOutput >= 0)
            {
                //Set width
                strVal = ME.Ut.Units.SetNumberAndUnit(usrCtrlLineProps.LineWidthToOutput, "px");
                this.arrCells.SetCommonCssProperty(ECssPropertyType.BorderTopWidth, strVal);
                this.arrCells.SetCommonCssProperty(ECssPropertyType.BorderLeftWidth, strVal);
                this.arrCells.SetCommonCssProperty(ECssPropertyType.BorderRightWidth, strVal);
                this.arrCells.SetCommonCssProperty(ECssPropertyType.BorderBottomWidth, strVal);
            }

            // An Undefined style writes nothing, so the cells keep their own border styles.
            if (usrCtrlLineProps.StyleToOutput != StyleBorder.LineStyle.Undefined)
            {
                strVal = StyleBorder.LineStyleEnumToStr(usrCtrlLineProps.StyleToOutput);
                this.arrCells.SetCommonCssProperty(ECssPropertyType.BorderTopStyle, strVal);
                this.arrCells.SetCommonCssProperty(ECssPropertyType.BorderLeftStyle, strVal);
                this.arrCells.SetCommonCssProperty(ECssPropertyType.BorderRightStyle, strVal);
                this.arrCells.SetCommonCssProperty(ECssPropertyType.BorderBottomStyle, strVal);
            }

            // Colour is written through the border-color property rather than four per-side
            // writes.
            if (usrCtrlLineProps.LineColor.HasValue)
            {
                strVal = ME.Editor.Colors.ColorNETToHTML(usrCtrlLineProps.LineColor);
                this.arrCells.SetCommonCssProperty(ECssPropertyType.BorderColor, strVal);
            }



            //Border links between cells - cellspacing is the table (arrTables)
            switch (comboBox_TypMrizky.SelectedIndex)
            {
                // Collapse also sets cellspacing to "0px" on every table, whatever the spacing box
                // shows; with no selection (-1) neither the mode nor the spacing is written.
                case 0:
                    this.arrTables.SetCommonCssProperty(ECssPropertyType.BorderCollapse, "collapse");
                    this.SetCellSpacing("0px", this.arrTables); //zero the cellspacing attribute
                    break;
                case 1:
                    this.arrTables.SetCommonCssProperty(ECssPropertyType.BorderCollapse, "separate");
                    // Silver means the loaded spacing was not common or not set and the user has
                    // not changed it, so the tables keep their attributes; otherwise a value of 4
                    // is written as "4px".
                    if (numericUpDown_CellSpacing.ForeColor != Color.Silver)
                    {   //Value is real, save it
                        strVal = Convert.ToString(numericUpDown_CellSpacing.Value) + "px";
                        this.SetCellSpacing(strVal, this.arrTables);
                    }

                    break;
            }



            /* CELL PADDING */
            if (numericUpDown_CellPadding.ForeColor != Color.Silver)
            {
                //value is real, save
                strVal = Convert.ToString(numericUpDown_CellPadding.Value) + "px";
                // Padding goes to the tables' cellpadding attribute and, inside SetCellPadding, to
                // the CSS padding of every stored cell.
                SetCellPadding(strVal, this.arrTables);
            }

            DumpCells("SaveData END");
        }

        #endregion

        #region Support methods


        /// <summary>
        /// Writes the outer HTML of every stored cell to debug output between two marker lines;
        /// SaveData calls it before and after its writes.
        /// </summary>
        private void DumpCells(string strMark)
        {
            System.Diagnostics.Debug.WriteLine("*** DUMP cells BEGIN: " + strMark + " *** ");

            foreach (IHTMLElement item in arrCells)
                System.Diagnostics.Debug.WriteLine(item.outerHTML);

            System.Diagnostics.Debug.WriteLine("*** DUMP cells END: " + strMark + " *** ");
        }

        /// <summary>
        /// The parameter shadows the arrTables field, so this works on whatever list is passed;
        /// cells come out in table, then row, then cell order, and only cells that also expose
        /// IHTMLElement are kept.
        /// </summary>
        public System.Collections.Generic.List<IHTMLElement> GetTableCells(System.Collections.Generic.List<IHTMLElement> arrTables)
        {
            System.Collections.Generic.List<IHTMLElement> arrResult = new System.Collections.Generic.List<IHTMLElement>();


            mshtml.IHTMLTable objTable;

            foreach (mshtml.IHTMLElement objTagElem in arrTables)
            {
                objTable = (mshtml.IHTMLTable)objTagElem;

                if (objTable != null)
                {
                    foreach (mshtml.IHTMLTableRow objRow in objTable.rows)
                    {
                        foreach (mshtml.IHTMLTableCell objCell in objRow.cells)
                        {
                            if (objCell is mshtml.IHTMLElement)
                                arrResult.Add(objCell as mshtml.IHTMLElement);
                        }
                    }
                }
            }

            return arrResult;
        }




        #endregion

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
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDown_CellPadding = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDown_CellSpacing = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox_TypMrizky = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.usrCtrlLineProps = new LineProps();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CellPadding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CellSpacing)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 32);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label1.Size = new System.Drawing.Size(112, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "Volný prostor mezi textem a rámečkem:";
            // 
            // numericUpDown_CellPadding
            // 
            this.numericUpDown_CellPadding.Location = new System.Drawing.Point(136, 40);
            this.numericUpDown_CellPadding.Name = "numericUpDown_CellPadding";
            this.numericUpDown_CellPadding.Size = new System.Drawing.Size(48, 20);
            this.numericUpDown_CellPadding.TabIndex = 1;
            this.numericUpDown_CellPadding.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_CellPadding_KeyPress);
            this.numericUpDown_CellPadding.ValueChanged += new System.EventHandler(this.NumericUpDown_CellPadding_ValueChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(216, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 32);
            this.label2.TabIndex = 2;
            this.label2.Text = "Volný prostor mezi buňkami:";
            // 
            // numericUpDown_CellSpacing
            // 
            this.numericUpDown_CellSpacing.Location = new System.Drawing.Point(304, 96);
            this.numericUpDown_CellSpacing.Name = "numericUpDown_CellSpacing";
            this.numericUpDown_CellSpacing.Size = new System.Drawing.Size(48, 20);
            this.numericUpDown_CellSpacing.TabIndex = 3;
            this.numericUpDown_CellSpacing.ValueChanged += new System.EventHandler(this.NumericUpDown_CellSpacing_ValueChanged);
            this.numericUpDown_CellSpacing.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_CellSpacing_KeyPress);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(192, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "bodů";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(360, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 16);
            this.label4.TabIndex = 5;
            this.label4.Text = "bodů";
            // 
            // comboBox_TypMrizky
            // 
            this.comboBox_TypMrizky.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TypMrizky.Items.AddRange(new object[] {
            "Jednoduchá",
            "Dvojitá"});
            this.comboBox_TypMrizky.Location = new System.Drawing.Point(256, 32);
            this.comboBox_TypMrizky.Name = "comboBox_TypMrizky";
            this.comboBox_TypMrizky.Size = new System.Drawing.Size(121, 21);
            this.comboBox_TypMrizky.TabIndex = 9;
            this.comboBox_TypMrizky.SelectedIndexChanged += new System.EventHandler(this.ComboBox_TypMrizky_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.usrCtrlLineProps);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.numericUpDown_CellSpacing);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.comboBox_TypMrizky);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Location = new System.Drawing.Point(16, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(408, 136);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Mřížka tabulky";
            // 
            // usrCtrlLineProps
            // 
            this.usrCtrlLineProps.Location = new System.Drawing.Point(16, 32);
            this.usrCtrlLineProps.Name = "usrCtrlLineProps";
            this.usrCtrlLineProps.Size = new System.Drawing.Size(176, 88);
            this.usrCtrlLineProps.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(216, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 23);
            this.label6.TabIndex = 10;
            this.label6.Text = "Typ:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.numericUpDown_CellPadding);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(16, 168);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(240, 88);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Buňky";
            // 
            // TableGrid
            // 
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "TableGrid";
            this.Size = new System.Drawing.Size(440, 272);
            this.Load += new System.EventHandler(this.TableGrid_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CellPadding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CellSpacing)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Hodnoty atributu CELLPADDING a CELLSPACING 

        /// <returns>Řetězec atributu cellpadding pokud je shodný ve všech buňkách, jinak null</returns>
        private string GetCellPadding(List<mshtml.IHTMLElement> arrElems)
        {
            // Each element is read through IHTMLTable; an empty list gives null and so does the
            // first mismatch, e.g. "4","4" gives "4" but "4","2" gives null. An attribute that is
            // not a string also reads as null through the as cast.
            System.Collections.IEnumerator enumerator = arrElems.GetEnumerator();

            if (enumerator.MoveNext() == false)
                return null;

            string strRetVal = (enumerator.Current as mshtml.IHTMLTable).cellPadding as string;

            while (enumerator.MoveNext())
            {
                if (strRetVal != (enumerator.Current as mshtml.IHTMLTable).cellPadding as string)
                    return null;
            }

            return strRetVal;
        }

        /// <returns>Řetězec atributu cellspacing pokud je shodný ve všech buňkách, jinak null</returns>
        private string GetCellSpacing(List<mshtml.IHTMLElement> arrElems)
        {
            // Same comparison as GetCellPadding, for cellspacing; LoadDataFrom treats a null
            // result as unknown spacing and shows it in silver.
            System.Collections.IEnumerator enumerator = arrElems.GetEnumerator();

            if (enumerator.MoveNext() == false)
                return null;

            string strRetVal = (enumerator.Current as mshtml.IHTMLTable).cellSpacing as string;

            while (enumerator.MoveNext())
            {
                if (strRetVal != (enumerator.Current as mshtml.IHTMLTable).cellSpacing as string)
                    return null;
            }

            return strRetVal;
        }

        /// <summary>
        /// Sets the attribute on each passed table, then the CSS padding on the cells in arrCells
        /// rather than on cells taken from arrElems, so both lists should come from the same load.
        /// </summary>
        private void SetCellPadding(string strValue, List<mshtml.IHTMLElement> arrElems)
        {
            /* Set attribute */
            foreach (mshtml.IHTMLElement objTagElem in arrElems)
            {
                mshtml.IHTMLTable objTable = (mshtml.IHTMLTable)objTagElem;
                objTable.cellPadding = strValue;
            }

            /* Adjust all styles */
            this.arrCells.SetCommonCssProperty(ECssPropertyType.Padding, strValue);
        }

        /// <summary>
        /// Sets only the cellspacing attribute on each table; unlike padding, no CSS is written to
        /// the cells.
        /// </summary>
        private void SetCellSpacing(string strValue, List<mshtml.IHTMLElement> arrElems)
        {
            foreach (mshtml.IHTMLElement objTagElem in arrElems)
            {
                mshtml.IHTMLTable objTable = (mshtml.IHTMLTable)objTagElem;
                objTable.cellSpacing = strValue;
            }
        }


        #endregion

        /// <summary>
        /// Replaces both fields, so elements from an earlier load are no longer touched by
        /// SaveData.
        /// </summary>
        private void LoadCells(System.Collections.Generic.List<mshtml.IHTMLElement> arrTableElems)
        {
            // Tables are filtered by tag, and the cells come from the filtered list.
            this.arrTables = arrTableElems.FilterByTagName("TABLE").ToList();
            this.arrCells = GetTableCells(this.arrTables);
        }


        /// <summary>
        /// Spacing is editable only in separate mode (index 1); collapse or no selection disables
        /// it.
        /// </summary>
        private void UpdateControls()
        {

            /* Cell spacing */
            numericUpDown_CellSpacing.Enabled = comboBox_TypMrizky.SelectedIndex == 1;
        }


        #region Events
        private void CheckBox_EmptyCells_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Any change turns the text back to the normal colour, which is the signal SaveData uses
        /// to write padding.
        /// </summary>
        private void NumericUpDown_CellPadding_ValueChanged(object sender, EventArgs e)
        {
            numericUpDown_CellPadding.ForeColor = System.Drawing.SystemColors.WindowText;
        }

        private void NumericUpDown_CellPadding_KeyPress(object sender, KeyPressEventArgs e)
        {
            numericUpDown_CellPadding.ForeColor = System.Drawing.SystemColors.WindowText;
        }


        /// <summary>
        /// Re-evaluates whether the spacing box is enabled for the new mode.
        /// </summary>
        private void ComboBox_TypMrizky_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            UpdateControls();
        }

        /// <summary>
        /// Same clearing of the silver marker as for padding, here allowing the cellspacing write
        /// in separate mode.
        /// </summary>
        private void NumericUpDown_CellSpacing_ValueChanged(object sender, EventArgs e)
        {
            numericUpDown_CellSpacing.ForeColor = System.Drawing.SystemColors.WindowText;
        }

        private void NumericUpDown_CellSpacing_KeyPress(object sender, KeyPressEventArgs e)
        {
            numericUpDown_CellSpacing.ForeColor = System.Drawing.SystemColors.WindowText;
        }

        private void TableGrid_Load(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
