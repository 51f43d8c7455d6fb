// Stand-in for Telerik UI for WinForms, written for this port: a replacement of only the members
// IPScanner calls, built on Windows Forms controls (RadPanel is a Panel, RadButton a Button,
// RadTextBox a TextBox, RadLabel a Label, RadCheckBox a CheckBox, RadProgressBar a ProgressBar).
// Panels, buttons and text boxes carry the element tree the styling code walks with GetChildAt.

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState { Off, On, Indeterminate }
}

namespace Telerik.WinControls.UI
{
    internal static class Trees
    {
        /// <summary>A root holding one element, as every control's tree starts.</summary>
        internal static RootRadElement Root(RadElement child)
        {
            RootRadElement root = new RootRadElement();
            root.Tree = new ComponentElementTree(root, null);
            root.Children.Add(child);
            return root;
        }

        internal static bool IsSet(Color c)
        {
            return !c.IsEmpty;
        }
    }

    /// <summary>
    /// Tree: RootElement > [0] element > [0] FillPrimitive, [1] BorderPrimitive, [2] TextPrimitive.
    /// The fill's BackColor becomes the panel's BackColor; the border's per-side widths and colours
    /// are drawn as plain lines.
    /// </summary>
    public class RadPanel : Panel, ISupportInitialize
    {
        private readonly RootRadElement root;
        private readonly BorderPrimitive border;

        public RadPanel()
        {
            LightVisualElement element = new LightVisualElement();
            FillPrimitive fill = new FillPrimitive();
            border = new BorderPrimitive();
            element.Children.Add(fill);
            element.Children.Add(border);
            element.Children.Add(new TextPrimitive());
            root = Trees.Root(element);
            fill.Changed = (e, p) => { if (p == "BackColor" && Trees.IsSet(fill.BackColor)) BackColor = fill.BackColor; };
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public RootRadElement RootElement { get { return root; } }

        public RadElement GetChildAt(int index) { return root.GetChildAt(index); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = ClientRectangle;
            DrawSide(e.Graphics, border.LeftColor, new Rectangle(0, 0, (int)border.LeftWidth, r.Height));
            DrawSide(e.Graphics, border.TopColor, new Rectangle(0, 0, r.Width, (int)border.TopWidth));
            DrawSide(e.Graphics, border.RightColor, new Rectangle(r.Width - (int)border.RightWidth, 0, (int)border.RightWidth, r.Height));
            DrawSide(e.Graphics, border.BottomColor, new Rectangle(0, r.Height - (int)border.BottomWidth, r.Width, (int)border.BottomWidth));
        }

        private static void DrawSide(Graphics g, Color color, Rectangle r)
        {
            if (r.Width <= 0 || r.Height <= 0 || color.IsEmpty || color.A == 0) return;
            using (SolidBrush b = new SolidBrush(color)) g.FillRectangle(b, r);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>
    /// Tree: RootElement > [0] ButtonElement > [0] FillPrimitive (ButtonFillElement),
    /// [1] TextPrimitive, [2] BorderPrimitive, [3] FocusPrimitive. ButtonElement's Text, ForeColor,
    /// Font, Padding, Image and alignments, and the fill's BackColor, are passed to the Button.
    /// </summary>
    public class RadButton : Button, ISupportInitialize
    {
        private readonly RootRadElement root;
        private readonly RadButtonElement buttonElement;

        public RadButton()
        {
            buttonElement = new RadButtonElement();
            root = Trees.Root(buttonElement);
            buttonElement.Changed = OnElementChanged;
            FillPrimitive fill = buttonElement.ButtonFillElement;
            fill.Changed = (e, p) => { if (p == "BackColor" && Trees.IsSet(fill.BackColor)) BackColor = fill.BackColor; };
        }

        private void OnElementChanged(RadElement e, string property)
        {
            switch (property)
            {
                case "Text": Text = buttonElement.Text; break;
                case "ForeColor": if (Trees.IsSet(buttonElement.ForeColor)) ForeColor = buttonElement.ForeColor; break;
                case "BackColor": if (Trees.IsSet(buttonElement.BackColor)) BackColor = buttonElement.BackColor; break;
                case "Font": if (buttonElement.Font != null) Font = buttonElement.Font; break;
                case "Padding": Padding = buttonElement.Padding; break;
                case "TextAlignment": TextAlign = buttonElement.TextAlignment; break;
                case "ImageAlignment": ImageAlign = buttonElement.ImageAlignment; break;
                case "Image": Image = buttonElement.Image; break;
            }
        }

        public RootRadElement RootElement { get { return root; } }

        public RadElement GetChildAt(int index) { return root.GetChildAt(index); }

        public RadButtonElement ButtonElement { get { return buttonElement; } }

        public ContentAlignment TextAlignment { get { return TextAlign; } set { TextAlign = value; } }

        public ContentAlignment ImageAlignment { get { return ImageAlign; } set { ImageAlign = value; } }

        public bool EnableTheming { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>
    /// Tree: RootElement > [0] TextBoxElement > [0] TextBoxItem, [1] FillPrimitive,
    /// [2] BorderPrimitive. TextBoxElement.Text is the box's Text. TextBoxItem.ForeColor, once set,
    /// is the text colour shown and wins over the control's ForeColor (as the placeholder code
    /// expects).
    /// </summary>
    public class RadTextBox : TextBox, ISupportInitialize
    {
        private readonly RootRadElement root;
        private readonly RadTextBoxElement textBoxElement;
        private Color controlForeColor;
        private bool itemForeColorSet;

        public RadTextBox()
        {
            textBoxElement = new RadTextBoxElement();
            root = Trees.Root(textBoxElement);
            textBoxElement.Changed = (e, p) => { if (p == "Text") Text = textBoxElement.Text; };
            RadTextBoxItem item = textBoxElement.TextBoxItem;
            item.Changed = (e, p) =>
            {
                if (p == "ForeColor" && Trees.IsSet(item.ForeColor))
                {
                    itemForeColorSet = true;
                    base.ForeColor = item.ForeColor;
                }
            };
        }

        public RootRadElement RootElement { get { return root; } }

        public RadElement GetChildAt(int index) { return root.GetChildAt(index); }

        public RadTextBoxElement TextBoxElement { get { return textBoxElement; } }

        /// <summary>
        /// Leave is passed on once the focus has settled, and only when it did leave. Under Mono an
        /// MDI child's reactivation raises Leave on its focused box without moving the focus, so
        /// a handler that warns and refocuses this box would otherwise run again without end.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            if (!IsHandleCreated) { base.OnLeave(e); return; }
            BeginInvoke(new Action(() => { if (!Focused) { base.OnLeave(e); } }));
        }

        public override Color ForeColor
        {
            get { return controlForeColor.IsEmpty ? base.ForeColor : controlForeColor; }
            set
            {
                controlForeColor = value;
                if (!itemForeColorSet) base.ForeColor = value;
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RadLabel : Label, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);

    public class StateChangedEventArgs : EventArgs
    {
        internal StateChangedEventArgs(ToggleState state)
        {
            ToggleState = state;
        }

        public ToggleState ToggleState { get; private set; }
    }

    /// <summary>
    /// A CheckBox; ToggleStateChanged is raised once whenever its state changes (by the user or by
    /// code).
    /// </summary>
    public class RadCheckBox : CheckBox, ISupportInitialize
    {
        public event StateChangedEventHandler ToggleStateChanged;

        public ToggleState ToggleState
        {
            get
            {
                switch (CheckState)
                {
                    case CheckState.Checked: return ToggleState.On;
                    case CheckState.Indeterminate: return ToggleState.Indeterminate;
                    default: return ToggleState.Off;
                }
            }
            set
            {
                CheckState = value == ToggleState.On ? CheckState.Checked
                    : value == ToggleState.Indeterminate ? CheckState.Indeterminate : CheckState.Unchecked;
            }
        }

        // Mono raises CheckedChanged without CheckStateChanged when Checked is set, and only
        // CheckStateChanged for Indeterminate, so both lead here; each new state is raised once.
        private ToggleState raisedState;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            RaiseToggleStateChanged();
        }

        protected override void OnCheckStateChanged(EventArgs e)
        {
            base.OnCheckStateChanged(e);
            RaiseToggleStateChanged();
        }

        private void RaiseToggleStateChanged()
        {
            ToggleState state = ToggleState;
            if (state == raisedState) return;
            raisedState = state;
            StateChangedEventHandler handler = ToggleStateChanged;
            if (handler != null) handler(this, new StateChangedEventArgs(state));
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>
    /// A two-line separator: Line1 and Line2 are drawn one under the other from the top, each
    /// LineWidth pixels high in its BackColor (horizontal orientation only).
    /// </summary>
    public class RadSeparator : Control, ISupportInitialize
    {
        private readonly RadSeparatorElement separatorElement = new RadSeparatorElement();

        public RadSeparator()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
            Size = new Size(200, 2);
        }

        public RadSeparatorElement SeparatorElement { get { return separatorElement; } }

        public Orientation Orientation { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int y = 0;
            foreach (LinePrimitive line in new[] { separatorElement.Line1, separatorElement.Line2 })
            {
                if (line.LineWidth > 0 && !line.BackColor.IsEmpty && line.BackColor.A > 0)
                {
                    using (SolidBrush b = new SolidBrush(line.BackColor))
                        e.Graphics.FillRectangle(b, 0, y, Width, line.LineWidth);
                }
                y += line.LineWidth;
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class ProgressBarEventArgs : EventArgs
    {
        internal ProgressBarEventArgs()
        {
        }
    }

    /// <summary>
    /// A ProgressBar; Value1 is its Value, kept within Minimum..Maximum. ProgressBarElement
    /// (IndicatorElement1, BorderPrimitive) only holds styling.
    /// </summary>
    public class RadProgressBar : ProgressBar, ISupportInitialize
    {
        private readonly RadProgressBarElement progressBarElement;
        private readonly RootRadElement root;

        public RadProgressBar()
        {
            progressBarElement = new RadProgressBarElement();
            root = Trees.Root(progressBarElement);
        }

        public RootRadElement RootElement { get { return root; } }

        public RadProgressBarElement ProgressBarElement { get { return progressBarElement; } }

        public int Value1
        {
            get { return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
