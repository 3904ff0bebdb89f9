/*
 * Keeps the undo history of a browser document's body as a list of snapshots, with an index to the
 * current one. Each snapshot after the first stores only the characters that differ from the
 * snapshot before it. InsertIfChanged reads the body's innerHTML and inline style and appends a
 * snapshot when they differ from the current one, dropping any redo entries first. Undo and Redo
 * move the index and write that snapshot back into the body.
 */
using System.Collections.Generic;
using ME;
using ME.Ut;
using FentaNex.FileFormat.Html;
using System.Diagnostics;
using System;
using FentaNex.Sys;
using mshtml;
using System.Linq;

namespace ME.Editor
{
    public class UndoSnapshot
    {
        private UndoSnapshot PrevSnapshot { get; }
        /// <summary>
        /// Holds the full content when there is no previous snapshot, and otherwise only the
        /// changed middle part between the prefix and suffix it shares with the previous snapshot.
        /// </summary>
        private char[] ArrMiddle { get; }
        public string BodyStyle { get; }
        private int BytesAbove { get; }
        private int BytesBelow { get; }

        public string HTMLData { get { return new string(GetData()); } }

        /// <summary>
        /// The body style is always stored whole. Only the HTML characters are delta-coded against
        /// the previous snapshot.
        /// </summary>
        public UndoSnapshot(char[] arrData, string strBodyStyle, UndoSnapshot prev)
        {
            if (prev == null)
            {
                BodyStyle = strBodyStyle;
                ArrMiddle = Arrays.CreateNew(arrData, 0, arrData.Length);
            }
            else
            {
                char[] x = prev.GetData();

                BodyStyle = strBodyStyle;
                BytesAbove = Arrays.GetBeginningEqualLength(x, arrData);
                BytesBelow = Arrays.GetEndingEqualLength(x, arrData);
                // Stops the shared prefix and suffix from covering the same characters twice. For
                // example, with lengths 3 and 2 and counts of 2 and 2, BytesBelow becomes 0 and
                // the middle keeps 1 character.
                if (BytesAbove + BytesBelow > Math.Min(arrData.Length, x.Length)) BytesBelow = Math.Min(arrData.Length, x.Length) - BytesAbove;
                if (BytesAbove + BytesBelow > arrData.Length) BytesBelow = 0; // if they overlap, too bad

                int nNewLength = arrData.Length - BytesAbove - BytesBelow;
                ArrMiddle = Arrays.CreateNew(arrData, BytesAbove, nNewLength);
                PrevSnapshot = prev;

                // assert
                char[] c = GetData();
                if (!Arrays.Equal(arrData, c))
                {
                    for (int i = Math.Min(arrData.Length, c.Length); i-- > 0;)
                    {
                        if (arrData[i] != c[i])
                        {
                            Debug.Assert(false);
                            // error here!
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the content by walking back through the chain of previous snapshots, so the
        /// cost grows with the number of delta snapshots since the last full one.
        /// </summary>
        public char[] GetData()
        {
            // With no shared prefix or suffix, ArrMiddle already holds the whole input, so no join
            // is needed.
            if (PrevSnapshot == null || (BytesAbove == 0 && BytesBelow == 0))
                return ArrMiddle;

            char[] x = PrevSnapshot.GetData();

            return Arrays.Join(x, BytesAbove, ArrMiddle, BytesBelow);
        }
    }

    public class UndoSnapshotPool
    {
        private WebEngine Engine { get; }
        public int Count { get { return ArrSnapshots.Count; } }
        public bool CanUndo { get { return nCurrentSnapshot > 0; } }
        public bool CanRedo { get { return nCurrentSnapshot < ArrSnapshots.Count - 1; } }
        private List<UndoSnapshot> ArrSnapshots { get; } = new List<UndoSnapshot>();

        /// <summary>
        /// Stays at -1 while the list is empty, and CurrentSnapshot and CurrentData then return
        /// null.
        /// </summary>
        private int nCurrentSnapshot = -1;

        public UndoSnapshotPool(WebEngine engine)
        {
            Engine = engine;
        }
        public void Reset()
        {
            Clear();
            InsertIfChanged();
        }
        public bool HasChanged()
        {
            char[] aData = GetHTMLFromAxDoc();
            string strBodyStyle = GetBodyStyleFromAxDoc();
            return !EqualsCurrentData(aData, strBodyStyle);
        }
        public void InsertIfChanged()
        {
            char[] aData = GetHTMLFromAxDoc();
            string strBodyStyle = GetBodyStyleFromAxDoc();
            if (!EqualsCurrentData(aData, strBodyStyle)) Insert(aData, strBodyStyle);
            Engine.UpdateUndoButtons();
        }
        public void Undo()
        {
            if (!CanUndo) return;
            nCurrentSnapshot--;
            PushDataFromBufferToAxDoc();
        }
        public void Redo()
        {
            if (!CanRedo) return;
            nCurrentSnapshot++;
            PushDataFromBufferToAxDoc();
        }
        private UndoSnapshot CurrentSnapshot
        {
            get
            {
                if (0 <= nCurrentSnapshot && nCurrentSnapshot < ArrSnapshots.Count) return ArrSnapshots[nCurrentSnapshot];
                return null;
            }
        }
        char[] CurrentData
        {
            get
            {
                UndoSnapshot sn = CurrentSnapshot;
                return sn?.GetData();
            }
        }
        string CurrentBodyStyle
        {
            get
            {
                UndoSnapshot sn = CurrentSnapshot;
                return sn?.BodyStyle;
            }
        }
        private void Insert(char[] arrHTML, string strBodyStyle)
        {
            if (arrHTML == null) return;
            // Drops every snapshot after the current one, so a new edit made after an undo
            // discards the redo history.
            RemoveUnusableSnapshots();

            if (EqualsCurrentData(arrHTML, strBodyStyle)) return;

            UndoSnapshot snapshot = new UndoSnapshot(arrHTML, strBodyStyle, CurrentSnapshot);

            ArrSnapshots.Add(snapshot);
            nCurrentSnapshot = ArrSnapshots.Count - 1;
        }
        public bool PushDataFromBufferToAxDoc()
        {

            HTMLBody body = Engine.Browser.AxDoc.body as HTMLBody;
            // The scroll position is saved because replacing innerHTML resets it, and it is
            // restored only after SafeDoEvents has let the browser process the new content.
            int nLeft = body.scrollLeft;
            int nTop = body.scrollTop;
            char[] arrData = CurrentData;
            if (arrData != null)
            {
                string strHTML = new string(arrData);
                Engine.Browser.AxDoc.body.innerHTML = strHTML;
                Engine.Browser.AxDoc.body.style.cssText = CurrentBodyStyle;
            }

            Engine.SafeDoEvents();
            body.scrollLeft = nLeft;
            body.scrollTop = nTop;

            Engine.UpdateUndoButtons();
            return arrData != null;
        }
        private void RemoveUnusableSnapshots()
        {
            // For example, with 5 snapshots and index 2, the two entries at positions 3 and 4 are
            // removed.
            int nStartPos = nCurrentSnapshot + 1;
            int nPocet = ArrSnapshots.Count - nStartPos;
            if (nPocet > 0) ArrSnapshots.RemoveRange(nStartPos, nPocet);
        }
        private bool EqualsCurrentData(char[] arrHTML, string strBodyStyle)
        {
            char[] cData = CurrentData;
            // Equal only when the HTML characters match and the body style strings are also equal.
            // A null on just one side counts as different.
            if (arrHTML != cData && (arrHTML == null || cData == null)) return false;

            bool bEq = cData.EqualsByElements(arrHTML);
            if (!bEq) return bEq;

            return CurrentBodyStyle == strBodyStyle;
        }
        private void Clear()
        {
            ArrSnapshots.Clear();
            nCurrentSnapshot = -1;
        }
        private IHTMLElement Body()
        {
            if (Engine != null && Engine.Browser.AxDoc != null) return Engine.Browser.AxDoc.body;
            return null;
        }
        private string GetBodyStyleFromAxDoc()
        {
            IHTMLElement body = Body();
            if (body != null && body.style != null) return body.style.cssText;
            return null;
        }
        private char[] GetHTMLFromAxDoc()
        {
            IHTMLElement body = Body();
            if (body != null)
            {
                string str = body.innerHTML;
                if (str != null) return str.ToCharArray();
            }

            return null;
        }
    }
}
