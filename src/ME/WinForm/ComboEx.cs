using System.Collections.Generic;

using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;

using ME.Ut;
using FentaNex.Sys;

namespace ME.WinForm
{
	/// <summary>
	/// Shows string names while Value maps the shown name to its object through a SortedList; names
	/// are unique keys and Items holds names only.
	/// </summary>
	public class ComboEx : ComboBox
	{
        #region Data
        private SortedList arrData = new SortedList();

        // doc "Pokud je nastaveno na true, pak je nelze editovat."
        private bool bReadOnly = false;

        #endregion

        #region Value
        // doc "Smart accessor - in Text of the combo is shown name of the object (which stored in Dictionary), accessing this atomatically find the object with proper name."
        public object Value
		{
			get
			{
			    // Looks up by the current Text, so typed text equal to a name returns its object;
			    // no match returns null.
			    return arrData[Text];
			}
			set
			{
                if (value == null)
                {
                    this.SelectedIndex = -1;
                    Text = null;
                }
                else
                {
                    // IndexOfValue compares with Equals; if one object sits under several names,
                    // the first in key order wins.
                    int nIndex = arrData.IndexOfValue(value);
                    if (nIndex < 0)
                    {
                        this.SelectedIndex = -1;
                    }
                    else
                    {
                        object objName = arrData.GetKey(nIndex);
                        Text = objName as string;
                    }
                }

                // In read-only mode Items shrinks to the shown name alone, while arrData keeps
                // every entry, so Value can still be set to any stored object.
                if (bReadOnly)
                {
                    string strText = Text;
                    this.Items.Clear();
                    if (strText.IsNotEmpty())
                    {
                        this.Items.Add(strText);
                        this.SelectedIndex = 0;
                    }
                }                
			}
		}
		#endregion

		#region ValueName
		// doc "Accessor do textu, ktery je oznaceny (odpovida zobrazovanemu jmenu). Neni tedy potreba brat jmeno z ValueInfo."
		public string ValueName
		{
			get
			{
			    return Text;
			}
            set
            {
                // An unknown name gives null, which clears the selection.
                object objValue = arrData[value];
                this.Value = objValue;
            }
		}
        #endregion

        #region AllValues
        // doc "Pole vsech objektu."
        public object AllValues
        {
            get
            {
                return arrData.Values;
            }
        }
        #endregion

        #region ReadOnly
        // doc "Pokud je nastaveno na true, pak je nelze editovat."
        public bool ReadOnly
        {
            get
            {
                return bReadOnly;
            }
            set
            {
                bReadOnly = value;
                // Reassigning Value reapplies the read-only item list; after turning it off, Items
                // keeps only the shown name until an Init call refills it.
                Value = Value;
            }
        }
        #endregion

        #region ArrToBeAdded
        /// <summary>
        /// Names added by AddSoft that are not yet in Items; FlushAdded moves them across.
        /// </summary>
        private List<object> ArrToBeAdded { get; } = new List<object>();
        #endregion

        #region Constructor
        public ComboEx()
		{	        
        }
        #endregion

        #region Init ()
        // doc "Vyprazdni combo"
        public void Init()
        {
            // Assigns a new list rather than calling Clear, so a list handed to Init(SortedList)
            // is not emptied.
            arrData = new SortedList();
            ArrToBeAdded.Clear();
            SelectedIndex = -1;
            Items.Clear();
        }
        #endregion

        #region Init<TBase> (arrData, convert, defaultValue)
        // doc "Init combo from enumeration."
        public void Init<TBase>(IEnumerable<TBase> arrData, Func<TBase, string> convert, TBase defaultValue)
        {
            // A defaultValue not in the data clears the selection.
            Init<TBase>(arrData, convert);
            // doc "Puvodni vybrane empty."
            Value = defaultValue;
        }
        #endregion

        #region Init<TBase> (arrData, convert)
        // doc "Init combo from enumeration."
        public void Init<TBase>(IEnumerable<TBase> arrData, Func<TBase, string> convert)
        {
            Init();
            foreach (TBase objBase in arrData)
            {
                string strName = convert.Invoke(objBase);
                AddSoft(strName, objBase);
            }
            // One AddRange for all names instead of an Items.Add per item.
            FlushAdded();
        }
        #endregion

        #region AddSoftUnique
        // doc "Add the name with prefix if the same item already exists."
        public void AddSoftEx(string strName, object obj, string strUnique)
        {
            // E.g. name "Item", unique "X": if "Item" is taken it becomes "Item (X)", and if that
            // is taken too, "Item (1)", "Item (2)" and so on.
            if (strName == null)
                return;

            string strNewName = strName;
            int i = 1;
            if (arrData.ContainsKey(strNewName))
                strNewName = strName + " (" + strUnique + ")";

            while (arrData.ContainsKey(strNewName))
            {
                strNewName = strName + " (" + i + ")";
                i++;
            }

            AddSoft(strNewName, obj);
        }
        #endregion

        #region AddSoft
        // doc "Add the value and dont recreate the list yet."
        public void AddSoft(string strName, object obj)
        {
            // A duplicate name is dropped silently and the first object stays.
            if (arrData.ContainsKey(strName))
                // doc "Tady by dolo k pruseru dat a bylo by nutne zmenit algoritmus."
                return;

            // Items stays unchanged until FlushAdded.
            arrData.Add(strName, obj);
            ArrToBeAdded.Add(strName);
        }
        #endregion

        #region FlushAdded
        // doc "Split hard and soft inserting because hard inserting is time expensive."
        public void FlushAdded()
        {
            object[] arrObjs = ArrToBeAdded.ToArray();
            // Names appear in the order they were added, not sorted, unless the Sorted property is
            // set.
            Items.AddRange(arrObjs);

            ArrToBeAdded.Clear();
        }
        #endregion

        #region Add
        // doc "Add name and object to the combo. Adding new item causes recreation of the whole combo."
        public void Add(string strName, object obj)
        {
            // Throws ArgumentException on a duplicate name and ArgumentNullException on null,
            // unlike AddSoft.
            arrData.Add(strName, obj);
            Items.Add(strName);
        }
        #endregion

        #region Init (arrData)
        // doc "This method is probably faster that adding item via Add.<p>Since each adding causes refresh of the combo."
        public void Init(SortedList arrData)
        {
            // Keeps the caller's list itself, so later changes to it affect Value lookups but not
            // Items; Items are filled in key order.
            this.arrData = arrData;

            Items.Clear();
            foreach (DictionaryEntry item in arrData)
            {
                Items.Add(item.Key);
            }
        }
        #endregion
    }
}
