// Stand-in for Telerik UI for WinForms, written for this port: a replacement of only the members
// IPScanner calls, built on Windows Forms controls. This file holds the element tree that the
// styling code reaches (RootElement, GetChildAt, primitives, shapes). Elements are property
// holders: painting them is a renderer's work and is not rebuilt here. A few properties are passed
// on to the Windows Forms control that owns the element (see the Changed hook).

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    /// <summary>
    /// Only Visible exists in this stub; the Telerik enum also has Hidden and Collapsed.
    /// </summary>
    public enum ElementVisibility { Visible }

    public enum RadAutoSizeMode { WrapAroundChildren }

    /// <summary>
    /// Only Solid exists in this stub; the Telerik enum also has other styles, such as Linear.
    /// </summary>
    public enum GradientStyles { Solid }

    public enum BorderBoxStyle { SingleBorder }

    public enum BorderDrawModes { OutsideOverInside }

    /// <summary>Node of an element tree. Children are created by the control that owns the tree.</summary>
    public class RadElement
    {
        private readonly RadElementCollection children;

        public RadElement()
        {
            children = new RadElementCollection(this);
        }

        internal RadElement Parent;

        /// <summary>Called with the property name after a property of this element is set.</summary>
        internal Action<RadElement, string> Changed;

        internal void Notify(string property)
        {
            Changed?.Invoke(this, property);
        }

        public RadElementCollection Children { get { return children; } }

        public RadElement GetChildAt(int index)
        {
            return children[index];
        }

        public T FindAncestor<T>() where T : RadElement
        {
            for (RadElement p = Parent; p != null; p = p.Parent)
            {
                T found = p as T;
                if (found != null) return found;
            }
            return null;
        }

        public string Name { get; set; }
        public ElementVisibility Visibility { get; set; }
        public bool StretchHorizontally { get; set; }
        public bool StretchVertically { get; set; }
    }

    public class RadElementCollection
    {
        private readonly RadElement owner;
        private readonly List<RadElement> items = new List<RadElement>();

        internal RadElementCollection(RadElement owner)
        {
            this.owner = owner;
        }

        internal RadElement this[int index] { get { return items[index]; } }

        internal void Add(RadElement element)
        {
            element.Parent = owner;
            items.Add(element);
        }

        public void Clear()
        {
            foreach (RadElement e in items) e.Parent = null;
            items.Clear();
        }
    }

    /// <summary>The element at the top of a control's tree.</summary>
    public class RootRadElement : RadElement
    {
        public Rectangle ControlBounds { get; set; }
        public RadAutoSizeMode AutoSizeMode { get; set; }
        public SizeF ScaleTransform { get; set; }

        internal ComponentElementTree Tree;

        public ComponentElementTree ElementTree { get { return Tree; } }
    }

    /// <summary>The tree of a control; the grid answers hit tests with its cell elements.</summary>
    public class ComponentElementTree
    {
        private readonly RootRadElement root;
        private readonly Func<Point, RadElement> hitTest;

        internal ComponentElementTree(RootRadElement root, Func<Point, RadElement> hitTest)
        {
            this.root = root;
            this.hitTest = hitTest;
        }

        public RadElement GetElementAtPoint(Point point)
        {
            return hitTest != null ? hitTest(point) : root;
        }
    }

    /// <summary>An element with colours and a font. Empty/null values mean "not set".</summary>
    public class VisualElement : RadElement
    {
        private Color backColor, foreColor;
        private Font font;
        private Padding padding;

        internal bool PaddingSet;

        public Color BackColor { get { return backColor; } set { backColor = value; Notify("BackColor"); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Notify("ForeColor"); } }
        public Font Font { get { return font; } set { font = value; Notify("Font"); } }
        public Padding Padding { get { return padding; } set { padding = value; PaddingSet = true; Notify("Padding"); } }
    }

    public class RadItem : VisualElement
    {
    }

    public class RadItemOwnerCollection : IEnumerable<RadItem>
    {
        private readonly List<RadItem> items = new List<RadItem>();

        internal RadItemOwnerCollection()
        {
        }

        public IEnumerator<RadItem> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>A shape given to fill and border primitives; kept, not drawn.</summary>
    public class ElementShape : Component
    {
    }

    public class RoundRectShape : ElementShape
    {
        public RoundRectShape(int radius)
        {
            Radius = radius;
            BottomLeftRounded = true;
            BottomRightRounded = true;
        }

        internal int Radius;
        public bool BottomLeftRounded { get; set; }
        public bool BottomRightRounded { get; set; }
    }

    public class CustomShape : ElementShape
    {
        public CustomShape(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        public string AsString { get; set; }
    }
}

namespace Telerik.WinControls.OldShapeEditor
{
    public class CustomShape
    {
        public Rectangle Dimension { get; set; }
    }
}

namespace Telerik.WinControls.Themes
{
    /// <summary>The theme component the designer drops on a form; themes are not applied.</summary>
    public class Office2010SilverTheme : Component
    {
    }
}

namespace Telerik.WinControls.Primitives
{
    public class FillPrimitive : VisualElement
    {
        public Color BackColor2 { get; set; }
        public Color BackColor3 { get; set; }
        public Color BackColor4 { get; set; }
        public GradientStyles GradientStyle { get; set; }
        public int NumberOfColors { get; set; }
        public float GradientAngle { get; set; }
        public ElementShape Shape { get; set; }
    }

    public class LinePrimitive : FillPrimitive
    {
        public int LineWidth { get; set; }
    }

    public class BorderPrimitive : VisualElement
    {
        public BorderBoxStyle BoxStyle { get; set; }
        public BorderDrawModes BorderDrawMode { get; set; }
        public float Width { get; set; }
        public float LeftWidth { get; set; }
        public float TopWidth { get; set; }
        public float RightWidth { get; set; }
        public float BottomWidth { get; set; }
        public Color LeftColor { get; set; }
        public Color TopColor { get; set; }
        public Color RightColor { get; set; }
        public Color BottomColor { get; set; }
        public Color LeftShadowColor { get; set; }
        public Color TopShadowColor { get; set; }
        public Color RightShadowColor { get; set; }
        public Color BottomShadowColor { get; set; }
        public Color ForeColor2 { get; set; }
        public Color ForeColor3 { get; set; }
        public Color ForeColor4 { get; set; }
        public Color InnerColor { get; set; }
        public Color InnerColor2 { get; set; }
        public Color InnerColor3 { get; set; }
        public Color InnerColor4 { get; set; }
        public ElementShape Shape { get; set; }
    }

    public class FocusPrimitive : BorderPrimitive
    {
    }

    public class TextPrimitive : VisualElement
    {
    }
}

namespace Telerik.WinControls.UI
{
    using Telerik.WinControls.Primitives;

    /// <summary>The styling properties shared by grid, panel and button elements.</summary>
    public class LightVisualElement : VisualElement
    {
        private ContentAlignment textAlignment;
        private string text;

        internal bool TextAlignmentSet;

        public Color BackColor2 { get; set; }
        public Color BackColor3 { get; set; }
        public Color BackColor4 { get; set; }
        public GradientStyles GradientStyle { get; set; }
        public bool DrawFill { get; set; }
        public bool DrawBorder { get; set; }
        public BorderBoxStyle BorderBoxStyle { get; set; }
        public Color BorderLeftColor { get; set; }
        public Color BorderTopColor { get; set; }
        public Color BorderRightColor { get; set; }
        public Color BorderBottomColor { get; set; }
        public Color BorderLeftShadowColor { get; set; }
        public Color BorderTopShadowColor { get; set; }
        public Color BorderRightShadowColor { get; set; }
        public Color BorderBottomShadowColor { get; set; }
        public float BorderLeftWidth { get; set; }
        public float BorderTopWidth { get; set; }
        public float BorderRightWidth { get; set; }
        public float BorderBottomWidth { get; set; }

        public ContentAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; TextAlignmentSet = true; Notify("TextAlignment"); }
        }

        public string Text
        {
            get { return GetText(); }
            set { text = value; Notify("Text"); }
        }

        internal virtual string GetText() { return text; }
    }

    /// <summary>Child 0 of a RadButton's root: [FillPrimitive, TextPrimitive, BorderPrimitive, FocusPrimitive].</summary>
    public class RadButtonElement : LightVisualElement
    {
        private readonly FillPrimitive fill = new FillPrimitive();
        private ContentAlignment imageAlignment;
        private Image image;

        internal RadButtonElement()
        {
            Children.Add(fill);
            Children.Add(new TextPrimitive());
            Children.Add(new BorderPrimitive());
            Children.Add(new FocusPrimitive());
        }

        public FillPrimitive ButtonFillElement { get { return fill; } }

        public ContentAlignment ImageAlignment
        {
            get { return imageAlignment; }
            set { imageAlignment = value; Notify("ImageAlignment"); }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Notify("Image"); }
        }
    }

    /// <summary>Child 0 of a RadTextBox's root: [RadTextBoxItem, FillPrimitive, BorderPrimitive].</summary>
    public class RadTextBoxElement : LightVisualElement
    {
        private readonly RadTextBoxItem item = new RadTextBoxItem();

        internal RadTextBoxElement()
        {
            Children.Add(item);
            Children.Add(new FillPrimitive());
            Children.Add(new BorderPrimitive());
        }

        public RadTextBoxItem TextBoxItem { get { return item; } }
    }

    /// <summary>The text box part of a RadTextBox; its ForeColor is the text colour shown.</summary>
    public class RadTextBoxItem : RadItem
    {
        internal RadTextBoxItem()
        {
        }
    }

    public class RadSeparatorElement : LightVisualElement
    {
        private readonly LinePrimitive line1 = new LinePrimitive();
        private readonly LinePrimitive line2 = new LinePrimitive();

        internal RadSeparatorElement()
        {
            Children.Add(line1);
            Children.Add(line2);
        }

        public LinePrimitive Line1 { get { return line1; } }
        public LinePrimitive Line2 { get { return line2; } }
    }

    /// <summary>Child 0 of a RadProgressBar's root: [IndicatorElement1, BorderPrimitive].</summary>
    public class RadProgressBarElement : LightVisualElement
    {
        private readonly LightVisualElement indicator = new LightVisualElement();
        private readonly BorderPrimitive border = new BorderPrimitive();

        internal RadProgressBarElement()
        {
            Children.Add(indicator);
            Children.Add(border);
        }

        public LightVisualElement IndicatorElement1 { get { return indicator; } }
        public BorderPrimitive BorderPrimitive { get { return border; } }
    }

    public class RadMenuItemBase : RadItem
    {
        private readonly RadItemOwnerCollection items = new RadItemOwnerCollection();

        internal RadMenuItemBase()
        {
        }

        public RadItemOwnerCollection Items { get { return items; } }
        /// <summary>
        /// Items has no Add in this stub, so the list stays empty and HasChildren is always false;
        /// the Telerik collection can be filled, so there the result depends on the menu's items.
        /// </summary>
        public bool HasChildren { get { return items.GetEnumerator().MoveNext(); } }
    }
}
