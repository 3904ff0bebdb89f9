/*
 * Shows and edits the mouse event handler attributes, class and id of a set of selected HTML
 * elements. LoadDataFrom reads each attribute from every element. If the elements disagree, the
 * field stays empty and turns pink. SaveDataTo writes each field back to every element, but skips
 * fields that are pink and empty so each element keeps its own value. The id field is editable
 * only when exactly one element is loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using mshtml;
using ME.Html;

namespace ME.Editor.UserControl;

public class MouseEvents : System.Windows.Forms.UserControl
{
    private readonly Container? components = null;

    private Label label1;
    private TextBox textBox_OnMouseOver;
    private Label label3;
    private Label label_OnMOuseOver;
    private TextBox textBox_OnMouseLeave;
    private TextBox textBox_OnMouseOut;
    private TextBox textBox_OnMouseDown;
    private Label label_OnMouseDown;
    private TextBox textBox_OnMouseUp;
    private Label label4;
    private Label label2;
    private Label label5;
    private TextBox textBox_ID;
    private TextBox textBox_OnClick;
    private Label label6;
    private TextBox textBox_Class;
    private Label label7;

    public MouseEvents()
    {
        InitializeComponent();
    }

    public void Clear()
    {

    }

    /// <summary>
    ///    Loads the elements
    /// </summary>
    /// <param name="arrElems">Elements</param>
    internal void LoadDataFrom(IEnumerable<IHTMLElement> arrElems)
    {
        try
        {
            bool bDiffers;
            // bDiffers is reused for each attribute in turn, and each colour is set right after
            // its own read.
            textBox_OnClick.Text = GetAttribute(arrElems, "onclick", out bDiffers);
            textBox_OnClick.BackColor = GetColor(bDiffers);

            textBox_OnMouseOver.Text = GetAttribute(arrElems, "onmouseover", out bDiffers);
            textBox_OnMouseOver.BackColor = GetColor(bDiffers);

            textBox_OnMouseLeave.Text = GetAttribute(arrElems, "onmouseleave", out bDiffers);
            textBox_OnMouseLeave.BackColor = GetColor(bDiffers);

            textBox_OnMouseOut.Text = GetAttribute(arrElems, "onmouseout", out bDiffers);
            textBox_OnMouseOut.BackColor = GetColor(bDiffers);

            textBox_OnMouseDown.Text = GetAttribute(arrElems, "onmousedown", out bDiffers);
            textBox_OnMouseDown.BackColor = GetColor(bDiffers);

            textBox_OnMouseUp.Text = GetAttribute(arrElems, "onmouseup", out bDiffers);
            textBox_OnMouseUp.BackColor = GetColor(bDiffers);

            textBox_Class.Text = GetAttribute(arrElems, "class", out bDiffers);
            textBox_Class.BackColor = GetColor(bDiffers);

            // The id is loaded only for a single element. With more elements the box is disabled,
            // and SaveDataTo then leaves every id unchanged.
            if (arrElems.Count() == 1)
            {
                textBox_ID.Text = GetAttribute(arrElems, "id", out bDiffers);
                textBox_ID.Enabled = true;
            }
            else
            {
                textBox_ID.Enabled = false;
            }
        }
        catch (Exception)
        {
            // Reports the failure and then rethrows, so the caller still sees the exception.
            Ut.Message.Error("MouseEvents.LoadDataFrom");
            throw;
        }
    }

    /// <summary>
    ///    Saves data into the elements
    /// </summary>
    internal void SaveDataTo(List<IHTMLElement> arrElems)
    {
        if (arrElems.Count == 0)
            return;

        for( var i = 0; i < arrElems.Count; i++ )
        {
            var elem = arrElems[i];
            SaveDataTo(elem);
            // Stores the reference back in its slot after the per-element save.
            arrElems[i] = elem;
        }

        if (textBox_ID.Enabled)
        {
            // The box is enabled only when LoadDataFrom saw exactly one element. This relies on
            // the same selection being passed to both methods.
            Debug.Assert(arrElems.Count == 1);
            arrElems[0].id = textBox_ID.Text.Trim();
        }
    }
    /// <summary>
    ///    Saves data into an element
    /// </summary>
    /// <param name="elem">An element</param>
    public void SaveDataTo(IHTMLElement elem)
    {
        var sData = textBox_OnClick.Text.Trim();
        // Writes only if the values agreed at load (white) or the user typed text. The inner test
        // skips writing an empty value to an element with no handler (DBNull), so no empty
        // attribute is created. For example, a white empty box with an existing handler clears the
        // handler to "".
        if (textBox_OnClick.BackColor == GetColor(false) || textBox_OnClick.Text.Length > 0)
            if (elem.onclick != DBNull.Value || sData.Length > 0)
                elem.onclick = sData;

        sData = textBox_OnMouseOver.Text.Trim();
        if (textBox_OnMouseOver.BackColor == GetColor(false) || textBox_OnMouseOver.Text.Length > 0)
            if (elem.onmouseover != DBNull.Value || sData.Length > 0)
                elem.onmouseover = sData;

        sData = textBox_OnMouseOut.Text.Trim();
        if (textBox_OnMouseOut.BackColor == GetColor(false) || textBox_OnMouseOut.Text.Length > 0)
            if (elem.onmouseout != DBNull.Value || sData.Length > 0)
                elem.onmouseout = sData;

        sData = textBox_OnMouseDown.Text.Trim();
        if (textBox_OnMouseDown.BackColor == GetColor(false) || textBox_OnMouseDown.Text.Length > 0)
            if (elem.onmousedown != DBNull.Value || sData.Length > 0)
                elem.onmousedown = sData;

        sData = textBox_OnMouseUp.Text.Trim();
        if (textBox_OnMouseUp.BackColor == GetColor(false) || textBox_OnMouseUp.Text.Length > 0)
            if (elem.onmouseup != DBNull.Value || sData.Length > 0)
                elem.onmouseup = sData;

        // Unlike the handlers, class has no DBNull check, so a white empty box writes an empty
        // class name.
        if (textBox_Class.BackColor == GetColor(false) || textBox_Class.Text.Length > 0)
            elem.className = textBox_Class.Text.Trim();
    }

    /// <summary>
    /// Pink marks a field whose elements disagreed. SaveDataTo compares BackColor against the white
    /// value to decide what to write.
    /// </summary>
    private Color GetColor(bool bDiffer)
    {
        if (bDiffer)
            return Color.Pink;
        else
            return Color.White;
    }

    /// <summary>
    /// Returns null for an empty collection or when the values differ, and otherwise returns the
    /// shared value. For example, onclick values "a", "a", "b" give null with bDiffer set to true.
    /// </summary>
    private string? GetAttribute(IEnumerable<IHTMLElement> arrElems, string strAttribName, out bool bDiffer)
    {
        bDiffer = false;
        if (arrElems.Count() == 0)
            return null;

        var sAttrib = GetAttribute(arrElems.FirstOrDefault(), strAttribName);

        foreach (var elem in arrElems)
        {
            var sCheck = GetAttribute(elem, strAttribName);
            if (sCheck != sAttrib)
            {
                bDiffer = true;
                return null;
            }
        }
        return sAttrib;
    }
    /// <summary>
    /// Parses the element's outerHTML with Doc and reads the attribute from its first element.
    /// </summary>
    private string? GetAttribute(IHTMLElement elem, string strAttribName)
    {
        var doc = new Doc();
        doc.LoadFromString(elem.outerHTML);
        var node = doc.FirstElement;
        return node.GetAttribute(strAttribName);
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
        label1 = new System.Windows.Forms.Label();
        textBox_OnMouseOver = new System.Windows.Forms.TextBox();
        textBox_OnMouseOut = new System.Windows.Forms.TextBox();
        label_OnMOuseOver = new System.Windows.Forms.Label();
        textBox_OnMouseLeave = new System.Windows.Forms.TextBox();
        label3 = new System.Windows.Forms.Label();
        textBox_OnMouseDown = new System.Windows.Forms.TextBox();
        label_OnMouseDown = new System.Windows.Forms.Label();
        textBox_OnMouseUp = new System.Windows.Forms.TextBox();
        label4 = new System.Windows.Forms.Label();
        label2 = new System.Windows.Forms.Label();
        label5 = new System.Windows.Forms.Label();
        textBox_ID = new System.Windows.Forms.TextBox();
        textBox_OnClick = new System.Windows.Forms.TextBox();
        label6 = new System.Windows.Forms.Label();
        textBox_Class = new System.Windows.Forms.TextBox();
        label7 = new System.Windows.Forms.Label();
        SuspendLayout();
        // 
        // label1
        // 
        label1.Location = new System.Drawing.Point(16, 72);
        label1.Name = "label1";
        label1.RightToLeft = RightToLeft.No;
        label1.Size = new System.Drawing.Size(48, 16);
        label1.TabIndex = 0;
        label1.Text = "over:";
        // 
        // textBox_OnMouseOver
        // 
        textBox_OnMouseOver.Location = new System.Drawing.Point(48, 72);
        textBox_OnMouseOver.Name = "textBox_OnMouseOver";
        textBox_OnMouseOver.Size = new System.Drawing.Size(376, 20);
        textBox_OnMouseOver.TabIndex = 1;
        textBox_OnMouseOver.Text = "";
        // 
        // textBox_OnMouseOut
        // 
        textBox_OnMouseOut.Location = new System.Drawing.Point(48, 96);
        textBox_OnMouseOut.Name = "textBox_OnMouseOut";
        textBox_OnMouseOut.Size = new System.Drawing.Size(376, 20);
        textBox_OnMouseOut.TabIndex = 3;
        textBox_OnMouseOut.Text = "";
        // 
        // label_OnMOuseOver
        // 
        label_OnMOuseOver.Location = new System.Drawing.Point(16, 96);
        label_OnMOuseOver.Name = "label_OnMOuseOver";
        label_OnMOuseOver.RightToLeft = RightToLeft.No;
        label_OnMOuseOver.Size = new System.Drawing.Size(48, 16);
        label_OnMOuseOver.TabIndex = 2;
        label_OnMOuseOver.Text = "out:";
        // 
        // textBox_OnMouseLeave
        // 
        textBox_OnMouseLeave.Enabled = false;
        textBox_OnMouseLeave.Location = new System.Drawing.Point(48, 144);
        textBox_OnMouseLeave.Name = "textBox_OnMouseLeave";
        textBox_OnMouseLeave.Size = new System.Drawing.Size(376, 20);
        textBox_OnMouseLeave.TabIndex = 5;
        textBox_OnMouseLeave.Text = "";
        // 
        // label3
        // 
        label3.Enabled = false;
        label3.Location = new System.Drawing.Point(16, 144);
        label3.Name = "label3";
        label3.RightToLeft = RightToLeft.No;
        label3.Size = new System.Drawing.Size(48, 16);
        label3.TabIndex = 4;
        label3.Text = "leave:";
        // 
        // textBox_OnMouseDown
        // 
        textBox_OnMouseDown.Location = new System.Drawing.Point(48, 120);
        textBox_OnMouseDown.Name = "textBox_OnMouseDown";
        textBox_OnMouseDown.Size = new System.Drawing.Size(376, 20);
        textBox_OnMouseDown.TabIndex = 7;
        textBox_OnMouseDown.Text = "";
        // 
        // label_OnMouseDown
        // 
        label_OnMouseDown.Location = new System.Drawing.Point(16, 120);
        label_OnMouseDown.Name = "label_OnMouseDown";
        label_OnMouseDown.RightToLeft = RightToLeft.No;
        label_OnMouseDown.Size = new System.Drawing.Size(40, 16);
        label_OnMouseDown.TabIndex = 6;
        label_OnMouseDown.Text = "down:";
        // 
        // textBox_OnMouseUp
        // 
        textBox_OnMouseUp.Location = new System.Drawing.Point(48, 168);
        textBox_OnMouseUp.Name = "textBox_OnMouseUp";
        textBox_OnMouseUp.Size = new System.Drawing.Size(376, 20);
        textBox_OnMouseUp.TabIndex = 9;
        textBox_OnMouseUp.Text = "";
        // 
        // label4
        // 
        label4.Location = new System.Drawing.Point(16, 168);
        label4.Name = "label4";
        label4.RightToLeft = RightToLeft.No;
        label4.Size = new System.Drawing.Size(24, 16);
        label4.TabIndex = 8;
        label4.Text = "up:";
        // 
        // label2
        // 
        label2.Location = new System.Drawing.Point(48, 16);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(100, 16);
        label2.TabIndex = 10;
        label2.Text = "On mouse ..";
        // 
        // label5
        // 
        label5.Location = new System.Drawing.Point(24, 216);
        label5.Name = "label5";
        label5.Size = new System.Drawing.Size(24, 16);
        label5.TabIndex = 11;
        label5.Text = "id:";
        // 
        // textBox_ID
        // 
        textBox_ID.Location = new System.Drawing.Point(48, 216);
        textBox_ID.Name = "textBox_ID";
        textBox_ID.Size = new System.Drawing.Size(120, 20);
        textBox_ID.TabIndex = 12;
        textBox_ID.Text = "";
        // 
        // textBox_OnClick
        // 
        textBox_OnClick.Location = new System.Drawing.Point(48, 48);
        textBox_OnClick.Name = "textBox_OnClick";
        textBox_OnClick.Size = new System.Drawing.Size(376, 20);
        textBox_OnClick.TabIndex = 14;
        textBox_OnClick.Text = "";
        // 
        // label6
        // 
        label6.Location = new System.Drawing.Point(16, 48);
        label6.Name = "label6";
        label6.RightToLeft = RightToLeft.No;
        label6.Size = new System.Drawing.Size(48, 16);
        label6.TabIndex = 13;
        label6.Text = "Click:";
        label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // textBox_Class
        // 
        textBox_Class.Location = new System.Drawing.Point(224, 216);
        textBox_Class.Name = "textBox_Class";
        textBox_Class.Size = new System.Drawing.Size(200, 20);
        textBox_Class.TabIndex = 16;
        textBox_Class.Text = "";
        // 
        // label7
        // 
        label7.Location = new System.Drawing.Point(192, 216);
        label7.Name = "label7";
        label7.Size = new System.Drawing.Size(40, 16);
        label7.TabIndex = 15;
        label7.Text = "class:";
        // 
        // MouseEvents
        // 
        Controls.Add(textBox_Class);
        Controls.Add(label7);
        Controls.Add(textBox_OnClick);
        Controls.Add(label6);
        Controls.Add(textBox_ID);
        Controls.Add(label5);
        Controls.Add(label2);
        Controls.Add(textBox_OnMouseUp);
        Controls.Add(label4);
        Controls.Add(textBox_OnMouseDown);
        Controls.Add(label_OnMouseDown);
        Controls.Add(textBox_OnMouseLeave);
        Controls.Add(label3);
        Controls.Add(textBox_OnMouseOut);
        Controls.Add(label_OnMOuseOver);
        Controls.Add(textBox_OnMouseOver);
        Controls.Add(label1);
        Name = "MouseEvents";
        Size = new System.Drawing.Size(440, 264);
        ResumeLayout(false);

    }
}
