/*
 * Hosts a modal list whose toolbar clicks and row double-click each run through RunShowingError,
 * so an exception from a subclass hook becomes an error message instead of escaping the event
 * handler. New and delete end in a full LoadData. Edit refreshes through UpdateDataGrid only when
 * the editor reports success. The grid is read-only, so every change goes through the editing form
 * or Delete.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ME.WinForm
{
	/// <summary>
	/// Seznam záznamů v gridu (ME.DataGridEx.DataGridView) uvnitř ToolStripContainer, s lištou
	/// Nový / Otevřít / Smazat. Potomek plní grid v LoadData, dává editační formulář
	/// (CreateEditingForm) a může jinak obnovit řádek po editaci (UpdateDataGrid) a jinak mazat
	/// (DeleteObjectsInternal). Dvojklik na řádek ho otevře.
	/// </summary>
	public class FormDataGridView : FormBase
	{
		protected ME.DataGridEx.DataGridView DataGrid;
		protected ImageList ImageList1;
		protected ToolStripContainer toolStripContainer1;
		private ToolStrip toolStrip1;
		private ToolStripButton toolStripButton_Novy;
		private ToolStripButton toolStripButton_Otevrit;
		private ToolStripButton toolStripButton_Smazat;
		private System.ComponentModel.IContainer components;

		/// <summary>Doplňující údaj volajícího, předávaný editačnímu formuláři.</summary>
		protected object objInfo = null;

		/// <summary>ShowIt před zobrazením načte data přes LoadData.</summary>
		private bool LoadOnShow { get; }

		public FormDataGridView()
			: this(true)
		{
		}

		/// <summary>
		/// bLoadOnShow false: formulář si grid plní sám (ShowIt nevolá LoadData).
		/// </summary>
		public FormDataGridView(bool bLoadOnShow)
		{
			// Set before InitializeComponent and getter-only, so it stays fixed for the form's
			// lifetime.
			LoadOnShow = bLoadOnShow;
			InitializeComponent();
		}

		#region Metody pro potomky
		/// <summary>
		/// Naplní grid.
		/// </summary>
		protected virtual void LoadData()
		{
		}

		protected virtual FormBase CreateEditingForm()
		{
			// A subclass that keeps the toolbar must override this; otherwise Nový, or Otevřít and
			// double-click with a row selected, show this exception through RunShowingError.
			throw new Exception("Implement this");
		}

		/// <summary>
		/// Po úspěšné editaci objBase; základ načte celý seznam znovu.
		/// </summary>
		protected virtual void UpdateDataGrid(IDataObjectBase objBase)
		{
			LoadData();
		}

		/// <summary>
		/// Smaže vybrané záznamy po potvrzení uživatelem.
		/// </summary>
		protected virtual void DeleteObjectsInternal(IDataObjectBase[] arrData)
		{
			// Nothing is deleted unless the user confirms. Items are deleted one by one, so if one
			// Delete throws, the earlier ones are already deleted and DeleteSelected skips its
			// LoadData.
			if (ME.Ut.Message.WarningYNC_B("Chcete opravdu smazat vybrané záznamy (celkem " + arrData.Length.ToString() + ")?"))
			{
				foreach (IDataObjectBase item in arrData)
					item.Delete();
			}
		}
		#endregion

		public void ShowIt()
		{
			if (LoadOnShow)
				LoadData();
			ShowDialog();
		}

		/// <summary>
		/// Odebere tlačítka z lišty, pro formuláře, které nový záznam a mazání řeší po svém.
		/// </summary>
		protected void ClearToolstrip()
		{
			toolStrip1.Items.Clear();
		}

		#region Nový, Otevřít, Smazat
		protected void ShowNewForm(object objInfo)
		{
			// The form is disposed after each use, so each click gets a fresh instance from
			// CreateEditingForm.
			using (FormBase form = CreateEditingForm())
			{
				// The list reloads only when ShowNew returns true.
				if (form.ShowNew(objInfo))
					LoadData();
			}
		}

		/// <summary>
		/// Bez vybraného řádku neudělá nic.
		/// </summary>
		protected void ShowEditForm(object objInfo)
		{
			// A selected row that is not IDataObjectBase gives null, just like no selection, and
			// nothing opens.
			IDataObjectBase obj = DataGrid.SelectedItem as IDataObjectBase;
			if (obj == null)
				return;
			using (FormBase form = CreateEditingForm())
			{
				if (ME.Ut.WinForm.Succeeded(form.ShowEdit(obj, objInfo)))
					UpdateDataGrid(obj);
			}
		}

		protected void DeleteSelected()
		{
			// Selected rows that are not IDataObjectBase are skipped: for example, 3 selected rows
			// with 1 plain object give 2 items.
			IDataObjectBase[] arrData = DataGrid.SelectedItems.OfType<IDataObjectBase>().ToArray();
			if (arrData.Length == 0)
				return;
			DeleteObjectsInternal(arrData);
			// Reloads even if the user declined, because DeleteObjectsInternal does not report
			// whether anything changed.
			LoadData();
		}
		#endregion

		/// <summary>
		/// Chybu akce ukáže uživateli.
		/// </summary>
		private void RunShowingError(Action action)
		{
			try
			{
				action();
			}
			catch (Exception ex)
			{
				// The exception stops here, so the list stays open after a failed action.
				ME.Ut.Message.Error(ex);
			}
		}

		private void ToolStripButton_Novy_Click(object sender, EventArgs e)
		{
			// objInfo is read at click time, so a subclass may change it after construction.
			RunShowingError(() => ShowNewForm(objInfo));
		}

		private void ToolStripButton_Otevrit_Click(object sender, EventArgs e)
		{
			RunShowingError(() => ShowEditForm(objInfo));
		}

		private void ToolStripButton_Smazat_Click(object sender, EventArgs e)
		{
			RunShowingError(DeleteSelected);
		}

		private void DataGrid_DoubleClick(object sender, EventArgs e)
		{
			RunShowingError(() => ShowEditForm(objInfo));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			DataGrid = new ME.DataGridEx.DataGridView();
			ImageList1 = new ImageList(components);
			toolStripContainer1 = new ToolStripContainer();
			toolStrip1 = new ToolStrip();
			toolStripButton_Novy = new ToolStripButton();
			toolStripButton_Otevrit = new ToolStripButton();
			toolStripButton_Smazat = new ToolStripButton();
			((System.ComponentModel.ISupportInitialize)DataGrid).BeginInit();
			toolStripContainer1.ContentPanel.SuspendLayout();
			toolStripContainer1.TopToolStripPanel.SuspendLayout();
			toolStripContainer1.SuspendLayout();
			toolStrip1.SuspendLayout();
			SuspendLayout();
			// 
			// DataGrid
			// 
			DataGrid.DataMember = "";
			DataGrid.Dock = DockStyle.Fill;
			DataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			DataGrid.Location = new System.Drawing.Point(0, 0);
			DataGrid.Name = "DataGrid";
			DataGrid.ReadOnly = true;
			DataGrid.Size = new System.Drawing.Size(784, 429);
			DataGrid.TabIndex = 0;
			DataGrid.DoubleClick += new EventHandler(DataGrid_DoubleClick);
			// 
			// ImageList1
			// 
			ImageList1.ImageSize = new System.Drawing.Size(16, 16);
			ImageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// toolStripContainer1
			// 
			toolStripContainer1.ContentPanel.Controls.Add(DataGrid);
			toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(784, 429);
			toolStripContainer1.Dock = DockStyle.Fill;
			toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			toolStripContainer1.Name = "toolStripContainer1";
			toolStripContainer1.Size = new System.Drawing.Size(784, 454);
			toolStripContainer1.TabIndex = 0;
			toolStripContainer1.TopToolStripPanel.Controls.Add(toolStrip1);
			// 
			// toolStrip1
			// 
			toolStrip1.Dock = DockStyle.None;
			toolStrip1.ImageList = ImageList1;
			toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButton_Novy, toolStripButton_Otevrit, toolStripButton_Smazat });
			toolStrip1.Location = new System.Drawing.Point(3, 0);
			toolStrip1.Name = "toolStrip1";
			// 
			// toolStripButton_Novy
			// 
			toolStripButton_Novy.Name = "toolStripButton_Novy";
			toolStripButton_Novy.Text = "Nový";
			toolStripButton_Novy.Click += new EventHandler(ToolStripButton_Novy_Click);
			// 
			// toolStripButton_Otevrit
			// 
			toolStripButton_Otevrit.Name = "toolStripButton_Otevrit";
			toolStripButton_Otevrit.Text = "Otevřít";
			toolStripButton_Otevrit.Click += new EventHandler(ToolStripButton_Otevrit_Click);
			// 
			// toolStripButton_Smazat
			// 
			toolStripButton_Smazat.Name = "toolStripButton_Smazat";
			toolStripButton_Smazat.Text = "Smazat";
			toolStripButton_Smazat.Click += new EventHandler(ToolStripButton_Smazat_Click);
			// 
			// FormDataGridView
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(784, 454);
			Controls.Add(toolStripContainer1);
			Name = "FormDataGridView";
			Text = "Seznam";
			((System.ComponentModel.ISupportInitialize)DataGrid).EndInit();
			toolStripContainer1.ContentPanel.ResumeLayout(false);
			toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			toolStripContainer1.TopToolStripPanel.PerformLayout();
			toolStripContainer1.ResumeLayout(false);
			toolStripContainer1.PerformLayout();
			toolStrip1.ResumeLayout(false);
			toolStrip1.PerformLayout();
			ResumeLayout(false);
		}
	}
}
