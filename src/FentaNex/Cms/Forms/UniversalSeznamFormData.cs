/*
 * Shows a list of TDataObject items in a grid form and wires the form's toolbar to a lazily built
 * grid bridge. The constructor stores the title, loader and data manager and creates the form.
 * Callers set ActionGridSettings, and optionally FceEditObject, before anything reads Bridge,
 * because both are read only while the bridge is being built. AllowAddRows and AllowDeleteRows add
 * toolbar actions to that bridge, and Run shows the form through a SeznamProcesor that is disposed
 * once ShowRun returns.
 */
using FentaNex.Sys;
using ME.Editor;
using ME.EShop;
using ME.EShop.Common;
using ME.EShop.DataEx;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FentaNex.Cms.Forms {
    public class UniversalSeznamFormData<TDataObject> 
        where TDataObject : BaseDataObjectEx<TDataObject>, IHasInsert, IHasUpdate, IHasDelete, IHasUpdateSmart, IHasStoredValue<TDataObject>, IHasID {

        private IDataManager DataSource { get; }
        private Windows.Forms.DataGrid.Bridge<TDataObject> _bridge;
        /// <summary>
        /// The first read runs InitBridge, and later reads return the cached bridge. Changing
        /// FceEditObject or ActionGridSettings after that first read has no effect on the grid.
        /// </summary>
        private Windows.Forms.DataGrid.Bridge<TDataObject> Bridge => _bridge ?? (_bridge = InitBridge(this.Form));
        private UniversalSeznamForm Form { get; }
        private string TitleText { get; }



        private Func<IEnumerable<TDataObject>> FceGetData { get; }

        /// <summary>
        /// Required by Run. It receives the bridge and the data manager so the caller can configure
        /// the grid.
        /// </summary>
        public Action<Windows.Forms.DataGrid.Bridge<TDataObject>, IDataManager> ActionGridSettings { get; set; }

        /// <summary>
        /// When null, editing is not wired and the New and Open buttons are disabled.
        /// </summary>
        public Func<TDataObject, TDataObject> FceEditObject { get; set; }

        /// <summary>
        /// The title must hold visible text, and both the data source and the loader are required;
        /// the form is built at once, the bridge when it is first used.
        /// </summary>
        public UniversalSeznamFormData(IDataManager dataSource, string strTitleText, Func<IEnumerable<TDataObject>> fceGetData) {

            if (string.IsNullOrWhiteSpace(strTitleText)) {
                throw new ArgumentException($"Hodnota {nameof(strTitleText)} nemůže být null ani prázdný znak.", nameof(strTitleText));
            }

            this.TitleText = strTitleText;

            this.FceGetData = fceGetData ?? throw new ArgumentNullException(nameof(fceGetData));
            this.DataSource = dataSource ?? throw new ArgumentNullException(nameof(dataSource));

            this.Form = new UniversalSeznamForm(this.DataSource);
        }

        public void Run() {

            if (this.TitleText.IsEmptyTrim()) throw new ArgumentNullException(nameof(this.TitleText));
            // This is checked before Bridge is read below, because InitBridge invokes
            // ActionGridSettings without a null check.
            if(this.ActionGridSettings == null) throw new ArgumentNullException(nameof(this.ActionGridSettings));

            // The processor is disposed when ShowRun returns.
            using (var processor = new SeznamProcesor<TDataObject>(this.Form, this.DataSource, this.Bridge, null)) {

                this.Form.Text = this.TitleText;
                processor.ShowRun();
            }
        }


        public void AllowAddRows(Func<TDataObject> fceCreateObject, bool bAllowInlineAdd) {

            this.Bridge.SetCreateRows(fceCreateObject, this.Form.ToolStripButton_Nova, bAllowInlineAdd);
        }

        public void AllowDeleteRows(Action<TDataObject> fceDeleteObject) {

            this.Bridge.SetDelete(fceDeleteObject, this.Form.ToolStripButton_Smazat, false);
        }


        /// <summary>
        /// Called when the bridge is first used (Run, AllowAddRows, AllowDeleteRows), so the
        /// properties set through an object initializer are assigned by then.
        /// </summary>
        protected virtual Windows.Forms.DataGrid.Bridge<TDataObject> InitBridge(UniversalSeznamForm form) {

            if(this.FceEditObject == null) {

                form.ToolStripButton_Nova.Enabled = false;
                form.ToolStripButton_Otevrit.Enabled = false;
            }


            var bridge = new Windows.Forms.DataGrid.Bridge<TDataObject>(form.DataGridMain) {
                ToolStripSearch = form.ToolStripTextBox_Search
            };

            bridge.SetLoad(this.FceGetData);
            // On save, the bridge calls UpdateSmart on each object it passes in.
            bridge.SetSave(x => x.UpdateSmart(), form.ToolStripButton_UlozitZmeny);

            if(this.FceEditObject != null) {

                bridge.SetEditForCombo(this.FceEditObject, this.Update, form.ToolStripButton_Otevrit);
            }


            // The caller's settings run last, after load, save and edit are wired, and then the
            // form-closing hook is attached.
            this.ActionGridSettings(bridge, this.DataSource);
            bridge.SetHookOnFormClosing();

            return bridge;
        }


        /// <summary>
        /// Passed to SetEditForCombo as the two-object callback that goes with FceEditObject.
        /// </summary>
        void Update(TDataObject objOld, TDataObject objNew) {

        }
    }
}
