/*
 * Starts the Windows Forms application. It sets up visual styles, the toolbar renderer and a
 * global handler that shows errors from window events. It then shows a splash screen and runs the
 * main form until it closes. The splash screen hides itself the first time the message loop
 * becomes idle.
 */
using System;
using System.Windows.Forms;
using ME.BaseForms;
using ME.EShop.Forms;
using ME.Calrora;
using ME.EShop.Common;
using FentaNex.Windows.Forms;
#pragma warning disable IDE0001 // Zjednodušit název
#pragma warning disable IDE0030 // Použít zjednodušené výchozí hodnoty
#pragma warning disable IDE0011 // Přidat závorky

namespace ME.EShop
{
    public class MainEntry
    {
        [STAThread]
        private static void Main(string[] args)
        {
            // ExceptionCloseApplication ends the program quietly; any other exception that escapes
            // is shown to the user.
            try
            {
                Application.EnableVisualStyles();
                // This call must come before any window is created, so it precedes the splash
                // screen and the main form.
                Application.SetCompatibleTextRenderingDefault(false);
                ToolStripManager.Renderer = new Office2007Renderer();
                // An error that a window's handler raises (e.g. a dialog's button) is shown to the
                // user; the dialog stays open (Mono would otherwise take every window away).
                Application.ThreadException += (sender, e) => Msg.Error(e.Exception);


                ShowSplashScreen();


                using (AppForm frm = new AppForm())
                {
                    Application.Run(frm);
                }
            }
            catch (ExceptionCloseApplication)
            {
            }
            catch (Exception ex)
            {
                Msg.Error(ex);
            }
        }

        private static SplashScreen splashScreen;
        private static EventHandler handlerCloseSplash;

        private static void ShowSplashScreen()
        {
            splashScreen = new SplashScreen();
            splashScreen.Show();
            // Processes pending messages so that the splash screen paints before the main form
            // starts loading.
            Application.DoEvents();

            handlerCloseSplash = new EventHandler(CloseSplashScreen);
            // Idle first fires once the message loop has no work left, which is after the main
            // form has been constructed and shown.
            Application.Idle += handlerCloseSplash;
        }

        private static void CloseSplashScreen(object sender, EventArgs e)
        {
            // can be called several times
            if (splashScreen != null && splashScreen.Visible)
                splashScreen.Hide();

            // The handler removes itself after the first call, so later idle events no longer
            // reach it.
            if (handlerCloseSplash != null)
            {
                Application.Idle -= handlerCloseSplash;
                handlerCloseSplash = null;
            }
        }

    }
}
