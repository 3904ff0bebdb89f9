/*
 * Remembers form positions and sizes in memory, keyed by the form class's full name. Register
 * restores any stored data onto the form and hooks its FormClosed event, which saves the current
 * location and size back under the same key. All instances of one form class share one entry, so
 * the last one closed wins.
 */
using System.Drawing;
using System.Windows.Forms;
using FentaNex.Collections.Generic;

namespace ME
{
    public class FormPersistFormInfo
    {   
        private Form Form { get; }
        private string Ident{ get; }

        public FormPersistFormInfo(Form form, string strIdent)
        {
            Form = form;
            Ident = Ident + strIdent;
            form.FormClosed += Form_FormClosed;
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e) => FormPersist.StoreFormData(Form, Ident);
    }


    public class FormPersistData
    {
        Point location;
        Size size;

        public FormPersistData() { }

        public void StoreFormPositions(Form form)
        {
            location = form.Location;
            size = form.Size;
        }

        public void RestoreFormPositions(Form form)
        {
            form.Location = location;
            form.Size = size;
        }
    }


    public class FormPersist
    {
        private static SafeDictionary<string, FormPersistData> ArrPeristData { get; } = new SafeDictionary<string, FormPersistData>();

        public static void Register(Form form)
        {
            string strIdent = form.GetType().FullName;

            FormPersistData oldData = ArrPeristData[strIdent];
            if (oldData != null) oldData.RestoreFormPositions(form);

            // The instance is not kept here; the FormClosed handler subscribed in its constructor
            // keeps it reachable from the form.
            new FormPersistFormInfo(form, strIdent);
        }

        public static void StoreFormData(Form form, string strIdent)
        {
            FormPersistData data = new FormPersistData();
            data.StoreFormPositions(form);

            ArrPeristData[strIdent] = data;
        }
    }
}
