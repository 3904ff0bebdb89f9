/*
 * Drives real WinForms dialogs under Mono from timers that tick inside the dialogs' own modal
 * loops. The first test starts the program through MainEntry.Main. One timer reads and closes any
 * message box, and another walks the SMTP account dialog through its steps: opening it, failing a
 * send, then cancelling. The second test opens the settings dialog twice: the first time it enters
 * a folder and presses OK, and the second time it reads the field back. Every settings key the
 * dialog may write is read first and set back at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FentaNex.App.Klient.Forms;
using ME.EShop.Forms;
using Xunit;

namespace ME.EShop.Tests
{
    public class DialogErrorTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public DialogErrorTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>A mouse message through Mono's queue, as a user's click comes (PerformClick bypasses the window's message handling).</summary>
        static void Post(Control c, int nMsg)
        {
            // Calls Mono's internal XplatUI.PostMessage through reflection. wParam is 1 only for
            // button-down, as the left-button flag. lParam packs y in the high word and x in the
            // low word, so (5 << 16) | 5 is the point (5, 5).
            var asm = typeof(Form).Assembly;
            asm.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null,
                new[] { typeof(IntPtr), asm.GetType("System.Windows.Forms.Msg"), typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { c.Handle, Enum.ToObject(asm.GetType("System.Windows.Forms.Msg"), nMsg), (IntPtr)(nMsg == 0x201 ? 1 : 0), (IntPtr)((5 << 16) | 5) });
        }

        /// <summary>
        /// From the program's start (MainEntry): SMTP účet → Test on a port where nothing listens.
        /// The SmtpException from the button's handler is shown as the program's error message, the
        /// dialog stays open and Storno then closes it.
        /// </summary>
        [Fact]
        public void DialogButtonError_IsShownAsMessage_DialogStaysOpen()
        {
            var ds = Shop.Login();
            var messages = new List<string>();
            // These flags let each branch of the main timer act once, in order: open the dialog,
            // click Test, then cancel once a message has been seen.
            bool bOpened = false, bClicked = false, bOpenAfterError = false;
            // A second timer answers the message boxes: Mono runs no Tick of a timer whose Tick is still running.
            using (var boxTimer = new Timer { Interval = 50 })
            using (var timer = new Timer { Interval = 100 })
            {
                boxTimer.Tick += (s, e) =>
                {
                    // Mono's message box form is found by its type name. Its text is read through
                    // FormsListTests.BoxText.
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                    if (box != null) { messages.Add(box.Text + ": " + FormsListTests.BoxText(box)); box.Close(); }
                };
                timer.Tick += (s, e) =>
                {
                    var app = Application.OpenForms.OfType<AppForm>().FirstOrDefault(f => f.Visible);
                    var form = Application.OpenForms.OfType<SmtpAccount_Form>().FirstOrDefault(f => f.Visible);
                    if (app != null && !bOpened)
                    {
                        bOpened = true;
                        // BeginInvoke makes the modal RunForm start after this tick returns. Once
                        // it returns, closing the main window ends Main.
                        app.BeginInvoke((Action)(() => { SmtpAccount_Form.RunForm(new ME.EShop.DataEx.SmtpAccount(ds), ds); app.Close(); }));
                    }
                    else if (form != null && !bClicked)
                    {
                        bClicked = true;
                        form.Controls.Find("textBox_Address", true).Single().Text = "shop@example.test";
                        form.Controls.Find("textBox_Password", true).Single().Text = "secret";
                        form.Controls.Find("textBox_Host", true).Single().Text = "127.0.0.1";
                        form.Controls.Find("textBox_Port", true).Single().Text = "1";
                        var button = form.Controls.Find("button_Test", true).Single();
                        // Posting the mouse messages through the queue sends the handler's
                        // exception through the window's message handling, as a real click would.
                        Post(button, 0x201); // WM_LBUTTONDOWN
                        Post(button, 0x202); // WM_LBUTTONUP
                    }
                    else if (form != null && messages.Count > 0)
                    {
                        // The dialog is still visible after a message was recorded, so it stayed
                        // open after the error.
                        bOpenAfterError = true;
                        form.Controls.Find("button_Cancel", true).OfType<Button>().Single().PerformClick();
                    }
                    else if (bClicked && app == null)
                        throw new InvalidOperationException("every window is gone"); // Mono took them away; Main reports this
                };
                boxTimer.Start();
                timer.Start();
                // Main is static and non-public, and it is called with no arguments. It blocks
                // until the main window closes, and both timers tick inside its loop.
                try { typeof(MainEntry).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] }); }
                finally { typeof(Application).GetField("ThreadException", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null); }
            }
            // Single() also checks that exactly one box was shown.
            Assert.StartsWith("Chyba: Message could not be sent.", messages.Single());
            Assert.Contains("SmtpAccount_Form.Button_Test_Click", messages.Single());
            Assert.True(bOpenAfterError);
        }

        /// <summary>
        /// The general settings dialog (Settings.Dialog.RunSettings): a database folder entered and
        /// OK is stored, and the dialog shows it when opened again. The settings it writes are put
        /// back afterwards.
        /// </summary>
        [Fact]
        public void SettingsDialog_DatabaseFolder_IsStoredAndShownAgain()
        {
            var names = new[] { "PathDatabase", "PathExport", "PathWebLoad", "DCZU", "DCZH", "SVU", "SVH" };
            // Each old value is captured before the dialog runs and is written back in the finally
            // block.
            var old = names.Select(ME.Settings.Manager.GetRegistryKeyNoException).ToArray();
            // The trailing separator is trimmed, and the stored value is expected to carry exactly
            // one again. For example, "/tmp/" becomes "/tmp" here and is expected back as "/tmp/".
            string strDir = System.IO.Path.GetTempPath().TrimEnd('/', '\\'), strShown = null;
            try
            {
                // The first pass enters the folder and presses OK; the second pass only reads what
                // the dialog shows.
                foreach (bool bEnter in new[] { true, false })
                    using (var timer = new Timer { Interval = 50 })
                    {
                        timer.Tick += (s, e) =>
                        {
                            var form = Application.OpenForms.OfType<ME.Settings.Dialog>().FirstOrDefault(f => f.Visible);
                            if (form == null) return;
                            // The timer stops before acting, so no later tick touches the dialog
                            // while it closes.
                            timer.Stop();
                            var box = form.Controls.Find("textBox_PathDatabase", true).Single();
                            if (!bEnter) { strShown = box.Text; form.Close(); return; }
                            box.Text = strDir;
                            form.Controls.Find("button_OK", true).OfType<Button>().Single().PerformClick();
                        };
                        timer.Start();
                        // RunSettings blocks until the dialog closes, and the timer ticks inside
                        // its loop.
                        ME.Settings.Dialog.RunSettings();
                    }
                Assert.Equal(strDir + System.IO.Path.DirectorySeparatorChar, ME.Settings.Manager.PathDatabase_NE);
                Assert.Equal(strDir + System.IO.Path.DirectorySeparatorChar, strShown);
            }
            finally
            {
                for (int i = 0; i < names.Length; i++) ME.Settings.Manager.SetRegistryKey(names[i], old[i]);
            }
        }
    }
}
