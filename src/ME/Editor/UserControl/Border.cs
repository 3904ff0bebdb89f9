/*
 * Edits the border lines, outer margin and inner padding of a set of selected HTML elements.
 * LoadDataFrom reads the elements into a StyleBorder model, and LoadToDialog shows that model in
 * the line-properties control and the two numeric boxes. SaveDataTo runs SaveFromDialog to copy
 * the dialog back into the model, then writes the model to the elements. When the sides disagree,
 * the dialog shows sentinels instead of a value: width -1, colour null, or a Silver numeric box.
 * Values that are still marked this way keep their separate per-side values on save. The Border4
 * and Margin4 dialogs edit each of the four sides separately.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ME.Editor.Dialog;
using ME.Editor.Struct;
using mshtml;

#nullable enable

namespace ME.Editor.UserControl;

internal class Border : System.Windows.Forms.UserControl
{
    private readonly Container? components = null;

    /// <summary>
    /// Holds the per-side values being edited. Button_FourLines_Click replaces it with an edited
    /// clone when the border dialog is accepted.
    /// </summary>
    private StyleBorder dataStyleBorder;
    private Label label3;
    private NumericUpDown numericUpDown_Padding;
    private NumericUpDown numericUpDown_Margin;
    private Label label1;
    private Button button_FourLines;
    private Label label_Padding_Bodu;
    private Label label_Padding_Vnitrni;
    private GroupBox groupBox_VnejsiProstor;
    private GroupBox groupBox_VnitrniProstor;
    private LineProps usrCtrlLineProps;
    private Button button_Margins4;
    private Button button_Padding4;
    private GroupBox groupBox_BorderProps;

    /// <summary>
    /// Created once in the constructor and reused on every button click.
    /// </summary>
    private Border4  FormPropertiesBorder { get; }
    private Margin4  FormMargin4          { get; }
    private Margin4  FormPadding4         { get; }

    /// <summary>
    /// The setter also updates the model flag, so the on/off state is written back by SaveDataTo
    /// and not only shown in the group box.
    /// </summary>
    public bool BorderEnabled
    {
        get => groupBox_BorderProps.Enabled;
        set
        {
            groupBox_BorderProps.Enabled = value;
            dataStyleBorder.BorderEnabled = value;
        }
    }

    /// <summary>
    /// Set by LoadDataFrom and applied to the margin and padding group boxes by UpdateControls.
    /// Both default to true.
    /// </summary>
    private bool bPaddingEnabled = true;
    private bool bMarginEnabled = true;

    internal Border()
    {
        InitializeComponent();

        FormPropertiesBorder = new Border4();
        FormMargin4          = new Margin4 { Text = "Vnější prostor kolem rámečku" };
        FormPadding4         = new Margin4 { Text = "Vnitřní prostor kolem rámečku" };

        dataStyleBorder = new StyleBorder();
    }

    /// <summary>
    ///    Clears the data
    /// </summary>
    public void Clear()
    {
    }

    internal void SetBase(WebEngine engine)
    {
        FormPropertiesBorder.SetBase(engine);
        usrCtrlLineProps.SetBase(engine);
    }

    /// <summary>
    ///    Loads the properties from the element collection
    /// </summary>
    /// <param name="arrElems">An element collection</param>
    internal void LoadDataFrom(IEnumerable<IHTMLElement> arrElems)
    {
        // The model is loaded first because LoadToDialog reads it to fill the controls.
        dataStyleBorder.LoadDataFrom(arrElems);
        LoadToDialog(dataStyleBorder);

        // These flags only change the UI when UpdateControls runs, which this class does in
        // Border_Load.
        bPaddingEnabled = SupportsPadding(arrElems);
        bMarginEnabled  = SupportsMargin(arrElems);
    }

    /// <summary>
    ///    Saves the properties to the element collection
    /// </summary>
    /// <param name="arrElems">An element collection</param>
    internal void SaveDataTo(IEnumerable<IHTMLElement> arrElems)
    {
        // Copies the dialog into the model first, so edits made in the controls reach the
        // elements.
        SaveFromDialog(dataStyleBorder);
        dataStyleBorder.SaveDataTo(arrElems);
    }

    protected override void Dispose( bool disposing )
    {
        if (disposing)
        {
            components?.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        groupBox_VnejsiProstor = new GroupBox();
        button_Margins4 = new Button();
        label3 = new Label();
        numericUpDown_Margin = new NumericUpDown();
        label1 = new Label();
        label_Padding_Bodu = new Label();
        numericUpDown_Padding = new NumericUpDown();
        label_Padding_Vnitrni = new Label();
        groupBox_BorderProps = new GroupBox();
        usrCtrlLineProps = new LineProps();
        button_FourLines = new Button();
        groupBox_VnitrniProstor = new GroupBox();
        button_Padding4 = new Button();
        groupBox_VnejsiProstor.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDown_Margin).BeginInit();
        ((System.ComponentModel.ISupportInitialize)numericUpDown_Padding).BeginInit();
        groupBox_BorderProps.SuspendLayout();
        groupBox_VnitrniProstor.SuspendLayout();
        SuspendLayout();
        // 
        // groupBox_VnejsiProstor
        // 
        groupBox_VnejsiProstor.Controls.Add(button_Margins4);
        groupBox_VnejsiProstor.Controls.Add(label3);
        groupBox_VnejsiProstor.Controls.Add(numericUpDown_Margin);
        groupBox_VnejsiProstor.Controls.Add(label1);
        groupBox_VnejsiProstor.Location = new Point(248, 16);
        groupBox_VnejsiProstor.Name = "groupBox_VnejsiProstor";
        groupBox_VnejsiProstor.Size = new Size(176, 104);
        groupBox_VnejsiProstor.TabIndex = 25;
        groupBox_VnejsiProstor.TabStop = false;
        groupBox_VnejsiProstor.Text = "Vnější prostor kolem rámečku";
        // 
        // button_Margins4
        // 
        button_Margins4.Location = new Point(24, 64);
        button_Margins4.Name = "button_Margins4";
        button_Margins4.Size = new Size(120, 23);
        button_Margins4.TabIndex = 20;
        button_Margins4.Text = "Každá strana jinak ...";
        button_Margins4.Click += Button_Margins4_Click;
        // 
        // label3
        // 
        label3.Location = new Point(128, 32);
        label3.Name = "label3";
        label3.Size = new Size(40, 23);
        label3.TabIndex = 4;
        label3.Text = "bodů";
        // 
        // numericUpDown_Margin
        // 
        numericUpDown_Margin.Location = new Point(72, 32);
        numericUpDown_Margin.Name = "numericUpDown_Margin";
        numericUpDown_Margin.Size = new Size(48, 20);
        numericUpDown_Margin.TabIndex = 2;
        numericUpDown_Margin.KeyPress += NumericUpDown_Margin_KeyPress;
        numericUpDown_Margin.ValueChanged += NumericUpDown_Margin_ValueChanged;
        // 
        // label1
        // 
        label1.Location = new Point(16, 32);
        label1.Name = "label1";
        label1.Size = new Size(56, 16);
        label1.TabIndex = 0;
        label1.Text = "Tloušťka:";
        // 
        // label_Padding_Bodu
        // 
        label_Padding_Bodu.Location = new Point(128, 32);
        label_Padding_Bodu.Name = "label_Padding_Bodu";
        label_Padding_Bodu.Size = new Size(32, 16);
        label_Padding_Bodu.TabIndex = 5;
        label_Padding_Bodu.Text = "bodů";
        // 
        // numericUpDown_Padding
        // 
        numericUpDown_Padding.Location = new Point(72, 32);
        numericUpDown_Padding.Name = "numericUpDown_Padding";
        numericUpDown_Padding.Size = new Size(48, 20);
        numericUpDown_Padding.TabIndex = 3;
        numericUpDown_Padding.Value = new decimal(new int[] { 1, 0, 0, 0 });
        numericUpDown_Padding.KeyPress += NumericUpDown_Padding_KeyPress;
        numericUpDown_Padding.ValueChanged += NumericUpDown_Padding_ValueChanged;
        // 
        // label_Padding_Vnitrni
        // 
        label_Padding_Vnitrni.Location = new Point(16, 32);
        label_Padding_Vnitrni.Name = "label_Padding_Vnitrni";
        label_Padding_Vnitrni.Size = new Size(64, 23);
        label_Padding_Vnitrni.TabIndex = 1;
        label_Padding_Vnitrni.Text = "Tloušťka:";
        // 
        // groupBox_BorderProps
        // 
        groupBox_BorderProps.Controls.Add(usrCtrlLineProps);
        groupBox_BorderProps.Controls.Add(button_FourLines);
        groupBox_BorderProps.Location = new Point(16, 16);
        groupBox_BorderProps.Name = "groupBox_BorderProps";
        groupBox_BorderProps.Size = new Size(216, 224);
        groupBox_BorderProps.TabIndex = 24;
        groupBox_BorderProps.TabStop = false;
        groupBox_BorderProps.Text = "Vlastnosti rámečku";
        // 
        // usrCtrlLineProps
        // 
        usrCtrlLineProps.LineColor = Color.Black;
        usrCtrlLineProps.LineWidth = new decimal(new int[] { 1, 0, 0, 0 });
        usrCtrlLineProps.Location = new Point(16, 32);
        usrCtrlLineProps.Name = "usrCtrlLineProps";
        usrCtrlLineProps.Size = new Size(192, 104);
        usrCtrlLineProps.Style = StyleBorder.LineStyle.Undefined;
        usrCtrlLineProps.TabIndex = 20;
        // 
        // button_FourLines
        // 
        button_FourLines.Location = new Point(40, 144);
        button_FourLines.Name = "button_FourLines";
        button_FourLines.Size = new Size(120, 23);
        button_FourLines.TabIndex = 19;
        button_FourLines.Text = "Každá strana jinak ...";
        button_FourLines.Click += Button_FourLines_Click;
        // 
        // groupBox_VnitrniProstor
        // 
        groupBox_VnitrniProstor.Controls.Add(button_Padding4);
        groupBox_VnitrniProstor.Controls.Add(numericUpDown_Padding);
        groupBox_VnitrniProstor.Controls.Add(label_Padding_Vnitrni);
        groupBox_VnitrniProstor.Controls.Add(label_Padding_Bodu);
        groupBox_VnitrniProstor.Location = new Point(248, 136);
        groupBox_VnitrniProstor.Name = "groupBox_VnitrniProstor";
        groupBox_VnitrniProstor.Size = new Size(176, 104);
        groupBox_VnitrniProstor.TabIndex = 26;
        groupBox_VnitrniProstor.TabStop = false;
        groupBox_VnitrniProstor.Text = "Vnitřní prostor kolem rámečku";
        // 
        // button_Padding4
        // 
        button_Padding4.Location = new Point(28, 64);
        button_Padding4.Name = "button_Padding4";
        button_Padding4.Size = new Size(120, 23);
        button_Padding4.TabIndex = 21;
        button_Padding4.Text = "Každá strana jinak ...";
        button_Padding4.Click += Button_Padding4_Click;
        // 
        // Border
        // 
        Controls.Add(groupBox_VnitrniProstor);
        Controls.Add(groupBox_VnejsiProstor);
        Controls.Add(groupBox_BorderProps);
        Name = "Border";
        Size = new Size(440, 256);
        Load += Border_Load;
        groupBox_VnejsiProstor.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)numericUpDown_Margin).EndInit();
        ((System.ComponentModel.ISupportInitialize)numericUpDown_Padding).EndInit();
        groupBox_BorderProps.ResumeLayout(false);
        groupBox_VnitrniProstor.ResumeLayout(false);
        ResumeLayout(false);
    }

    /// <summary>
    ///    Loads the data in properties into the dialog
    /// </summary>
    /// <param name="data">Properties</param>
    private void LoadToDialog(StyleBorder data)
    {
        // Works on dataStyleBorder, which is the same object as data in every call made in this
        // class. For example, with styles {Solid, None, Solid, Solid} and widths {2,2,2,2}, the
        // widths become {2,0,2,2}.
        Normalize();

        usrCtrlLineProps.Style = data.GetSingleStyle();

        // The sentinels -1 and null mean the sides differ. SaveFromDialog treats them as "keep the
        // per-side values".
        if (data.IsSingleWidth())
            usrCtrlLineProps.LineWidth = data.GetSingleWidth();
        else
            usrCtrlLineProps.LineWidth = -1;

        if (data.IsSingleColor())
            usrCtrlLineProps.LineColor = data.GetSingleColor();
        else
            usrCtrlLineProps.LineColor = null;

        // Margin
        if (data.IsSingleMargin() && data.Margin[0] >= 0)
        {
            Ut.WinForm.SafeSetValue(numericUpDown_Margin, data.GetSingleMargin());
            numericUpDown_Margin.ForeColor = SystemColors.WindowText;
        }
        else
        {
            Ut.WinForm.SafeSetValue(numericUpDown_Margin, data.Margin[0]);
            numericUpDown_Margin.ForeColor = Color.Silver;
        }

        // Padding
        if (data.IsSinglePadding() && data.Padding[0] >= 0)
        {
            Ut.WinForm.SafeSetValue(numericUpDown_Padding, data.GetSinglePadding());
            numericUpDown_Padding.ForeColor = SystemColors.WindowText;
        }
        else
        {
            Ut.WinForm.SafeSetValue(numericUpDown_Padding, data.Padding[0]);
            numericUpDown_Padding.ForeColor = Color.Silver;
        }
    }

    /// <summary>
    ///    Saves the properties from the dialog into the <paramref name="data" />
    /// </summary>
    /// <param name="data">Properties</param>
    private void SaveFromDialog(StyleBorder data)
    {
        // For each property, a concrete dialog value is applied to all four sides. Otherwise the
        // per-side arrays of dataStyleBorder are copied into data. That copy matters when data is
        // a clone, as in Button_FourLines_Click.
        if (usrCtrlLineProps.Style != StyleBorder.LineStyle.Undefined)
            data.SetSingleStyle(usrCtrlLineProps.Style);
        else
            dataStyleBorder.BorderStyle.CopyTo(data.BorderStyle, 0);

        if (usrCtrlLineProps.LineWidth >= 0)
            data.SetSingleWidth(usrCtrlLineProps.LineWidth);
        else
            dataStyleBorder.BorderWidth.CopyTo(data.BorderWidth, 0);

        if (usrCtrlLineProps.LineColor != null)
            data.SetSingleColor(usrCtrlLineProps.LineColor);
        else
            dataStyleBorder.BorderColor.CopyTo(data.BorderColor, 0);

        // Editing a numeric box clears Silver through its ValueChanged and KeyPress handlers, so a
        // touched box is saved as one value for all sides.
        if (numericUpDown_Margin.ForeColor != Color.Silver)
            data.SetSingleMargin(numericUpDown_Margin.Value);
        else
            dataStyleBorder.Margin.CopyTo(data.Margin, 0);

        if (numericUpDown_Padding.ForeColor != Color.Silver)
            data.SetSinglePadding(numericUpDown_Padding.Value);
        else
            dataStyleBorder.Padding.CopyTo(data.Padding, 0);

        Normalize();
    }

    /// <summary>
    ///    Normalizes the width for styles 'none'
    /// </summary>
    private void Normalize()
    {
        // Indexes 0 to 3 are the four sides.
        for (var i = 0; i < 4; i++)
        {
            if (dataStyleBorder.BorderStyle[i] == StyleBorder.LineStyle.None)
                dataStyleBorder.BorderWidth[i] = 0;
        }
    }
    private void UpdateControls()
    {
        groupBox_VnitrniProstor.Enabled = bPaddingEnabled;
        groupBox_VnejsiProstor.Enabled = bMarginEnabled;
    }

    /// <summary>
    /// Returns true as soon as the collection has any element, and false when it is empty.
    /// </summary>
    private bool SupportsPadding(IEnumerable<IHTMLElement> arrElems)
    {
        foreach (var elem in arrElems)
        {
            var sTagName = elem.tagName.ToUpper();

            return true;
        }
        return false;
    }

    /// <summary>
    /// True if any element's tag is not TD, and false if all are TD or there are none. For example,
    /// [TD, DIV] gives true and [TD, TD] gives false.
    /// </summary>
    private bool SupportsMargin(IEnumerable<IHTMLElement> arrElems)
    {
        foreach (var elem in arrElems)
        {
            switch (elem.tagName.ToUpper())
            {
                case "TD":
                    break;
                default:
                    return true;
            }
        }
        return false;
    }

    private void Border_Load( object? sender, EventArgs e)
    {
        UpdateControls();
    }

    private void ComboBox_BorderStyle_SelectedIndexChanged( object? sender, EventArgs e)
    {
        UpdateControls();
    }

    /// <summary>
    /// Edits a clone, so cancelling leaves dataStyleBorder unchanged. SaveFromDialog runs first so
    /// pending edits in the controls reach the dialog. Errors are reported through
    /// Ut.Message.ErrorLow and are not rethrown.
    /// </summary>
    private void Button_FourLines_Click(object? sender, EventArgs e)
    {
        try
        {
            var tmpStyle = dataStyleBorder.Clone();
            SaveFromDialog(tmpStyle);

            if (FormPropertiesBorder.EditProperties(tmpStyle))
            {
                dataStyleBorder = tmpStyle;
                LoadToDialog(tmpStyle);
            }
        }
        catch (Exception ex)
        {
            Ut.Message.ErrorLow(ex);
        }
    }

    /// <summary>
    /// Clears the Silver "mixed" mark as soon as the user changes the value.
    /// </summary>
    private void NumericUpDown_Margin_ValueChanged(object? sender, EventArgs e)
    {
        numericUpDown_Margin.ForeColor = SystemColors .WindowText;
    }

    private void NumericUpDown_Margin_KeyPress(object? sender, KeyPressEventArgs e)
    {
        numericUpDown_Margin.ForeColor = SystemColors.WindowText;
    }

    private void NumericUpDown_Padding_ValueChanged(object? sender, EventArgs e)
    {
        numericUpDown_Padding.ForeColor = SystemColors.WindowText;
    }

    private void NumericUpDown_Padding_KeyPress(object? sender, KeyPressEventArgs e)
    {
        numericUpDown_Padding.ForeColor = SystemColors.WindowText;
    }
    /// <summary>
    /// Saves the dialog into the model first. It then seeds the form with the per-side array when
    /// the box is Silver, or with the box value on all four sides otherwise. On success it writes
    /// the form's widths into arrWidths and reloads the dialog, which recomputes the Silver state.
    /// </summary>
    private void Process4(Margin4 form, NumericUpDown numericUpDown, decimal[] arrWidths)
    {
        SaveFromDialog(dataStyleBorder);

        if (numericUpDown.ForeColor == Color.Silver)
        {
            for (var i = 0; i < 4; i++)
                form.SetWidth(arrWidths[i], i);
        }
        else
        {
            for (var i = 0; i < 4; i++)
                form.SetWidth(numericUpDown.Value, i);
        }

        if (Ut.WinForm.Succeeded(form.ShowDialog()))
        {
            for (var i = 0; i < 4; i++)
                arrWidths[i] = form.GetWidth(i);

            LoadToDialog(dataStyleBorder);
        }
    }

    private void Button_Margins4_Click(object? sender, EventArgs e)
    {
        Process4(FormMargin4, numericUpDown_Margin, dataStyleBorder.Margin);
    }

    private void Button_Padding4_Click(object? sender, EventArgs e)
    {
        Process4(FormPadding4, numericUpDown_Padding, dataStyleBorder.Padding);
    }
}
