namespace ME.EShop
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Funkce user32.dll, kterými ProgressBarSmart posílá zprávy oknu běžícímu v jiném vlákně.
    /// </summary>
    public static class User32
    {
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool PostMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Zprávu zařadí do fronty okna; kde user32.dll není, vrátí false.
        /// </summary>
        public static bool PostMessageSafe(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            try
            {
                return PostMessage(hWnd, msg, wParam, lParam);
            }
            catch (DllNotFoundException)
            {
                return false;
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
        }
    }
}
