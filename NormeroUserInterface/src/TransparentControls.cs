/*
 * Four WinForms controls (a label, a link label, a group box and a table layout panel) each turn
 * on transparent back-colour support and set a transparent BackColor in their constructors. The
 * parent's background then shows through them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Normero.UserInterface
{
    // Controls whose background lets the main window's background image show through.
    public class TransparentLabel : Label
    {
        public TransparentLabel()
        {
            // The style has to be enabled before the next line. Without it, WinForms refuses
            // Color.Transparent as a BackColor and throws ArgumentException.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
        }
    }

    public class TransparentLinkLabel : LinkLabel
    {
        public TransparentLinkLabel()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
        }
    }

    public class TransparentGroupBox : GroupBox
    {
        public TransparentGroupBox()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
        }
    }

    public class TransparentTableLayoutPanel : TableLayoutPanel
    {
        public TransparentTableLayoutPanel()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
        }
    }
}
