using System;
using System.Windows.Forms;

namespace ME.Editor
{
    /// <summary>
    /// Window messages that WebEngine's message filter tells apart (Win32 codes).
    /// </summary>
    public enum EWinMsgType
    {
        WM_MOUSEACTIVATE = 0x0021,
        WM_KEYDOWN = 0x0100,
        WM_KEYUP = 0x0101,
        WM_CHAR = 0x0102,
        WM_SYSKEYDOWN = 0x0104,
        WM_SYSKEYUP = 0x0105,
        WM_TIMER = 0x0113,
        WM_LBUTTONDOWN = 0x0201,
        WM_LBUTTONUP = 0x0202,
        WM_LBUTTONDBLCLK = 0x0203,
        WM_RBUTTONUP = 0x0205,
        WM_RBUTTONDBLCLK = 0x0206,
        WM_XBUTTONUP = 0x020C,
    }

    /// <summary>
    /// One window message decoded: its type, window, key, character, modifiers and cursor. The
    /// parts that do not belong to the message's kind stay null.
    /// </summary>
    public class MessageInfo
    {
        public IntPtr HWND { get; set; }
        public EWinMsgType Typ { get; set; }
        public bool IsKeyboardMessage { get; set; }
        public bool IsMouseActionMessage { get; set; }
        public Keys? VirtualKeyCode { get; set; }
        public int? RepeatCount { get; set; }
        public char? UnicodeChar { get; set; }
        public bool? KeyControl { get; set; }
        public bool? KeyShift { get; set; }
        public bool? KeyAlt { get; set; }
        public int? CursorX { get; set; }
        public int? CursorY { get; set; }
        public bool? MouseXButton1DoubleClick { get; set; }
        public bool? MouseXButton2DoubleClick { get; set; }

        /// <summary>
        /// The message's window is hwndParent or lies inside it.
        /// </summary>
        public bool IsInsideHwnd(IntPtr hwndParent)
        {
            for (Control ctrl = Control.FromChildHandle(this.HWND); ctrl != null; ctrl = ctrl.Parent)
                if (ctrl.Handle == hwndParent)
                    return true;
            return this.HWND == hwndParent;
        }
    }

    /// <summary>
    /// Decodes the messages that pass WebEngine's filter. Keeps the last release of a side mouse
    /// button, so a second release of the same button within the system double-click time counts
    /// as a double click.
    /// </summary>
    public class KeyboardStatus
    {
        private int nLastXButton;
        private DateTime timeLastXButton;

        public bool CtrlPressed
        {
            get { return (Control.ModifierKeys & Keys.Control) != 0; }
        }

        public MessageInfo ProcessMessage(Message m)
        {
            int nMsg = m.Msg;
            long wParam = m.WParam.ToInt64();
            long lParam = m.LParam.ToInt64();
            MessageInfo info = new MessageInfo { HWND = m.HWnd, Typ = (EWinMsgType)nMsg };

            info.IsKeyboardMessage = nMsg >= 0x0100 && nMsg <= 0x0109;
            info.IsMouseActionMessage = nMsg >= 0x0201 && nMsg <= 0x020E;

            if (info.IsKeyboardMessage)
            {
                Keys modifiers = Control.ModifierKeys;
                info.KeyControl = (modifiers & Keys.Control) != 0;
                info.KeyShift = (modifiers & Keys.Shift) != 0;
                info.KeyAlt = (modifiers & Keys.Alt) != 0;
                info.RepeatCount = (int)(lParam & 0xFFFF);
                if (info.Typ == EWinMsgType.WM_CHAR)
                    info.UnicodeChar = (char)wParam;
                else
                    info.VirtualKeyCode = (Keys)(int)wParam;
            }

            if (info.IsMouseActionMessage)
            {
                info.CursorX = (short)(lParam & 0xFFFF);
                info.CursorY = (short)((lParam >> 16) & 0xFFFF);
            }

            if (info.Typ == EWinMsgType.WM_XBUTTONUP)
            {
                int nButton = (int)((wParam >> 16) & 0xFFFF);
                DateTime now = DateTime.Now;
                bool bDouble = nButton == this.nLastXButton
                    && (now - this.timeLastXButton).TotalMilliseconds <= SystemInformation.DoubleClickTime;
                info.MouseXButton1DoubleClick = bDouble && nButton == 1;
                info.MouseXButton2DoubleClick = bDouble && nButton == 2;
                this.nLastXButton = bDouble ? 0 : nButton;
                this.timeLastXButton = now;
            }

            return info;
        }
    }
}
