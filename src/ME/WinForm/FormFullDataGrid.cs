using System;
using System.Linq;
using System.Windows.Forms;
using ME.DataGridEx;

namespace ME.WinForm
{
	/// <summary>
	/// Seznam záznamů v gridu přes celé okno, s nástrojovou lištou. Potomek dává sloupce
	/// (GridFormatter), data (GetDataSource) a editační formulář (CreateEditingForm); nový záznam
	/// a otevření vybraného řádku jdou přes ShowNewForm a ShowEditForm, dvojklik na řádek ho otevře;
	/// Smazat na liště smaže vybrané záznamy po potvrzení.
	/// </summary>
	public class FormFullDataGrid : FormBase
	{
		protected ME.DataGridEx.DataGridView dataGrid;
		protected ToolBar toolBar_Base;
		protected ImageList imageList1;
		protected ToolBarButton toolBarButton_Novy;
		private ToolBarButton toolBarButton_Otevrit;
		protected ToolBarButton toolBarButton_Smazat;
		private System.ComponentModel.IContainer components;

		/// <summary>Doplňující údaj volajícího, předávaný editačnímu formuláři.</summary>
		protected object objInfo = null;

		/// <summary>Filtr zobrazených objektů z ShowIt, nebo null.</summary>
		private Func<object, bool> FunWhere { get; set; }

		public FormFullDataGrid()
		{
			InitializeComponent();
		}

		#region Metody pro potomky
		/// <summary>
		/// Sloupce gridu.
		/// </summary>
		protected virtual GridFormatter GridFormatter => new GridFormatter();

		/// <summary>
		/// Objekty zobrazené v gridu; funWhere je filtr, nebo null.
		/// </summary>
		protected virtual object[] GetDataSource(Func<object, bool> funWhere)
		{
			return new object[0];
		}

		protected virtual IFormBasic CreateEditingForm()
		{
			throw new Exception("Implement this");
		}
		#endregion

		#region ShowIt
		public void ShowIt()
		{
			ShowIt(null, null);
		}

		/// <summary>
		/// Naplní grid a ukáže seznam jako dialog.
		/// </summary>
		public void ShowIt(object objInfo, Func<object, bool> funWhere)
		{
			this.objInfo = objInfo;
			FunWhere = funWhere;
			RefreshData();
			ShowDialog();
		}
		#endregion

		#region Nový, Otevřít
		protected void ShowNewForm(object objInfo)
		{
			using (IFormBasic form = CreateEditingForm())
			{
				if (form.ShowNew(objInfo))
					RefreshData();
			}
		}

		/// <summary>
		/// Bez vybraného řádku neudělá nic.
		/// </summary>
		protected void ShowEditForm(object objInfo)
		{
			object obj = dataGrid.SelectedItem;
			if (obj == null)
				return;
			using (IFormBasic form = CreateEditingForm())
			{
				if (ME.Ut.WinForm.Succeeded(form.ShowEdit(obj, objInfo)))
					RefreshData();
			}
		}

		/// <summary>
		/// Vybrané záznamy (IDataObjectBase) smaže po potvrzení uživatelem.
		/// </summary>
		protected void DeleteSelected()
		{
			IDataObjectBase[] arrData = dataGrid.SelectedItems.OfType<IDataObjectBase>().ToArray();
			if (arrData.Length == 0)
				return;
			if (!ME.Ut.Message.WarningYNC_B("Chcete opravdu smazat vybrané záznamy (celkem " + arrData.Length.ToString() + ")?"))
				return;
			foreach (IDataObjectBase item in arrData)
				item.Delete();
			RefreshData();
		}
		#endregion

		/// <summary>
		/// Postaví sloupce podle GridFormatter a naplní grid z GetDataSource. Sloupec
		/// DataGridBoolColumn je zaškrtávací, ostatní textové.
		/// </summary>
		protected void RefreshData()
		{
			object[] arrData = GetDataSource(FunWhere) ?? new object[0];
			Type typeObject = arrData.GetType().GetElementType();

			dataGrid.SuspendLayout();
			dataGrid.SaveWidths();
			dataGrid.EnterDesignMode();
			foreach (GridFormatter.ColumnFormatter column in GridFormatter)
			{
				if (column.ColumnType == typeof(DataGridBoolColumn))
					dataGrid.AddBoolColumn(column.Name, column.HeaderText, column.CanEdit);
				else
					dataGrid.AddTextColumn(column.Name, column.HeaderText, column.Width, column.CanEdit, true);
			}
			dataGrid.AddObjectColumn(typeObject);
			dataGrid.FinishDesignMode();
			dataGrid.AddDataArray(arrData);
			dataGrid.LoadWidths();
			dataGrid.ResumeLayout();
		}

		/// <summary>
		/// Chybu z lišty nebo dvojkliku ukáže uživateli.
		/// </summary>
		private void ToolBar_Base_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			try
			{
				if (e.Button == toolBarButton_Novy)
					ShowNewForm(objInfo);
				else if (e.Button == toolBarButton_Otevrit)
					ShowEditForm(objInfo);
				else if (e.Button == toolBarButton_Smazat)
					DeleteSelected();
			}
			catch (Exception ex)
			{
				ME.Ut.Message.Error(ex);
			}
		}

		private void DataGrid_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				ShowEditForm(objInfo);
			}
			catch (Exception ex)
			{
				ME.Ut.Message.Error(ex);
			}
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
			dataGrid = new ME.DataGridEx.DataGridView();
			toolBar_Base = new ToolBar();
			toolBarButton_Novy = new ToolBarButton();
			toolBarButton_Otevrit = new ToolBarButton();
			toolBarButton_Smazat = new ToolBarButton();
			imageList1 = new ImageList(components);
			((System.ComponentModel.ISupportInitialize)dataGrid).BeginInit();
			SuspendLayout();
			// 
			// dataGrid
			// 
			dataGrid.DataMember = "";
			dataGrid.Dock = DockStyle.Fill;
			dataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			dataGrid.Location = new System.Drawing.Point(0, 42);
			dataGrid.Name = "dataGrid";
			dataGrid.ReadOnly = true;
			dataGrid.Size = new System.Drawing.Size(784, 406);
			dataGrid.TabIndex = 0;
			dataGrid.DoubleClick += new EventHandler(DataGrid_DoubleClick);
			// 
			// toolBar_Base
			// 
			toolBar_Base.Appearance = ToolBarAppearance.Flat;
			toolBar_Base.Buttons.AddRange(new ToolBarButton[] { toolBarButton_Novy, toolBarButton_Otevrit, toolBarButton_Smazat });
			toolBar_Base.DropDownArrows = true;
			toolBar_Base.ImageList = imageList1;
			toolBar_Base.Location = new System.Drawing.Point(0, 0);
			toolBar_Base.Name = "toolBar_Base";
			toolBar_Base.ShowToolTips = true;
			toolBar_Base.Size = new System.Drawing.Size(784, 42);
			toolBar_Base.TabIndex = 1;
			toolBar_Base.ButtonClick += new ToolBarButtonClickEventHandler(ToolBar_Base_ButtonClick);
			// 
			// toolBarButton_Novy
			// 
			toolBarButton_Novy.ImageIndex = 0;
			toolBarButton_Novy.Text = "Nový";
			toolBarButton_Novy.ToolTipText = "Nový záznam";
			// 
			// toolBarButton_Otevrit
			// 
			toolBarButton_Otevrit.ImageIndex = 1;
			toolBarButton_Otevrit.Text = "Otevřít";
			toolBarButton_Otevrit.ToolTipText = "Otevřít vybraný záznam";
			// 
			// toolBarButton_Smazat
			// 
			toolBarButton_Smazat.ImageIndex = 2;
			toolBarButton_Smazat.Text = "Smazat";
			toolBarButton_Smazat.ToolTipText = "Smazat vybrané záznamy";
			// 
			// imageList1
			// 
			imageList1.ImageSize = new System.Drawing.Size(16, 16);
			imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// FormFullDataGrid
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(784, 448);
			Controls.Add(dataGrid);
			Controls.Add(toolBar_Base);
			Name = "FormFullDataGrid";
			Text = "Seznam";
			((System.ComponentModel.ISupportInitialize)dataGrid).EndInit();
			ResumeLayout(false);
		}
	}
}
