/*
 * Keeps a control anchored to the right or bottom edge of its container. The constructor records
 * the distances from those edges, and each Update call moves or resizes the control to restore
 * them for whichever Join flags are set.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ME.Editor
{
    public class FormProcesorPosition
    {
        private Control Ctrl { get; }
        private Control Form { get; }

        public bool JoinX;
        public bool JoinY;
        public bool JoinWidth;
        public bool JoinHeight;

        public int XFromRight;
        public int YFromBottom;

        public int XWidthFromRight;
        public int YHeightFromBottom;

        public FormProcesorPosition(Control ctrl, Control form)
        {
            Ctrl = ctrl;
            Form = form;
            XFromRight = form.DisplayRectangle.Width - ctrl.Location.X;
            YFromBottom = form.DisplayRectangle.Height - ctrl.Location.Y;
            XWidthFromRight = form.DisplayRectangle.Width - ctrl.Location.X - ctrl.Width;
            YHeightFromBottom = form.DisplayRectangle.Height - ctrl.Location.Y - ctrl.Height;
        }

        public void Update() 
        {
            if (JoinX || JoinY)
            {
                int x = Ctrl.Location.X;
                int y = Ctrl.Location.Y;

                if (JoinX) x = Form.DisplayRectangle.Width - XFromRight;
                if (JoinY) y = Form.DisplayRectangle.Height - YFromBottom;

                Ctrl.Location = new Point(x, y);
            }

            // This runs after the move so that the new X is used. For example, a container 500
            // wide with the control at X 400 and width 50 gives a right gap of 50. After widening
            // to 600 with JoinX set, X becomes 500 and the width stays 600-50-500 = 50.
            if (JoinWidth)  Ctrl.Width  = Form.DisplayRectangle.Width  - XWidthFromRight  - Ctrl.Location.X;
            if (JoinHeight) Ctrl.Height = Form.DisplayRectangle.Height - YHeightFromBottom - Ctrl.Location.Y;
        }
    }
}
