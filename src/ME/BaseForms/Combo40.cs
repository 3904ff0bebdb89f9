/*
 * Keeps a map from display names to objects behind a ComboBox whose items are the names, so
 * callers select and read objects rather than strings. AddSoft and AddSoftEx put entries into the
 * map but keep them hidden until FlushAdded copies the pending names into Items. Init<T> clears,
 * adds and flushes in that order, while Add shows an entry at once. The Value setter selects the
 * first shown name whose object matches by FceEqualsEx. In read-only mode it cuts the list down to
 * that one name and rebuilds the full list on the next set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FentaNex.Collections.Generic;
using FentaNex.Sys;

namespace ME.BaseForms
{
    public class Combo40 : ComboBox
    {
        /// <summary>
        /// Optional comparer for Value lookups; when set, it replaces both the IHasID comparison
        /// and Equals for pairs where neither side is null or DBNull.
        /// </summary>
        public Func<object, object, bool> FceEquals { get; set; }
        
        /// <summary>
        /// Vraci a precte v konecne radne Data[Text]. User muze psat i neco co nixta nema!
        /// Pri streseni vysledku se nastavi prazdny Text pokud nebylo nalezeno.
        /// </summary>
        /// <see cref="ValueName"/>
        /// <see cref="AllValues"/>
        public object Value
        {
            get
            {
                // Resolves through the current text rather than SelectedItem, so a typed name goes
                // through the same map lookup.
                return ArrData[Text];
            }

            set
            {
                // Bring back the full list of shown names if an earlier read-only pass cut it down.
                if (Items.Count < ArrData.Count - ArrToBeAdded.Count)
                {
                    Items.Clear();
                    foreach (string strKey in ArrData.Keys)
                        if (!ArrToBeAdded.Contains(strKey))
                            Items.Add(strKey);
                }

                if (value == null)
                {
                    SelectedIndex = -1;
                    Text = null;
                }
                else
                {
                    bool bFound = false;
                    // Only shown items are searched, so an object added by AddSoft but not yet
                    // flushed cannot be selected; the first match wins.
                    foreach (string strName in Items)
                    {
                        object obj = ArrData[strName];

                        if (FceEqualsEx(obj, value))
                        {
                            SelectedItem = strName;
                            bFound = true;
                            break;
                        }
                    }

                    if (!bFound)
                        SelectedIndex = -1;
                }

                // Read-only mode leaves only the selected name in the list, so the dropdown offers
                // nothing else; an empty text leaves the list empty.
                if (bReadOnly)
                {
                    string strText = Text;
                    Items.Clear();
                    if (strText.IsNotEmpty())
                    {
                        Items.Add(strText);
                        SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Null matches only null and DBNull matches only DBNull; null against DBNull, or either of
        /// them against a real object, gives false without calling FceEquals.
        /// </summary>
        private bool FceEqualsEx(
            object a,
            object b)
        {
            if (a == null && b == null)
            {
                return true;
            }
            if (a == DBNull.Value && b == DBNull.Value)
            {
                return true;
            }
            if (a != null && b != null && a != DBNull.Value && b != DBNull.Value)
            {
                if (FceEquals != null)
                    return FceEquals(a, b);

                if (a is IHasID && b is IHasID)
                    return (a as IHasID).ID == (b as IHasID).ID;

                return a.Equals(b);
            }
            
            return false;
        }

        public string ValueName
        {
            get { return Text; }
            set
            {
                // Maps the display name back to its object and reuses the Value setter for
                // selection and read-only trimming.
                object idTag = ArrData[value];
                Value = idTag;
            }
        }

        /// <summary>
        /// <see cref="AddSoft"/>
        /// </summary>
        private SafeDictionary<string, object> ArrData { get; } = new SafeDictionary<string, object>();

        public object AllValues { get { return ArrData.Values; } }

        public bool ReadOnly
        {
            get => bReadOnly;
            set
            {
                bReadOnly = value;
                // Reassigning the current value reruns the setter, which rebuilds the full list
                // when leaving read-only and trims it when entering read-only.
                Value = Value;
            }
        }

        private bool bReadOnly = false;
        /// <summary>
        /// Names already in ArrData but not yet in Items; the Value setter uses this count to tell
        /// whether Items has been trimmed.
        /// </summary>
        private List<object> ArrToBeAdded { get; } = new List<object>();

        public Combo40()
        {

        }

        public void Init()
        {
            ArrData.Clear();
            ArrToBeAdded.Clear();
            SelectedIndex = -1;
            Items.Clear();
        }

        public void Init<T>(IEnumerable<T> arrData, Func<T, string> convert, T defaultValue)
        {
            this.Init(arrData, convert);
            Value = defaultValue;
        }
        
        /// <summary>
        /// Names are added softly, so if convert gives two elements the same name, the first is
        /// kept and the later one is dropped.
        /// </summary>
        public void Init<T>(IEnumerable<T> arrData, Func<T, string> convert)
        {
            Init();
            foreach (T dto in arrData)
            {
                string strName = convert(dto);
                AddSoft(strName, dto);
            }

            FlushAdded();
        }

        public void AddSoftEx(string strName, object obj, string strUnique)
        {
            if (strName == null) return;
            
            string strFinalName = strName;
            int i = 1;
            // A taken name first gets the caller's suffix, then numbered suffixes built from the
            // bare name: if Praha and Praha (X) are both taken, the result is Praha (1).
            if (ArrData.ContainsKey(strFinalName))
                strFinalName = strName + " (" + strUnique + ")";
            
            while (ArrData.ContainsKey(strFinalName))
            {
                strFinalName = strName + " (" + i + ")";
                i++;   
            }

            AddSoft(strFinalName, obj);
        }

        /// <summary>
        /// Vlozi se pouze vnitrni slovnik. Vizualizace nebere ohled na tyto objekty. FlushAdded pro jejich zobrazeni.
        /// </summary>
        public void AddSoft(string strName, object obj)
        {
            // A duplicate name is ignored, keeping the object stored first.
            if (ArrData.ContainsKey(strName))
                return;

            ArrData.Add(strName, obj);
            ArrToBeAdded.Add(strName);
        }

        public void FlushAdded()
        {
            object[] arr = ArrToBeAdded.ToArray();
            Items.AddRange(arr);
            ArrToBeAdded.Clear();
        }

        public void Add(string strName, object obj)
        {
            // Shows the name at once, bypassing the pending list, so no FlushAdded is needed.
            ArrData.Add(strName, obj);
            Items.Add(strName);
        }
    }
}
