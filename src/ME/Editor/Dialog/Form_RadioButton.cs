/*
 * A formatting dialog and menu helpers for radio-button INPUT elements in the HTML editor driven
 * by a WebEngine. MenuInsertRadioButton pastes a new radio input at the caret.
 * MenuRadioButtonFormat builds the form, runs LoadData, shows it modally and runs SaveData on
 * success, then disposes it. LoadData fills the shared element list and each tab's control from
 * the selection. SaveData later writes the same list back, so LoadData must come first on the same
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ME;
using ME.Dialog;
using FentaNex.FileFormat.Html;
using mshtml;

namespace ME.Editor.Dialog
{
    public class Form_RadioButton : IntelliForm
    {
        /// <summary>
        /// Holds the selected radio inputs. LoadData sets it and SaveData reads it, so it is null
        /// until LoadData runs. Both calls work on the same list, so changes go back to exactly the
        /// elements that were loaded.
        /// </summary>
        private List<IHTMLElement> arrElems;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_Border;
        private ME.Editor.UserControl.Border border;
        private System.Windows.Forms.TabPage tabPage_Position;
        private ME.Editor.UserControl.SizeAndPosition sizeAndPosition;
        private System.Windows.Forms.TabPage tabPage_Background;
        private ME.Editor.UserControl.Background background;
        private ME.Editor.UserControl.Title title;
        private System.Windows.Forms.TabPage tabPage_Title;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Apply;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.TabPage tabPage_BasicProps;
        private ME.Editor.UserControl.BasicProps basicProps;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set only in the constructor. The format path uses it for the selection, the undo boxes
        /// and UndoSelection.
        /// </summary>
        WebEngine Engine { get; }

        /// <summary>
        /// InitializeComponent has to run before the SetBase calls, because it creates the border,
        /// background and sizeAndPosition controls those calls use.
        /// </summary>
        public Form_RadioButton(WebEngine engine)
        {
            Engine = engine;
            InitializeComponent();

            border.SetBase(engine);
            background.SetBase(engine);
            // The size and position control is set up with a flag rather than the engine, unlike
            // border and background.
            sizeAndPosition.SetBase(true);
        }

        public static void MenuInsertRadioButton(WebEngine engine)
        {
            // The selection is made editable before pasting, because the HTML goes in at the
            // caret.
            engine.Selection.EnsureEditability();
            // The paste and caret display happen in one undo box, so undo removes the inserted
            // radio button in one step.
            using (engine.IUndo.NewBox())
            {
                const string htmlRadio = @"<input type=""radio"" />";
                engine.Browser.AxDoc.PasteHTMLAtCaretPosition(htmlRadio);
                engine.Browser.AxDoc.AsDisplayServices().GetCaret().Show(1);
            }
        }

        public static void MenuRadioButtonFormat(WebEngine engine)
        {
            // The using block disposes the form once the modal dialog returns. WinForms does not
            // dispose a form shown with ShowDialog when it closes.
            using (var formRadioButton = new Form_RadioButton(engine))
            {
                formRadioButton.MenuRadioButtonFormatInternal();
            }
        }

        private void MenuRadioButtonFormatInternal()
        {
            // Loading, showing and saving run inside UndoSelection, and SaveData runs only when
            // the dialog result counts as success, so Cancel writes nothing.
            Engine.UndoSelection(() =>
            {
                LoadData();
                if (ME.Ut.WinForm.Succeeded(ShowDialog()))
                    SaveData();
            });
        }

        /// <summary>
        /// Example: a count of 3 gives "Formát 3 přepínačů" through the default branch. A count of
        /// 0 fails the assertion only in debug builds and otherwise returns an empty string.
        /// Negative counts also fall to the default branch.
        /// </summary>
        public static string CreateMenuText(int nCount)
        {
            switch (nCount)
            {
                case 0:
                    Debug.Assert(false);
                    return "";
                case 1:
                    return "Formát přepínače";
                default:
                    return "Formát " + nCount + " přepínačů";
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here, and only on an explicit dispose. Child
            // controls are released by base.Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Designer-generated code
        /// <summary>
        /// OK and Cancel carry DialogResult values and are set as AcceptButton and CancelButton.
        /// Clicking them, or pressing Enter or Escape, ends ShowDialog with that result.
        /// MenuRadioButtonFormatInternal then checks that result before saving.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_BasicProps = new System.Windows.Forms.TabPage();
            this.basicProps = new ME.Editor.UserControl.BasicProps();
            this.tabPage_Border = new System.Windows.Forms.TabPage();
            this.border = new ME.Editor.UserControl.Border();
            this.tabPage_Position = new System.Windows.Forms.TabPage();
            this.sizeAndPosition = new ME.Editor.UserControl.SizeAndPosition();
            this.tabPage_Background = new System.Windows.Forms.TabPage();
            this.background = new ME.Editor.UserControl.Background();
            this.tabPage_Title = new System.Windows.Forms.TabPage();
            this.title = new ME.Editor.UserControl.Title();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Apply = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage_BasicProps.SuspendLayout();
            this.tabPage_Border.SuspendLayout();
            this.tabPage_Position.SuspendLayout();
            this.tabPage_Background.SuspendLayout();
            this.tabPage_Title.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_BasicProps);
            this.tabControl1.Controls.Add(this.tabPage_Border);
            this.tabControl1.Controls.Add(this.tabPage_Position);
            this.tabControl1.Controls.Add(this.tabPage_Background);
            this.tabControl1.Controls.Add(this.tabPage_Title);
            this.tabControl1.ItemSize = new System.Drawing.Size(58, 18);
            this.tabControl1.Location = new System.Drawing.Point(8, 16);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(448, 312);
            this.tabControl1.TabIndex = 19;
            // 
            // tabPage_BasicProps
            // 
            this.tabPage_BasicProps.Controls.Add(this.basicProps);
            this.tabPage_BasicProps.Location = new System.Drawing.Point(4, 22);
            this.tabPage_BasicProps.Name = "tabPage_BasicProps";
            this.tabPage_BasicProps.Size = new System.Drawing.Size(440, 286);
            this.tabPage_BasicProps.TabIndex = 5;
            this.tabPage_BasicProps.Text = "Základní";
            // 
            // basicProps
            // 
            this.basicProps.Location = new System.Drawing.Point(0, 0);
            this.basicProps.Name = "basicProps";
            this.basicProps.Size = new System.Drawing.Size(440, 256);
            this.basicProps.TabIndex = 0;
            // 
            // tabPage_Border
            // 
            this.tabPage_Border.Controls.Add(this.border);
            this.tabPage_Border.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Border.Name = "tabPage_Border";
            this.tabPage_Border.Size = new System.Drawing.Size(440, 286);
            this.tabPage_Border.TabIndex = 1;
            this.tabPage_Border.Text = "Rámeček";
            // 
            // border
            // 
            this.border.BorderEnabled = true;
            this.border.Location = new System.Drawing.Point(0, 0);
            this.border.Name = "border";
            this.border.Size = new System.Drawing.Size(440, 256);
            this.border.TabIndex = 0;
            // 
            // tabPage_Position
            // 
            this.tabPage_Position.Controls.Add(this.sizeAndPosition);
            this.tabPage_Position.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Position.Name = "tabPage_Position";
            this.tabPage_Position.Size = new System.Drawing.Size(440, 286);
            this.tabPage_Position.TabIndex = 3;
            this.tabPage_Position.Text = "Rozměr a umístění";
            this.tabPage_Position.Visible = false;
            // 
            // sizeAndPosition
            // 
            this.sizeAndPosition.Location = new System.Drawing.Point(0, 8);
            this.sizeAndPosition.Name = "sizeAndPosition";
            this.sizeAndPosition.Size = new System.Drawing.Size(432, 224);
            this.sizeAndPosition.TabIndex = 0;
            // 
            // tabPage_Background
            // 
            this.tabPage_Background.Controls.Add(this.background);
            this.tabPage_Background.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Background.Name = "tabPage_Background";
            this.tabPage_Background.Size = new System.Drawing.Size(440, 286);
            this.tabPage_Background.TabIndex = 2;
            this.tabPage_Background.Text = "Pozadí";
            this.tabPage_Background.Visible = false;
            // 
            // background
            // 
            this.background.Location = new System.Drawing.Point(0, 8);
            this.background.Name = "background";
            this.background.Size = new System.Drawing.Size(440, 280);
            this.background.TabIndex = 0;
            // 
            // tabPage_Title
            // 
            this.tabPage_Title.Controls.Add(this.title);
            this.tabPage_Title.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Title.Name = "tabPage_Title";
            this.tabPage_Title.Size = new System.Drawing.Size(440, 286);
            this.tabPage_Title.TabIndex = 4;
            this.tabPage_Title.Text = "Popiska";
            this.tabPage_Title.Visible = false;
            // 
            // title
            // 
            this.title.Location = new System.Drawing.Point(0, 8);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(432, 256);
            this.title.TabIndex = 0;
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(240, 344);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(64, 23);
            this.button_OK.TabIndex = 23;
            this.button_OK.Text = "OK";
            // 
            // button_Apply
            // 
            this.button_Apply.Location = new System.Drawing.Point(312, 344);
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Size = new System.Drawing.Size(64, 23);
            this.button_Apply.TabIndex = 25;
            this.button_Apply.Text = "Použít";
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(384, 344);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(64, 23);
            this.button_Cancel.TabIndex = 24;
            this.button_Cancel.Text = "Storno";
            // 
            // Form_RadioButton
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(466, 383);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Apply);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_RadioButton";
            this.Text = "Formát přepínače";
            this.tabControl1.ResumeLayout(false);
            this.tabPage_BasicProps.ResumeLayout(false);
            this.tabPage_Border.ResumeLayout(false);
            this.tabPage_Position.ResumeLayout(false);
            this.tabPage_Background.ResumeLayout(false);
            this.tabPage_Title.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Načte data z rozlišených elementů.
        /// </summary>
        void LoadData()
        {
            // Only editable INPUT elements in the selection are taken, then narrowed to
            // type="radio", so other input kinds in a mixed selection are left untouched.
            arrElems = Engine.Selection.SelectedEditable("INPUT").ToList();
            arrElems = arrElems.FilterByAttribute("type", "radio").ToList();

            // The caption follows the count: one element gives the singular title, more give a
            // plural with the number, and zero hits the debug assertion and leaves an empty title.
            Text = CreateMenuText(arrElems.Count);

            // All five controls load from the same list, so each one sees the same set of elements
            // that SaveData will later write to.
            border.LoadDataFrom(arrElems);
            background.LoadDataFrom(arrElems);
            sizeAndPosition.LoadDataFrom(arrElems);
            title.LoadDataFrom(arrElems);
            basicProps.LoadDataFrom(arrElems);
        }

        /// <summary>
        /// Uloží data do rozlišených elementů.
        /// </summary>
        void SaveData()
        {
            // All controls write inside one undo box, so a single undo reverts every change made
            // by the dialog.
            using (Engine.IUndo.NewBox())
            {
                // The controls write in the same order they were loaded.
                border.SaveDataTo(arrElems);
                background.SaveDataTo(arrElems);
                sizeAndPosition.SaveDataTo(arrElems);
                // The caption control saves like the others, from the values loaded out of the
                // elements.
                title.SaveDataTo(arrElems);
                basicProps.SaveDataTo(arrElems);
            }
        }
    }
}
