/*
 * Reads <mex:KlientDirective> elements from a document and runs them when their hotkey is pressed.
 * The manager builds one KlientDirective per element at construction, so it only knows the
 * directives present at that moment. Each directive copies its Type, Key, Action, Elements and
 * Value attributes once. ProcessHotKeyDirective picks hotkey directives by key, and Process
 * dispatches on Action; ToggleClass is the only action acted upon.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using FentaNex.FileFormat.Html;
using FentaNex.FileFormat.Html.Enum;
using mshtml;
using FentaNex.Sys;

namespace ME.Editor
{
    /// <summary>
    /// Manager for <mex:KlientDirective>
    /// </summary>
    public class KlientDirectiveManager
    {
        List<KlientDirective> Directives { get; set; } = new List<KlientDirective>();

        public KlientDirectiveManager(IHTMLDocument2 axDoc)
        {
            foreach (var elem in axDoc.Elements().Where(a => a.IsTagName(KlientDirective.Tag)))
            {
                var klientDirective = new KlientDirective(elem);
                this.Directives.Add(klientDirective);
            }
        }

        /// <summary>
        /// Return true if hotkey processed
        /// </summary>
        /// <param name="strKey">strKey<see cref="string"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public bool ProcessHotKeyDirective(WebEngine engine, string strKey)
        {
            bool retval = false;
            // Every matching directive runs, not just the first. Keys compare case-insensitively,
            // so "ctrl+shift+o" matches "Ctrl+Shift+O". The result is true when at least one
            // directive ran.
            foreach (var item in this.Directives.Where(a => a.IsHotKey && a.Key.EqualsNoCase(strKey)))
            {
                item.Process(engine);
                retval = true;
            }
            return retval;
        }
    }

    public class KlientDirective
    {
        #region Constants

        public const string Tag = "mex:KlientDirective";

        public const string TypeHotKey = "HotKey";

        public const string KeyCtrlShiftO = "Ctrl+Shift+O";

        public const string ActionToggleClass = "ToggleClass";

        #endregion
        public string Type { get; set; }

        public string Key { get; set; }

        public string Action { get; set; }

        public string Elements { get; set; }

        public string Value { get; set; }

        public bool IsHotKey => this.Type.EqualsNoCase(TypeHotKey);

        public KlientDirective(IHTMLElement elem)
        {
            Debug.Assert(elem.IsTagName(Tag));
            this.Type = elem.GetAttribute(nameof(Type));
            this.Key = elem.GetAttribute(nameof(Key));
            this.Action = elem.GetAttribute(nameof(Action));
            this.Elements = elem.GetAttribute(nameof(Elements));
            this.Value = elem.GetAttribute(nameof(Value));
        }

        public void Process(WebEngine engine)
        {
            // The switch compares Action case-sensitively, and any other action value does
            // nothing.
            switch (this.Action)
            {
                case ActionToggleClass:
                    this.ProcessActionToggleClass(engine);
                    break;
            }
        }

        public void ProcessActionToggleClass(WebEngine engine)
        {
            // An empty Value stops the action with a message exception before any element changes.
            if (this.Value.IsEmpty())
                throw new ExceptionMessage("<mex:KlientDirective Value> nemá hodnotu");

            // The selected editable td elements are copied to an array before their classes are
            // toggled.
            var elements = engine.Selection.SelectedEditable("td").ToArray();
            foreach (var item in elements)
            {
                item.ToggleClass(this.Value);
            }
        }
    }
}
