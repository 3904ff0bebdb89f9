/*
 * Edits and paints one column of a Windows Forms DataGrid through hidden editor controls (combo
 * box, text box, check box, numeric box, bitmap box) that are placed over the active cell. Without
 * a feedback object the column has one fixed editor type chosen at construction; with one, all
 * editors are created and each row's type and combo options are asked for when that row is edited.
 * The grid drives the cycle: Edit positions, fills and shows an editor and sets the in-edit flag,
 * Commit reads it back, writes a changed value and hides it, and Abort restores the editor text
 * instead. Editors are parented to the grid only in SetDataGridInColumn. Painting fills the cell,
 * takes colours and font from a row object implementing IDataGridColors when there is one, and
 * either draws unwrapped text or lets an IBitmapHolder value draw itself.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace ME.DataGridEx
{
    //++
    //  Jméno modulu (souboru)  :   DataGridUniversalColumn.cs
    //  Popis                   :   Sloupec DataGridu, umožňující:
    //                              1) editaci pomocí TextBoxu
    //                              2) editaci pomocí comboboxu
    // 
    //  Vnoøené datové typy     :   EditType        - enumerace typù editaèních prvkù
    //
    //  Vnoøené funkce          :   Abort           - pøerušení editace
    //                              Commit          - potvrzení vstupu
    //                              ConcedeFocus    - skrytí editaèních prvkù
    //                              Edit            - Editace buòky
    //                              GetMinimumHeight    - minimální velikost buòky
    //                              GetPreferredHeight  - Preferovaná velikost buòky
    //                              GetPreferredSize    - maximální velikost buòky
    //                              HideEditBox     - skrytí editaèního prvku
    //                              Paint           - zobrazení obsahu sloupce
    //                              RollBack        - Návrat do pùvodní podoby (pøi stornu)
    //                              SetDataGridInColumn - tady se do sebe vkládají DataGrid a Column
    //                              
    //
    //  Vazby na jiné moduly    :   nejsou
    //
    //  Kompilátor              :   .NET C#
    //  Nároky                  :   nejsou
    //--

    public class DataGridUniversalColumn : DataGridColumnStyle
    {
        /// <summary>
        /// Format string that GetText applies to decimal and int values; null means plain ToString.
        /// For example "0.00" turns 3.5m into 3.50, with the current culture's decimal separator.
        /// </summary>
        private String strFormat = null;
        public String Format
        {
            get { return strFormat; }
            set { strFormat = value; }
        }
        

        /// <summary>
        /// Type of the row now being edited; in feedback mode Edit overwrites it for each row, and
        /// GetSelectedItem relies on it at Commit, so it must still describe the editor that is
        /// shown.
        /// </summary>
        private EditType typCurrent = EditType.eComboBox;
        private DataGridComboBox comboBox = null;
        private DataGridTextBox textBox = null;
        private DataGridCheckBox checkBox = null;
        private DataGridNumeric numericBox = null;
        private DataGridBitmap bitmapBox = null;
        /// <summary>
        /// Taken from the editor's text before Edit loads the cell value, so it holds what that
        /// editor showed before, not the cell value; RollBack puts it back on Abort.
        /// </summary>
        private String strOldVal = new String("".ToCharArray());                // aktuální zobrazovaná hodnota

        private DataGridView DataGridView
        {
            get;
        }

        /// <summary>
        /// Fixed-type column without feedback; arrOptions is only read for eComboBox and must then
        /// be non-null, because the constructor iterates it.
        /// </summary>
        public DataGridUniversalColumn(DataGridView dataGridView, EditType typDefault, String[] arrOptions, int nPreferredHeight, HorizontalAlignment horizAlignment)
            : this(dataGridView, null, typDefault, arrOptions, nPreferredHeight, horizAlignment)
        {
        }

		/// <summary>
		/// Feedback column: it starts as a text box column and the feedback object decides the real
		/// type and combo options per row.
		/// </summary>
		public DataGridUniversalColumn(DataGridView dataGridView, IGridUniversalFeedback feedback, int nPreferredHeight, HorizontalAlignment horizAlignment)
			: this(dataGridView, feedback, EditType.eTextBox, null, nPreferredHeight, horizAlignment)
		{
		}

		private IGridUniversalFeedback Feedback
		{
			get;
		}

		private int PreferredHeight
		{
			get;
		}

		//--
		private bool bInEdit = false;                                           // Opravdu je v režimu editace
		/// <summary>
		/// Stays -1 until the first Edit; CommitMe hands it to Commit as the row number.
		/// </summary>
		private int nRowEdited = -1;                                            // Èíslo editovaného øádku

		private DataGridUniversalColumn(DataGridView dataGridView, IGridUniversalFeedback feedback, EditType typDefault, String[] arrOptions, int nPreferredHeight, HorizontalAlignment horizAlignment)
		{
			DataGridView = dataGridView;
			Feedback = feedback;
			
			typCurrent = typDefault;
			PreferredHeight = nPreferredHeight;
			Alignment = horizAlignment;

			// Only the fixed-type branch assigns CtrlCurrent, so in feedback mode it stays null
			// and UpdateUI leaves the editors alone.
			if (feedback == null)
			{
				switch (typDefault)
					{
					case EditType.eComboBox:
						EnsureComboBox();

						String[] arrItems = arrOptions;
						comboBox.Items.Clear();
						                                       
						foreach (String strItem in arrItems)
							comboBox.Items.Add(strItem);
						                            
						comboBox.Text = null;            
						CtrlCurrent = comboBox;
						break;

					case EditType.eTextBox:
						EnsureTextBox();
						textBox.Text = null;
						CtrlCurrent = textBox;
						break;

					case EditType.eCheckBox:
						EnsureCheckBox();
						
						CtrlCurrent = checkBox;
						break;

					// Numeric cells are typed into the text box and parsed by GetSelectedItem; the
					// numeric control is created only in feedback mode.
					case EditType.eNumeric:
						EnsureTextBox();

						CtrlCurrent = textBox;
						break;

					case EditType.eBitmap:
						EnsureBitmap();

						CtrlCurrent = bitmapBox;
						break;

					// Reached only by enum values outside the declared members, for example an
					// integer cast to EditType.
					default:
						throw new Exception("Neznámý typ: " + typDefault.ToString());
				}
			}
			else
			{
				EnsureBitmap();
				EnsureCheckBox();
				EnsureComboBox();
				EnsureNumericBox();
				EnsureTextBox();
			}
		}

		//--
		private void EnsureTextBox()
		{
			// Each Ensure method creates its editor once, hidden, and reuses it afterwards; an
			// editor created after the column is attached to a grid is not added to that grid's
			// controls by this class.
			if (textBox == null)
			{                                        
				textBox = new DataGridTextBox();
				textBox.Visible = false;
				textBox.BorderStyle = BorderStyle.FixedSingle;
			}
		}

		//--
		private void EnsureComboBox()
		{
			if (comboBox == null)
			{
				comboBox = new DataGridComboBox();
				comboBox.Visible = false;
				// DropDownList lets the user pick only listed items, so the committed combo text
				// is one of the items or empty; up to 40 items are shown without scrolling.
				comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
				comboBox.MaxDropDownItems = 40;
			}
		}

		//--
		private void EnsureCheckBox()
		{
			if (checkBox == null)
			{
				checkBox = new DataGridCheckBox();
				checkBox.Visible = false;				
			}
		}

		//--
		private void EnsureNumericBox()
		{
			if (numericBox == null)
			{
				numericBox = new DataGridNumeric();
				numericBox.Visible = false;
			}
		}

		private void EnsureBitmap()
		{
			if (bitmapBox == null)
			{
				bitmapBox = new DataGridBitmap();
				bitmapBox.Visible = false;
			}
		}

		//--
		#region Overridden CDataGridColumnStyle functions

		//--
		protected override void Abort(int nRowNum)
		{
			// Restores the saved editor text, hands focus back to the grid, then clears the edit
			// flag and repaints; nothing is written to the data source.
			Debug.WriteLine("Abort()");

			RollBack();

			HideEditBox();
			EndEdit();
		}

		//--
		public Boolean CommitMe()
		{
			// With a null currency manager Commit skips the write entirely, so this call only
			// hides the editor and ends the edit.
			return Commit(null, nRowEdited);
		}

		//--
		protected override bool Commit(CurrencyManager currencyManager, int nRowNum)
		{
			// Any failure below ends the edit and still returns true, so the grid moves on without
			// writing the value. A numeric parse error from GetSelectedItem lands here after its
			// message is shown.
			// The editor is hidden after its value is written: Mono commits on the grid's Leave
			// (a click on OK) while the editor still has focus, and the grid focused by HideEditBox
			// is entered again, whose Edit reloads the editor with the stored value.
			if (!bInEdit)
				{
				// Not in edit (bitmap or read-only cell, or an edit already ended): just hide any
				// editor and accept.
				HideEditBox();
				return true;
				}

			// Checked only in debug builds; release builds trust the row passed in.
			Debug.Assert(nRowEdited == nRowNum);

			try
				{
				if (currencyManager != null)
					{
					object objNewVal = GetSelectedItem();

					// Empty input becomes DBNull, for example a blank numeric field, whose
					// GetSelectedItem result is null, and the column's NullText.
					if (NullText.Equals(objNewVal) || objNewVal == null)
						objNewVal = System.Convert.DBNull;

					object objOldVal = GetColumnValueAtRow(currencyManager, nRowNum);

					// Values are compared with object.Equals on the boxed objects, so an unchanged
					// value is neither written nor reported to the view.
					if (!object.Equals(objOldVal, objNewVal))
						{
						SetColumnValueAtRow(currencyManager, nRowNum, objNewVal);

						DataGridView.NotifyRowChanged(nRowNum);
						}
					}
				}
			catch (System.Exception)
				{
				HideEditBox();
				EndEdit();
				return true;
				}
			//--

			HideEditBox();
			EndEdit();
			return true;
		}

		//--
		public void LooseFocus()
		{
			// Ends editing and hides the editors without writing the value and without restoring
			// the old text.
			EndEdit();
			ConcedeFocus();
		}

		//--
		//                                              Kontroly, které by nemìly dostat Focus, pokud uživatel
		// nepodá explicitní instrukci (po èem toužíme v MDI èásti). Volá se po opuštìní této buòky.
		//                                              Smysl této funkce je, aby pøi pøechodu na jinou buòku
		// skonèila editace starého editaèního prvku = jeho pøíslušný citbox pùjde pryè atd.
		// Vyvolává jí System.Windows.Forms.DataGrid.OnCurrentCellChanged
		protected override void ConcedeFocus()
		{
			//							Co to editujeme
			if (comboBox != null) comboBox.Visible = false;
			// Unlike HideEditBox, focus is not moved here; the grid is already changing cell.
			if (textBox != null) textBox.Visible = false;
			if (checkBox != null) checkBox.Visible = false;
			if (numericBox != null) numericBox.Visible = false;
			if (bitmapBox != null) bitmapBox.Visible = false;

		}

		//--
		//                                              Zaèátek editace buòky - vykreslení editaèního prvku a
		// do nìj pøípadné inicializae
		protected override void Edit(CurrencyManager source, int nRowNum,
			Rectangle rectBounds, bool bReadOnly,
			String strInstantText, bool bCellIsVisible)
		{
			// Recorded before the early return, so read-only and bitmap cells also update it while
			// the edit flag keeps its earlier value.
			nRowEdited = nRowNum;

			if (Feedback != null)
				typCurrent = Feedback.GetColumnType(nRowNum);

			// Bitmap cells and read-only cells never show an editor and do not set the edit flag,
			// so a later Commit only hides editors.
			if (typCurrent == EditType.eBitmap | bReadOnly || ReadOnly)
				return;

			Rectangle rectSave = rectBounds;

			Control ctrl;
			if (Feedback != null)
				ctrl = GetControl(nRowNum, out typCurrent);
			else
				ctrl = CtrlCurrent;

			//
			//						Pøipravit kontroly k editaci
			//
			strOldVal = ctrl.Text;

			// The editor follows the grid's right-to-left setting.
			ctrl.RightToLeft = DataGridTableStyle.DataGrid.RightToLeft;

			// With both margins at zero the editor covers the cell exactly; with an XMargin of 2 a
			// cell at x=50, 100 wide, would get an editor at x=52, 96 wide.
			if (bCellIsVisible)
				{
				rectBounds.Offset(XMargin, YMargin);
				rectBounds.Width -= XMargin * 2;
				rectBounds.Height -= YMargin;

				ctrl.Bounds = rectBounds;
				ctrl.Visible = true;
				ctrl.Focus();
				}
			else
				{
				// For a cell out of view the editor is placed but stays hidden; the edit flag is
				// still set, so a later Commit writes its content.
				ctrl.Bounds = rectSave;
				ctrl.Visible = false;
				}
			//
			//							Pøipravit obsah do kontrol, co budeme editovat
			//
			String strText = (strInstantText != null) ? strInstantText : (GetText(GetColumnValueAtRow(source, nRowNum)));

			//												Který druh editace?
			switch (typCurrent)

			{
				// strText is the text typed to start the edit when there is one, otherwise the
				// stored value formatted by GetText.
				case EditType.eTextBox:
				case EditType.eNumeric:
					EnsureTextBox();
					textBox.Text = strText;
					textBox.ReadOnly = bReadOnly;
					break;

				case EditType.eCheckBox:
					EnsureCheckBox();
					checkBox.Text = strText;
					checkBox.Enabled = !bReadOnly;
					break;

				case EditType.eComboBox:
					EnsureComboBox();
					SetTextToCombo(comboBox, strText);

					comboBox.Enabled = !bReadOnly;
									
					// Starting from the stored value selects the whole text; starting from typed
					// text puts the caret after it so typing continues.
					if (strInstantText == null)
					{
						comboBox.SelectAll();
					}
					else
					{
						int comboTextLen = comboBox.Text.Length;
						comboBox.Select(comboTextLen, 0);
					}
					break;

				case EditType.eBitmap:
					break;
			}

			//
			//							Zobrazit editaèní kontrolu
			//
			if (ctrl.Visible)
				DataGridTableStyle.DataGrid.Invalidate(rectSave);
			//
			bInEdit = true;
		}

		/// <summary>
		/// Selects the first item whose ToString equals strText exactly; when none matches,
		/// including a null strText, no item is left selected.
		/// </summary>
		private void SetTextToCombo(ComboBox comboBox, string strText)
		{
			int count = comboBox.Items.Count;
			for (int i = 0; i < count; i++)
			{
				if (comboBox.Items[i].ToString() == strText)
				{
					comboBox.SelectedIndex = i;
					return;
				}
			}

			comboBox.SelectedIndex = -1;
		}

		//--
		protected override int GetMinimumHeight()
		{
			// A fixed height wins; otherwise the combo box's preferred height is used if that
			// editor exists, and 8 pixels as a last resort.
			if (PreferredHeight > 0)
				return PreferredHeight + YMargin;
			//
			else if (comboBox != null)
				return comboBox.PreferredHeight + YMargin;
			//
			else
				return 8;
		}

		//--
		protected override int GetPreferredHeight(Graphics graphics, Object objValue)
		{
			// Without a fixed height, counts lines split by CR LF and gives one font height per
			// line, for example "a\r\nb\r\nc" finds two breaks and returns 3 * FontHeight; empty
			// text counts as one line.
			if (PreferredHeight > 0)
				return PreferredHeight;
			else
			{
				// Budu se klepat s textem po Entrech.
				int i_iNewLine     = 0;
				int i_iNumNewLines = 0;
				// GetText returns null for DateTime.MinValue, so that case is measured as empty
				// text.
				String i_strText   = GetText(objValue) ?? String.Empty;
				do
				{
					i_iNewLine = i_strText.IndexOf("\r\n", Math.Min(i_iNewLine + 1, i_strText.Length));
					i_iNumNewLines++;
				}
				while (i_iNewLine != -1);

				return this.FontHeight * i_iNumNewLines + YMargin;
			}
		}

		//--
		protected override Size GetPreferredSize(Graphics graphics, Object objValue)
		{
			// Measures with the grid font, rounds up and adds margins plus 1 pixel for solid grid
			// lines; a 37.2 by 15.6 measurement becomes 38 by 16, then 39 wide with solid lines.
			String strText = GetText(objValue);
			Size size = System.Drawing.Size.Ceiling(graphics.MeasureString(strText, DataGridTableStyle.DataGrid.Font));
			size.Width += XMargin * 2 + DataGridTableGridLineWidth;
			size.Height += YMargin;
			return size;
		}

		//--
		protected override void Paint(Graphics graphics, Rectangle rectBounds, CurrencyManager source, int nRowNum)
		{
			Paint(graphics, rectBounds, source, nRowNum, false);
		}

		//--
		protected override void Paint(Graphics graphics, Rectangle rectBounds, CurrencyManager source, int nRowNum, Boolean bAlignToRight)
		{
			// This overload takes the row object from the __Object__ column and builds its brushes
			// from table style colours.
			object objValue = GetColumnValueAtRow(source, nRowNum);
			String strText = GetText(objValue);
			object objMain = GetMainObject(source);

			PaintText(graphics, rectBounds, strText, bAlignToRight, objMain, nRowNum);
		}

		//--
		protected override void Paint(Graphics graphics, Rectangle rectBounds, CurrencyManager source, int nRowNum, Brush BackBrush, Brush ForeBrush, Boolean bAlignToRight)
		{
			// The full overload reads the row object from the view's indexer and gets brushes from
			// the grid.
			this.DataGridView.PaintsRaw(nRowNum, rectBounds);

			object objValue = GetColumnValueAtRow(source, nRowNum);
			object objMain = DataGridView[nRowNum];

			// These flags mark brushes created here, so the finally block disposes only those and
			// never the caller's brushes.
			bool bDestroyFore = false;
			bool bDestroyBack = false;

			try
			{
				Font _Font = DataGridTableStyle.DataGrid.Font;

				IDataGridColors dataGridColors = objMain as IDataGridColors;
				if (dataGridColors != null)
				{
					Color clrBack = Color.White, clrFore = Color.Black;


					// A true result means a new brush in the returned colour replaces the grid's;
					// white and black are what it gets if the call returns true without changing
					// the colour.
					bDestroyBack = dataGridColors.GetBackColor(this, ref clrBack, nRowNum);
					bDestroyFore = dataGridColors.GetForeColor(this, ref clrFore, nRowNum);
					dataGridColors.GetFont(this, ref _Font);

					if (bDestroyBack)
						BackBrush = new SolidBrush(clrBack);

					if (bDestroyFore)
						ForeBrush = new SolidBrush(clrFore);
				}

			    // Values implementing IBitmapHolder draw themselves; the font override is not
			    // passed to them.
			    if (objValue is IBitmapHolder)
                {
                    PaintBitmap(objValue as IBitmapHolder, graphics, rectBounds, BackBrush, ForeBrush);
                }
			    else
			    {
			        String strText = GetText(objValue);
			        PaintText(graphics, rectBounds, strText, BackBrush, ForeBrush, _Font, bAlignToRight);
			    }
			}
			finally
			{
				if (bDestroyBack) BackBrush.Dispose();
				if (bDestroyFore) ForeBrush.Dispose();
			}
		}

		//--
		private object GetMainObject(CurrencyManager source)
		{
			// Only a DataRowView with an __Object__ column yields a row object; any other current
			// item gives null, so default colours are used.
			System.Data.DataRowView _DRV = source.Current as System.Data.DataRowView;
			if (_DRV != null)
				return _DRV.Row["__Object__"];
			else
				return null;
		}

        protected void PaintBitmap(IBitmapHolder holder, Graphics graphics, Rectangle rectBounds, Brush backBrush, Brush foreBrush)
        {
            holder.PaintBitmap(graphics, rectBounds, backBrush, foreBrush);
        }

		//--
		protected override void SetDataGridInColumn(DataGrid dataGrid)
		{
			// The base call comes first; then every created editor is detached from any other
			// parent and added to the new grid, while a null grid only detaches them.
			base.SetDataGridInColumn(dataGrid);

			// realize belongs to target
			if (comboBox != null && comboBox.Parent != dataGrid && comboBox.Parent != null)
				comboBox.Parent.Controls.Remove(comboBox);

			if (textBox != null && textBox.Parent != dataGrid && textBox.Parent != null)
				textBox.Parent.Controls.Remove(textBox);

			if (checkBox != null && checkBox.Parent != dataGrid && checkBox.Parent != null)
				checkBox.Parent.Controls.Remove(checkBox);

			if (numericBox != null && numericBox.Parent != dataGrid && numericBox.Parent != null)
				numericBox.Parent.Controls.Remove(numericBox);

			if (bitmapBox != null && bitmapBox.Parent != dataGrid && bitmapBox.Parent != null)
				bitmapBox.Parent.Controls.Remove(bitmapBox);


			// att to target
			if (dataGrid != null)
				{
				//                                          Pripoj  DataGrid do controly
				//
				if (comboBox != null) dataGrid.Controls.Add(comboBox);
				if (textBox != null) dataGrid.Controls.Add(textBox);
				// Ties the text box to the grid so the grid can handle its keystrokes.
				if (textBox != null) textBox.SetDataGrid(dataGrid);
				if (checkBox != null) dataGrid.Controls.Add(checkBox);
				if (numericBox != null) dataGrid.Controls.Add(numericBox);
				if (bitmapBox != null) dataGrid.Controls.Add(bitmapBox);
				}
		}

		//--		
		//                                              Qick nalezení soupøedí. Nìkdy tato funkce chybí.
		// Nefungovala by bez ní editace
		protected override void UpdateUI(CurrencyManager source, int nRowNum, String strInstantText)
		{
			// Copies the formatted value into the fixed editor, with typed text taking precedence;
			// feedback columns have no CtrlCurrent, so nothing happens for them.
			object objValue = GetColumnValueAtRow(source, nRowNum);

			if (CtrlCurrent != null)
			{
				CtrlCurrent.Text = GetText(objValue);
				if (strInstantText != null) CtrlCurrent.Text = strInstantText;
			}
		}

		#endregion

		//--
		private Control CtrlCurrent
		{
			// Assigned only by the constructor, for fixed-type columns.
			get;
		}

		//--
		private object GetSelectedItem()
		{
			// Text box input is trimmed, the combo and check box text are taken as is, and bitmap
			// cells give an empty string; the result goes back to Commit.
			switch (typCurrent)
			{
				case EditType.eTextBox:
					return textBox.Text.Trim();

				case EditType.eComboBox:
					return comboBox.Text;

				case EditType.eCheckBox:
					return checkBox.Text;

				// Numeric input is parsed as decimal with the csCZ culture; blank input yields
				// null, and a parse failure is rethrown so that Commit ends the edit without
				// writing.
				case EditType.eNumeric:
					try
					{
						String strText = textBox.Text.Trim();
						if (Ut.Text.IsEmpty(strText))
							return null;

						return System.Convert.ToDecimal(strText, FentaNex.Sys.Globalization.Culture.csCZ);
					}
					catch (System.Exception)
					{
						Ut.Message.Error("Hodnota nemá formát celého čísla: " + textBox.Text.Trim());
						throw;
					}                
				
				case EditType.eBitmap:
					return "";				
				
				default:
					throw new Exception("Neznámý typ: " + typCurrent.ToString());
			}
		}

		//-----
		private int XMargin
		{
			// Both margins are zero, so all margin arithmetic in Edit, GetMinimumHeight,
			// GetPreferredHeight and GetPreferredSize adds nothing.
			get
			{
				return 0;
			}
		}

		//--
		private int YMargin
		{
			get
			{
				return 0;
			}
		}

		//--
		private Control GetControl(int nRowNum, out EditType typ)
		{
			// Refills the combo items from the feedback on every edit and clears the combo and
			// text editors, so the feedback must return a non-null options array for combo rows.
			typ = Feedback.GetColumnType(nRowNum);
			
			switch (typ)
			{
				case EditType.eComboBox:
					String[] arrItems = Feedback.GetColumnOptions(nRowNum);
					comboBox.Items.Clear();

					foreach (String strItem in arrItems)
						comboBox.Items.Add(strItem);

					comboBox.Text = null;
					return comboBox;
				
				case EditType.eTextBox:
				case EditType.eNumeric:
					textBox.Text = null;
					return textBox;

				case EditType.eBitmap:
					return bitmapBox;

				case EditType.eCheckBox:
					return checkBox;

				default:
					throw new Exception("Neznámý typ: " + typ.ToString());
			}
		}

		//--
		private int DataGridTableGridLineWidth
		{
			get
			{
				// One pixel is reserved only for solid grid lines; GetPreferredSize adds it to the
				// width.
				if (DataGridTableStyle.GridLineStyle == DataGridLineStyle.Solid)
					return 1;
				else
					return 0;
			}
		}

		//----------
		public void EndEdit()
		{
			//                                              Vypni príznak "jsi v editacním rezimu"
			bInEdit = false;

			// Repaints the column so the painted text replaces the now hidden editor.
			Invalidate();
		}

		//--
		private string GetText(Object objValue)
		{
			// DBNull shows NullText, DateTime.MinValue gives null, a date at midnight shows only
			// the short date, any other time the full date and time, decimals and ints honour
			// Format, and anything else uses ToString, with null as an empty string.
			if (objValue == System.DBNull.Value)
				return NullText;

			if (objValue is DateTime)
			{
				DateTime dt = (DateTime)objValue;
				if (dt == DateTime.MinValue)
					return null;
				else if (dt == dt.Date)
					return dt.ToShortDateString();
				else
					return dt.ToString();
			}

			if (objValue is Decimal)
			{
				decimal DecVal = (decimal) objValue;
        
				if (this.strFormat != null)
					return DecVal.ToString(strFormat);
				else
					return DecVal.ToString();
			}

			if (objValue is int)
			{
				int IntVal = (int) objValue;
        
				if (strFormat != null)
					return IntVal.ToString(strFormat);
				else
					return IntVal.ToString();
			}
			return (objValue == null) ? String.Empty : objValue.ToString();
		}

		//--		
		//                                              Skrytí editaèního prvku na konci editace.
		private void HideEditBox()
		{
			// If any editor holds focus, focus goes back to the grid first, so hiding the editor
			// does not leave focus on an invisible control.
			if (
				(comboBox != null && comboBox.Focused) ||
				(textBox != null && textBox.Focused) ||
				(checkBox != null && checkBox.Focused) ||
				(numericBox != null && numericBox.Focused) ||
				(bitmapBox != null && bitmapBox.Focused) ||
				(textBox != null && textBox.Focused)
			   )
				DataGridTableStyle.DataGrid.Focus();

			//										Co to editujeme
			if (comboBox != null) comboBox.Visible = false;
			if (textBox != null) textBox.Visible = false;
			if (checkBox != null) checkBox.Visible = false;
			if (numericBox != null) numericBox.Visible = false;
			if (bitmapBox != null) bitmapBox.Visible = false;
		}

		//--
		private void RollBack()
		{
			// The same saved text is written into each created editor, not only the one that was
			// shown.
			if (comboBox != null) comboBox.Text = strOldVal;
			if (textBox != null) textBox.Text = strOldVal;
			if (checkBox != null) checkBox.Text = strOldVal;
			if (numericBox != null) numericBox.Value = Ut.Obj.GetDecimal(strOldVal, numericBox.Minimum);
		}

		//--
		private void PaintText(Graphics graphics, Rectangle rectBounds, String strText, bool bAlignToRight, object objMain, int nRowNum)
		{
			// Starts from the table style colours and grid font, lets the row object override
			// them, and disposes the two brushes it creates after drawing.
			Color clrBack = DataGridTableStyle.BackColor;
			Color clrFore = DataGridTableStyle.ForeColor;
			Font _Font = DataGridTableStyle.DataGrid.Font;

			IDataGridColors dataGridColors = objMain as IDataGridColors;
			if (dataGridColors != null)
			{
				dataGridColors.GetBackColor(this, ref clrBack, nRowNum);
				dataGridColors.GetForeColor(this, ref clrFore, nRowNum);
				dataGridColors.GetFont(this, ref _Font);
			}

			using (Brush BackBrush = new SolidBrush(clrBack))
			using (Brush ForeBrush = new SolidBrush(clrFore))
				PaintText(graphics, rectBounds, strText, BackBrush, ForeBrush, _Font, bAlignToRight);
		}

		//--
		private void PaintText(Graphics graphics, Rectangle rectTextBounds,
			String strText, Brush BackBrush, Brush ForeBrush, Font _Font, Boolean bAlignToRight)
		{
			// The whole cell is filled first; the text rectangle then moves 2 pixels down and
			// loses 2 in height, so a cell at y=10, 20 high, draws text in y=12, 18 high.
			Rectangle rectBounds = rectTextBounds;

			RectangleF RctTmp = rectBounds;
			using (StringFormat STF = new StringFormat())
			{
				// Right alignment here sets right-to-left text direction; the horizontal position
				// still follows the column Alignment.
				if (bAlignToRight)
					STF.FormatFlags = StringFormatFlags.DirectionRightToLeft;

				// Vodorovna pozice textu
				switch (Alignment)
					{
					//                          Doleva
					case HorizontalAlignment.Left:
						STF.Alignment = StringAlignment.Near;
						break;
	
					//                          Doprava
					case HorizontalAlignment.Right:
						STF.Alignment = StringAlignment.Far;
						break;
	
					//                          Na stred
					case HorizontalAlignment.Center:
						STF.Alignment = StringAlignment.Center;;
						break;
	
					default:
						break;
				}

				//                                          Nutné pro delší texty. Táhne je pak do dolky.
				STF.FormatFlags |= StringFormatFlags.NoWrap;


				//                                      Vykreslit celý text (pøes celou šíøku)
				graphics.FillRectangle(BackBrush, rectBounds);

				//                                      Text
				RctTmp.Offset(0,2);
				RctTmp.Height -= 2;
				
				RctTmp.Width -= 0;

				graphics.DrawString(strText, _Font, ForeBrush, RctTmp, STF);
			}
		}

        /// <summary>
        /// eComboBox is the first member, so it is the value that the typCurrent field starts with.
        /// </summary>
        public enum EditType
        {
            eComboBox,
            eTextBox,
            eCheckBox,
            eNumeric,
            eBitmap
        }
    }
}
