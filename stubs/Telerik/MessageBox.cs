// Stand-in for Telerik UI for WinForms, written for this port: a replacement of only the members
// IPScanner calls, built on Windows Forms controls. RadMessageBox.Show is
// System.Windows.Forms.MessageBox.Show with the icon mapped; RadMessageBox.Instance is a form that
// only holds the styling the theme code sets (it is never shown).

using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace Telerik.WinControls
{
    public enum RadMessageIcon { Info, Question, Exclamation, Error }

    public static class RadMessageBox
    {
        private static RadMessageBoxForm instance;

        /// <summary>The shared styling holder; created on first use.</summary>
        public static RadMessageBoxForm Instance
        {
            get
            {
                if (instance == null) instance = new RadMessageBoxForm();
                return instance;
            }
        }

        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text, string.Empty);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, Map(icon));
        }

        public static DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon)
        {
            return MessageBox.Show(parent, text, caption, buttons, Map(icon));
        }

        private static MessageBoxIcon Map(RadMessageIcon icon)
        {
            switch (icon)
            {
                case RadMessageIcon.Info: return MessageBoxIcon.Information;
                case RadMessageIcon.Question: return MessageBoxIcon.Question;
                case RadMessageIcon.Exclamation: return MessageBoxIcon.Exclamation;
                case RadMessageIcon.Error: return MessageBoxIcon.Error;
                default: return MessageBoxIcon.None;
            }
        }
    }

    public class RadMessageBoxForm : Form
    {
        private readonly RadFormElement formElement = new RadFormElement();

        internal RadMessageBoxForm()
        {
        }

        public RadFormElement FormElement { get { return formElement; } }
    }

    public class RadFormElement : LightVisualElement
    {
        private readonly RadFormTitleBarElement titleBar = new RadFormTitleBarElement();
        private readonly BorderPrimitive border = new BorderPrimitive();
        private readonly BorderPrimitive imageBorder = new BorderPrimitive();

        internal RadFormElement()
        {
            Children.Add(titleBar);
            Children.Add(border);
            Children.Add(imageBorder);
        }

        public RadFormTitleBarElement TitleBar { get { return titleBar; } }
        public BorderPrimitive Border { get { return border; } }
        public BorderPrimitive ImageBorder { get { return imageBorder; } }
    }

    public class RadFormTitleBarElement : LightVisualElement
    {
        private readonly FillPrimitive fill = new FillPrimitive();
        private readonly BorderPrimitive border = new BorderPrimitive();
        private readonly RadButtonElement closeButton = new RadButtonElement();

        internal RadFormTitleBarElement()
        {
            Children.Add(fill);
            Children.Add(border);
            Children.Add(closeButton);
        }

        public FillPrimitive FillPrimitive { get { return fill; } }
        public BorderPrimitive BorderPrimitive { get { return border; } }
        public RadButtonElement CloseButton { get { return closeButton; } }
    }
}
