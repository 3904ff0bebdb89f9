/*
 * Gives menus, tool strips and status strips a blue look by handing ToolStripProfessionalRenderer
 * a custom color table. The renderer reads that table for each gradient, border and highlight it
 * paints. Six shared colors do nearly all the work: three blues for backgrounds, a darker blue for
 * borders, yellow for hovered items, and orange for pressed or checked buttons.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ME.EShop.Forms
{
    /// <summary>
    /// Vykreslování menu a nástrojových lišt v modrých barvách Office 2007; MainEntry ho nastaví
    /// jako ToolStripManager.Renderer pro celou aplikaci.
    /// </summary>
    public class Office2007Renderer : ToolStripProfessionalRenderer
    {
        public Office2007Renderer()
            : base(new Office2007ColorTable())
        {
            // Rounds the corners of tool strip borders.
            this.RoundedEdges = true;
        }

        /// <summary>
        /// Any color not overridden here falls back to the ProfessionalColorTable default.
        /// </summary>
        private class Office2007ColorTable : ProfessionalColorTable
        {
            /// <summary>
            /// These are static, so each color is created once and shared by every table instance.
            /// </summary>
            static readonly Color svetla = Color.FromArgb(227, 239, 255);
            static readonly Color stredni = Color.FromArgb(199, 216, 237);
            static readonly Color tmava = Color.FromArgb(173, 209, 255);
            static readonly Color okraj = Color.FromArgb(101, 147, 207);
            static readonly Color vybrana = Color.FromArgb(255, 231, 162);
            static readonly Color stisknuta = Color.FromArgb(255, 189, 105);

            public override Color ToolStripGradientBegin => svetla;
            public override Color ToolStripGradientMiddle => stredni;
            public override Color ToolStripGradientEnd => tmava;
            public override Color ToolStripBorder => okraj;
            /// <summary>
            /// Menu strips start from the middle shade, so they read darker than tool strips.
            /// </summary>
            public override Color MenuStripGradientBegin => stredni;
            public override Color MenuStripGradientEnd => tmava;
            public override Color ToolStripDropDownBackground => Color.FromArgb(250, 250, 250);
            public override Color ImageMarginGradientBegin => svetla;
            public override Color ImageMarginGradientMiddle => svetla;
            public override Color ImageMarginGradientEnd => stredni;
            public override Color MenuBorder => okraj;
            public override Color MenuItemBorder => okraj;
            public override Color MenuItemSelected => vybrana;
            /// <summary>
            /// Equal begin and end values give a flat yellow fill rather than a gradient.
            /// </summary>
            public override Color MenuItemSelectedGradientBegin => vybrana;
            public override Color MenuItemSelectedGradientEnd => vybrana;
            /// <summary>
            /// An open top-level menu item stays blue instead of turning orange like a pressed
            /// button.
            /// </summary>
            public override Color MenuItemPressedGradientBegin => svetla;
            public override Color MenuItemPressedGradientEnd => stredni;
            public override Color ButtonSelectedGradientBegin => vybrana;
            public override Color ButtonSelectedGradientMiddle => vybrana;
            public override Color ButtonSelectedGradientEnd => vybrana;
            public override Color ButtonPressedGradientBegin => stisknuta;
            public override Color ButtonPressedGradientMiddle => stisknuta;
            public override Color ButtonPressedGradientEnd => stisknuta;
            /// <summary>
            /// Checked buttons use the pressed orange, so a toggled-on button looks held down.
            /// </summary>
            public override Color ButtonCheckedGradientBegin => stisknuta;
            public override Color ButtonCheckedGradientMiddle => stisknuta;
            public override Color ButtonCheckedGradientEnd => stisknuta;
            public override Color SeparatorDark => okraj;
            public override Color SeparatorLight => Color.White;
            public override Color StatusStripGradientBegin => stredni;
            public override Color StatusStripGradientEnd => tmava;
        }
    }
}
