/*
 * Binds a master data object to a WinForms form or container by keeping a list of item adapters,
 * each of which copies one control or grid to and from the object. Registration methods add items
 * and wire control setup, then EndInit loads every item and paints background colours. Saving runs
 * CheckData, which may throw, then SaveDataFromFormToObject, then UpdateSmart, which passes
 * DataObject to FceUpdateSmart. Control change events funnel into ValueChanged, which re-evaluates
 * the title, enabled, tab-page and show/hide conditions. Closing the form with an OK result saves
 * automatically unless CloseWithoutSaving set ClosingInProgress first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ME.WinForm;
using ME.Ut;
using FentaNex.Sys;
using FentaNex.Collections.Generic;
using FentaNex.Windows.Forms;
using FentaNex.Windows.Forms.DataGrid;

namespace ME.Editor
{
    public class FormProcesor<TMaster> where TMaster : class, IHasChanged
    {
        #region Inicializace
        /// <summary>
        /// Items run in registration order for Load, Save, CheckNull and SetBgColor, so controls
        /// that depend on each other must be added in that order.
        /// </summary>
        protected List<FormProcesorItem<TMaster>> ListFormItems = new List<FormProcesorItem<TMaster>>();
        protected List<FormProcesorEnabledCondition> ListEnabledCondition = new List<FormProcesorEnabledCondition>();
        protected List<FormProcesorTabPageCondition> ListTabPageCondition = new List<FormProcesorTabPageCondition>();
        protected List<FormProcesorShowHideCondition> ListShowHideCondition = new List<FormProcesorShowHideCondition>();
        protected List<FormProcesorPosition> ListJoins = new List<FormProcesorPosition>();
        protected ContainerControl Control;
        public bool NeptejSeNaStorno;

        /// <summary>
        /// When true, SaveFullWithoutQuestion returns at once, so closing with OK performs no save.
        /// </summary>
        public bool DoNotSaveAtEnd;
        protected bool HandlerInUse;
        /// <summary>
        /// Set by CloseWithoutSaving before it calls Close, so Frm_FormClosing skips the automatic
        /// save for that close.
        /// </summary>
        bool ClosingInProgress;

        public FormProcesorItemTreeView<TMaster, TItem> AddTreeViewItem<TItem>(TreeViewProcesor<TMaster, TItem> proc, string strName, Func<TMaster, TreeViewProcesor<TMaster, TItem>> fceLoad)
                where TItem : IHasChanged, IHasStoredValue<TItem>, IHasCopyTo<TItem>
        {
            // FceLoad is assigned after construction, so the constructor of the tree view item
            // cannot rely on it.
            FormProcesorItemTreeView<TMaster, TItem> item = new FormProcesorItemTreeView<TMaster, TItem>(this, proc);
            item.Name = strName;
            item.FceLoad = fceLoad;
            ListFormItems.Add(item);
            return item;
        }

        public void AddItemsDatumCasX(TextBox TextBox_Datum, TextBox TextBox_Cas, Label Label_Datum, Label Label_Cas, Func<TMaster, DateTime?> FceLoad, Action<TMaster, DateTime?> FceSave)
        {
            var item = new FormProcesorItemDatumACasX<TMaster>(this, TextBox_Datum, TextBox_Cas, Label_Datum, Label_Cas, FceLoad, FceSave);
            ListFormItems.Add(item);
        }

        public void AddItemsDatumCas(TextBox TextBox_Datum, TextBox TextBox_Cas, Label Label_Datum, Label Label_Cas, Func<TMaster, DateTime> FceLoad, Action<TMaster, DateTime> FceSave)
        {
            var item = new FormProcesorItemDatumACas<TMaster>(this, TextBox_Datum, TextBox_Cas, Label_Datum, Label_Cas, FceLoad, FceSave);
            ListFormItems.Add(item);
        }

        public FormProcesorItemComboBoxEx<TMaster, TItemObject> AddComboItem<TItemObject>(ComboEx comboBox, string strName, TItemObject[] arrData, Func<TMaster, TItemObject> fceLoad, Action<TMaster, TItemObject> fceSave, string strNullMember = null) where TItemObject : IDataObjectBase
        {
            // The loader runs immediately against DataObject to preselect the combo. This is
            // possible because the constructor always sets DataObject.
            var item = new FormProcesorItemComboBoxEx<TMaster, TItemObject>(this, comboBox, strNullMember != null) { Name = strName, NotNull = strNullMember.IsEmpty(), FceLoad = fceLoad, FceSave = fceSave };
            // A non-null strNullMember adds a leading entry standing for null. NotNull is taken
            // from strNullMember.IsEmpty() rather than from a null test.
            SetCombo(comboBox, arrData, fceLoad(DataObject), strNullMember);
            ListFormItems.Add(item);
            return item;
        }

        public FormProcesorItemToolStripComboBox<TMaster> AddComboItem(ToolStripComboBox comboBox, string strName, string[] arrData, Func<TMaster, string> fceLoad, Action<TMaster, string> fceSave, string strNullMember = null)
        {
            // The combo holds plain strings, so selection matches by text through
            // SetToolStripComboBox.
            var item = new FormProcesorItemToolStripComboBox<TMaster>(this, comboBox, strNullMember != null) { Name = strName, NotNull = strNullMember.IsEmpty(), FceLoad = fceLoad, FceSave = fceSave };
            SetToolStripComboBox(comboBox, arrData, fceLoad(DataObject), strNullMember);
            ListFormItems.Add(item);
            return item;
        }

        public FormProcesorItemCombo40<TMaster, TItemObject> AddComboItem<TItemObject>(BaseForms.Combo40 comboBox, string label, TItemObject[] dataSource, Func<TItemObject, string> displayText, Func<TMaster, TItemObject> get, Action<TMaster, TItemObject> set, string strNullMember = null)
        {
            var item = new FormProcesorItemCombo40<TMaster, TItemObject>(this, comboBox, strNullMember != null, displayText) { Name = label, NotNull = strNullMember.IsEmpty(), FceLoad = get, FceSave = set };
            // Unlike the ComboEx overload, this one never calls the loader at registration and
            // passes the default value as the selection.
            SetCombo40(comboBox, dataSource, default, displayText, strNullMember);
            AddItem(item);
            return item;
        }
        public FormProcesorItemCombo40<TMaster, TItemObject> AddComboItem<TItemObject>(BaseForms.Combo40 comboBox, Label label, TItemObject[] arrData, Func<TItemObject, string> fceGetName, Func<TMaster, TItemObject> fceLoad, Action<TMaster, TItemObject> fceSave, string strNullMember = null)
        {
            var item = new FormProcesorItemCombo40<TMaster, TItemObject>(this, comboBox, strNullMember != null, fceGetName) { Name = label.Text, NotNull = strNullMember.IsEmpty(), FceLoad = fceLoad, FceSave = fceSave };
            SetCombo40(comboBox, arrData, default, fceGetName, strNullMember);
            AddItem(item);
            return item;
        }

        void AddItem(FormProcesorItem<TMaster> item)
        {
            ListFormItems.Add(item);
        }

        protected void SetCombo40<TItemObject>(BaseForms.Combo40 combo, TItemObject[] arrObjects, TItemObject objSelected, Func<TItemObject, string> fceGetName, string strNullMember)
        {
            combo.Init();
            // Sorting is turned off so that a non-empty null entry stays at the top instead of
            // being sorted among the data items.
            if (strNullMember.IsNotEmpty())
                combo.Sorted = false;
            if (strNullMember != null)
                combo.AddSoft(strNullMember, default(TItemObject));
            if (arrObjects != null)
                foreach (var item in arrObjects)
                    combo.AddSoft(fceGetName(item), item);
            combo.FlushAdded();
            combo.Value = objSelected;
            // With no selected object and a null entry present, index 0 is that null entry. For
            // example, with strNullMember "(none)" and objSelected null, "(none)" ends up
            // selected.
            if (objSelected == null && strNullMember != null)
                combo.SelectedIndex = 0;
        }

        protected void SetCombo<TItemObject>(ComboEx combo, TItemObject[] arrObjects, IDataObjectBase objSelected) where TItemObject : IDataObjectBase
        {
            SetCombo<TItemObject>(combo, arrObjects, objSelected, null);
        }

        /// <summary>
        /// Each object is listed under its NazevDoComba text and carries the object itself as its
        /// value. An optional null entry is added first with a null value.
        /// </summary>
        protected void SetCombo<TItemObject>(ComboEx combo, TItemObject[] arrObjects, IDataObjectBase objSelected, string strNullMember) where TItemObject : IDataObjectBase
        {
            combo.Init();
            var m = new Mnozina<string>();
            // Names go into a set here, but the loop does not change what is added to the combo
            // below.
            foreach (var item in arrObjects)
            {
                if (m.Contains(item.NazevDoComba))
                    continue;
                m.Add(item.NazevDoComba);
            }
            if (strNullMember != null)
                combo.AddSoft(strNullMember, null);
            foreach (var item in arrObjects)
            {
                IDataObjectBase data = item;
                combo.AddSoft(data.NazevDoComba, data);
            }
            combo.FlushAdded();
            combo.Value = objSelected;
            if (objSelected == null && strNullMember != null)
                combo.SelectedIndex = 0;
        }

        protected void SetToolStripComboBox(ToolStripComboBox combo, string[] arrTexts, string strSelected, string strNullMember)
        {
            combo.Items.Clear();
            var m = new Mnozina<string>();
            // Scans for duplicate texts. On the first duplicate it asserts in debug builds and
            // stops scanning, while the loop below still adds every text.
            foreach (var item in arrTexts)
            {
                if (m.Contains(item))
                {
                    System.Diagnostics.Debug.Assert(false, "Chyba - Duplicitní název v datech: " + item);
                    break;
                }
                m.Add(item);
            }
            if (strNullMember != null)
                combo.Items.Add(strNullMember);
            foreach (var item in arrTexts)
                combo.Items.Add(item);
            // Selection is by text, so the value returned by the loader must match one of the
            // entries, or the null entry, exactly.
            combo.Text = strSelected;
            if (strSelected == null && strNullMember != null)
                combo.SelectedIndex = 0;
        }

        public FormProcesorItemTextBox<TMaster, TItem> AddItem<TItem>(TextBox textBox, string label, Func<TMaster, TItem> get, Action<TMaster, TItem> set = null)

        {
            return AddItem(textBox, label, false, get, set);
        }

        public FormProcesorItemTextBox<TMaster, TItem> AddItem<TItem>(TextBox textBox, Label label, Func<TMaster, TItem> fceLoad, Action<TMaster, TItem> fceSave = null, bool bNotNull = false)

        {
            return AddItem(textBox, label.Text, bNotNull, fceLoad, fceSave);
        }

        public FormProcesorItemTextBox<TMaster, TItem> AddItemNotNull<TItem>(TextBox textBox, string strName, Func<TMaster, TItem> fceLoad, Action<TMaster, TItem> fceSave = null)
        {
            return AddItem(textBox, strName, true, fceLoad, fceSave);
        }

        public FormProcesorItemToolStripTextBox<TMaster, TItem> AddItemNotNull<TItem>(ToolStripTextBox textBox, string strName, Func<TMaster, TItem> fceLoad, Action<TMaster, TItem> fceSave = null)
        {
            return AddItem(textBox, strName, true, fceLoad, fceSave);
        }

        FormProcesorItemTextBox<TMaster, TItem> AddItem<TItem>(TextBox textBox, string strName, bool bNotNull, Func<TMaster, TItem> fceLoad, Action<TMaster, TItem> fceSave = null)

        {
            var item = new FormProcesorItemTextBox<TMaster, TItem>(this, textBox) { Name = strName, NotNull = bNotNull, FceLoad = fceLoad, FceSave = fceSave };
            // Without a saver the text box becomes read-only, because Save would have nowhere to
            // write its value.
            textBox.ReadOnly = fceSave == null;
            AddFormItem(item);
            return item;
        }

        public void AddFormItem<TItem>(FormProcesorItem<TMaster, TItem> item)
        {
            ListFormItems.Add(item);
        }

        FormProcesorItemToolStripTextBox<TMaster, TItem> AddItem<TItem>(ToolStripTextBox textBox, string strName, bool bNotNull, Func<TMaster, TItem> fceLoad, Action<TMaster, TItem> fceSave = null)

        {
            var item = new FormProcesorItemToolStripTextBox<TMaster, TItem>(this, textBox) { Name = strName, NotNull = bNotNull, FceLoad = fceLoad, FceSave = fceSave };
            textBox.ReadOnly = fceSave == null;
            // Unlike plain text boxes, tool strip text boxes are also disabled when they are
            // read-only.
            textBox.Enabled = !textBox.ReadOnly;
            ListFormItems.Add(item);
            return item;
        }

        public FormProcesorItemRichTextBox<TMaster, TItem> AddItemRichTextBox<TItem>(RichTextBox textBox, string strName, Func<TMaster, TItem> fceLoad, Action<TMaster, TItem> fceSave = null)

        {
            var item = new FormProcesorItemRichTextBox<TMaster, TItem>(this, textBox) { Name = strName, NotNull = false, FceLoad = fceLoad, FceSave = fceSave };
            textBox.ReadOnly = fceSave == null;
            textBox.Enabled = !textBox.ReadOnly;
            ListFormItems.Add(item);
            return item;
        }

        public FormProcesorItemCheckBox<TMaster> AddItem(CheckBox checkBox, Func<TMaster, bool> fceLoad, Action<TMaster, bool> fceSave)
        {
            return AddItem(checkBox, checkBox.Text, fceLoad, fceSave);
        }

        public FormProcesorItemCheckBox<TMaster> AddItem(CheckBox checkBox, string strName, Func<TMaster, bool> fceLoad, Action<TMaster, bool> fceSave)

        {
            var item = new FormProcesorItemCheckBox<TMaster>(this, checkBox) { Name = strName, FceLoad = fceLoad, FceSave = fceSave };
            // A check box without a saver is disabled, since its state could never be written
            // back.
            checkBox.Enabled = fceSave != null;
            ListFormItems.Add(item);
            return item;
        }
        public FormProcesorItemBridge<TMaster, TRowObject> AddItemBridge<TRowObject>(Bridge<TRowObject> bridge, string label)
            where TRowObject : class, IHasID, IHasClone<TRowObject>, IHasCopyTo<TRowObject>
        {
            var item = new FormProcesorItemBridge<TMaster, TRowObject>(this, bridge) { Name = label };
            ListFormItems.Add(item);
            return item;
        }
        public FormProcesorItemBridgeSpec<TMaster, string> AddItemBridge(BridgeSpec bridge, string strName)
        {
            var item = new FormProcesorItemBridgeSpec<TMaster, string>(this, bridge) { Name = strName };
            ListFormItems.Add(item);
            return item;
        }
        public FormProcesorItemUserControl<TMaster, TUserControl, TItem> AddItemUserControl<TUserControl, TItem>(TUserControl userControl, TItem dataItem)
            where TUserControl : ISave, ICheckNull
        {
            // The loader ignores the master and always returns the dataItem that was captured at
            // registration.
            var item = new FormProcesorItemUserControl<TMaster, TUserControl, TItem>(this, userControl) { FceLoad = _ => dataItem };
            AddFormItem(item);
            return item;
        }
        #endregion
        #region Data
        public TMaster DataObject { get; private set; }
        #endregion
        #region Constructor
        /// <summary>
        /// Both arguments are required and throw ArgumentNullException when null. The container's
        /// Disposed and SizeChanged events are hooked here, and FormClosing is also hooked when the
        /// container is a Form.
        /// </summary>
        public FormProcesor(ContainerControl control, TMaster obj)
        {
            Control = control ?? throw new ArgumentNullException(nameof(control));
            DataObject = obj ?? throw new ArgumentNullException(nameof(obj));

            // Saving is routed to the object's own UpdateSmart when it implements IHasUpdateSmart.
            // Otherwise a debug assert fires and UpdateSmart does nothing until FceUpdateSmart is
            // assigned.
            if (FceUpdateSmart == null)
                if (obj is IHasUpdateSmart updateObj)
                    FceUpdateSmart = (a) => updateObj.UpdateSmart();
                else
                    System.Diagnostics.Debug.Assert(false, "Není dostupný intrerface IHasUpdateSmart pro " + typeof(TMaster).FullName);

            control.Disposed += Form_Disposed;
            control.SizeChanged += Form_SizeChanged;
            if (control is Form frm)
                frm.FormClosing += Frm_FormClosing;
        }

        #endregion
        #region Save and load
        /// <summary>
        /// CheckData runs first, so a failing required-field check throws before anything is
        /// written.
        /// </summary>
        public void CheckAndSave()
        {
            CheckData();
            SaveToDB();
        }

        public TMaster RunWithSaveLoadEx(TMaster combo, Action action)
        {
            RunWithSaveLoad(ref combo, action);
            return combo;
        }

        /// <summary>
        /// The action runs through Control.TryFun. Afterwards the caller's reference is replaced
        /// with DataObject, which RunWithSaveLoadInner may have reloaded.
        /// </summary>
        public void RunWithSaveLoad(ref TMaster combo, Action action)
        {
            Control.TryFun(() => RunWithSaveLoadInner(action));
            combo = DataObject;
        }

        void RunWithSaveLoadInner(Action action)
        {
            // Pending edits must be saved before the action runs. A false answer aborts and skips
            // the action entirely.
            if (HasChanged())
            {
                if (ME.Ut.Message.QuestionYNC_B("Před touto akcí musí být uloženy změněné údaje na kartě. Chcete je uložit?"))
                    CheckAndSave();
                else
                    return;
            }
            action();
            // The object is reloaded from its stored value after the action, so the controls show
            // what the action persisted rather than stale in-memory state.
            DataObject = DataObject.Get_StoredValue_Safe();
            LoadData();
        }

        /// <summary>
        /// Like RunWithSaveLoad, but DataObject is kept as it is after the action and only the
        /// controls are reloaded.
        /// </summary>
        public void RunWithSaveNoClone(TMaster shell, Action action)
        {
            Control.TryFun(() =>
            {
                if (HasChanged())
                {
                    if (ME.Ut.Message.QuestionYNC_B("Před touto akcí musí být uloženy změněné údaje na kartě. Chcete je uložit?"))
                        CheckAndSave();
                    else
                        return;
                }
                action();
                LoadData();
            });
            shell = DataObject;
        }

        /// <summary>
        /// Any bridge grid with changed rows counts as a change without further work. Otherwise
        /// form values are copied into DataObject first, so calling this method has the side effect
        /// of writing the current control values into the object.
        /// </summary>
        public bool HasChanged()
        {
            foreach (FormProcesorItem<TMaster> item in BridgeItems)
                if (item.BridgeChanged)  // Grid otevřený a v Editaci. DataObject ještě nebylo načteno z Gridu.
                    return true;
            SaveDataFromFormToObject();
            if (DataObject.HasChanged())
                return true;

            return false;
        }
        #endregion
        #region Join controls
        /// <summary>
        /// Each registered join recomputes its control against the container whenever the container
        /// is resized.
        /// </summary>
        void Form_SizeChanged(object sender, EventArgs e)
        {
            foreach (var item in ListJoins)
                item.Update();
        }
        public void JoinWidthHeight(Control ctrl)
        {
            ListJoins.Add(new FormProcesorPosition(ctrl, Control) { JoinWidth = true, JoinHeight = true });
        }
        public void JoinWidth(Control ctrl)
        {
            ListJoins.Add(new FormProcesorPosition(ctrl, Control) { JoinWidth = true });
        }
        /// <summary>
        /// Registers an X-and-Y join for each control passed in, in the order given.
        /// </summary>
        public void JoinXYRange(params Control[] arrCtrl)
        {
            foreach (var item in arrCtrl)
                JoinXY(item);
        }
        public void JoinXY(Control ctrl)
        {
            ListJoins.Add(new FormProcesorPosition(ctrl, Control) { JoinX = true, JoinY = true });
        }
        public void JoinX(Control ctrl)
        {
            ListJoins.Add(new FormProcesorPosition(ctrl, Control) { JoinX = true });
        }
        public void JoinY(Control ctrl)
        {
            ListJoins.Add(new FormProcesorPosition(ctrl, Control) { JoinY = true });
        }
        #endregion
        #region Samostatné podmínky
        /// <summary>
        /// The tab page is shown or removed according to fceShallBeThere, with fcePageIndex giving
        /// its position, each time ValueChanged runs.
        /// </summary>
        public void AddTabPageCondition(TabControl tabControl, TabPage tabPage, Func<bool> fceShallBeThere, Func<int> fcePageIndex)
        {
            ListTabPageCondition.Add(new FormProcesorTabPageCondition(tabControl, tabPage, fceShallBeThere, fcePageIndex));
        }
        public void AddEnabledCondition(Control control, Func<bool> fceEnabled)
        {
            ListEnabledCondition.Add(new FormProcesorEnabledCondition(control, fceEnabled));
        }
        public void AddEnabledCondition(ToolStripItem item, Func<bool> fceEnabled)
        {
            ListEnabledCondition.Add(new FormProcesorEnabledCondition(item, fceEnabled));
        }
        public void AddShowHiddenCondition(Control control, Func<bool> fceVisible)
        {
            ListShowHideCondition.Add(new FormProcesorShowHideCondition(control, fceVisible));
        }
        #endregion
        #region Used by derived class
        /// <summary>
        /// Builds a new array on each access, filtering the items whose IsBridge is true.
        /// </summary>
        protected FormProcesorItem<TMaster>[] BridgeItems => ListFormItems.Where(a => a.IsBridge).ToArray();
        #endregion
        public Action OnValueChanged;
        public Func<string> FceTitleText;
        /// <summary>
        /// Called from the change handlers of items. It updates the title, enabled states, tab
        /// pages, visibility and background colours in that order, then raises OnValueChanged last,
        /// so subscribers see the conditions already applied.
        /// </summary>
        public void ValueChanged()
        {
            if (FceTitleText != null)
                Control.Text = FceTitleText();
            foreach (var item in ListEnabledCondition)
                item.SetEnability();
            foreach (var item in ListTabPageCondition)
                item.ShowOrHide();
            foreach (var item in ListShowHideCondition)
                item.ShowOrHide();
            SetBgColors();
            OnValueChanged?.Invoke();
        }
        public Action FceLoadData;
        public Action FceSaveData;
        public Action FceCheckData;
        public Action<TMaster> FceUpdateSmart;
        /// <summary>
        /// Must be called after all items and conditions are registered, because it performs the
        /// first load of controls from DataObject.
        /// </summary>
        public virtual void EndInit()
        {
            LoadData();
            SetBgColors();
        }
        protected void SetBgColors()
        {
            foreach (var item in ListFormItems)
                item.SetBgColor();
        }
        /// <summary>
        /// Items load first and FceLoadData runs afterwards, so the custom loader can override or
        /// extend what the items set.
        /// </summary>
        public void LoadData()
        {
            foreach (var item in ListFormItems)
                item.Load();
            FceLoadData?.Invoke();
        }
        public void SaveToDB()
        {
            SaveDataFromFormToObject();
            UpdateSmart();
        }
        /// <summary>
        /// Replaces DataObject with its stored value and refreshes every control, which discards
        /// unsaved edits.
        /// </summary>
        public void LoadFromDB()
        {
            DataObject = DataObject.Get_StoredValue_Safe();
            LoadData();
        }
        public void SaveDataFromFormToObject()
        {
            foreach (var item in ListFormItems)
                item.Save();
            FceSaveData?.Invoke();
        }
        /// <summary>
        /// Each item's CheckNull may throw, for example a bridge with empty required cells. That
        /// stops the loop before FceCheckData runs.
        /// </summary>
        public void CheckData()
        {
            foreach (var item in ListFormItems)
                item.CheckNull();
            FceCheckData?.Invoke();
        }
        /// <summary>
        /// Returns true only when there were changes and the user declined to save them. It returns
        /// false when nothing changed or when the save was performed.
        /// </summary>
        public bool SaveFullWithQuestion()
        {
            CheckData();
            SaveDataFromFormToObject();
            if (DataObject.HasChanged())
            {
                if (ME.Ut.Message.QuestionYNC_B("Vaše změny nebyly uloženy. Chcete je nyní uložit?"))
                    UpdateSmart();
                else
                    return true;
            }
            return false;
        }
        void UpdateSmart()
        {
            FceUpdateSmart?.Invoke(DataObject);
        }
        public void SaveFullWithoutQuestion()
        {
            if (DoNotSaveAtEnd)
                return;
            CheckData();
            SaveDataFromFormToObject();
            UpdateSmart();
        }

        /// <summary>
        /// ClosingInProgress must be set before Close, because Close raises FormClosing
        /// synchronously and would otherwise save on an OK result.
        /// </summary>
        public void CloseWithoutSaving(DialogResult res)
        {
            if (Control is IClosingForm frm)
                FormSupport.CloseMulti(frm);
            ClosingInProgress = true;
            if (Control is Form frm2)
            {
                frm2.DialogResult = res;
                frm2.Close();
            }
        }

        /// <summary>
        /// Disposing the container calls the virtual Dispose, which derived classes can override to
        /// release their own resources.
        /// </summary>
        void Form_Disposed(object sender, EventArgs e)
        {
            Dispose();
        }
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Saves automatically only when the form closes with DialogResult.OK and
        /// CloseWithoutSaving was not used. Any exception is shown and cancels the close, so the
        /// user keeps the form and its edits.
        /// </summary>
        void Frm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (Control is not Form frm)
                    return;
                if (!ClosingInProgress)
                    if (frm.DialogResult == DialogResult.OK)
                        SaveFullWithoutQuestion();
            }
            catch (Exception x)
            {
                Msg.Error(x);
                e.Cancel = true;
            }
        }
    }

    /// <summary>
    /// Holds exactly one target, either a Control or a ToolStripItem, depending on which
    /// constructor was used. The other target stays null.
    /// </summary>
    public class FormProcesorEnabledCondition
    {
        Control Control { get; }
        ToolStripItem Item { get; }
        Func<bool> FceEnabled { get; }
        public FormProcesorEnabledCondition(Control control, Func<bool> fceEnabled)
        {
            Control = control;
            Item = null;
            FceEnabled = fceEnabled;
        }
        public FormProcesorEnabledCondition(ToolStripItem item, Func<bool> fceEnabled)
        {
            Item = item;
            Control = null;
            FceEnabled = fceEnabled;
        }
        /// <summary>
        /// The condition is evaluated on each call, once for whichever target is set.
        /// </summary>
        public void SetEnability()
        {
            if (Control != null)
                Control.Enabled = FceEnabled();
            if (Item != null)
                Item.Enabled = FceEnabled();
        }
    }
}
