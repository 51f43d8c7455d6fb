/*
 * Holds one palette of colors, pixel-sized Arial fonts and images, and applies it to Telerik
 * WinForms controls by walking each control's element tree by child index and setting its fill,
 * border and focus primitives directly. Every public method except MBox changes the control it is
 * given and returns that same instance. RadGridViewTheme is the one stateful entry point: it
 * stores the last-column index in iMaxColumn and subscribes the private formatting and
 * filter-popup handlers, which read that field and the palette each time a cell, popup or tree
 * node is formatted. MBox styles the shared RadMessageBox instance, so its settings carry over to
 * every message box shown after it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace IPScanner {
    public partial class clsTheme {
        /// <summary>
        /// Main text color. It is reused for grid headers, the message box title and labels, filter
        /// popups, tree nodes and the active color of the close link.
        /// </summary>
        public Color ApplicationForeColor = ColorTranslator.FromHtml("#333333");
        public Color TransparentColor = Color.Transparent;
        public Color WhiteColor = ColorTranslator.FromHtml("#ffffff");
        /// <summary>
        /// PanelBehindSubnet uses this for its right border color as well as its left panel.
        /// </summary>
        public Color radPanelLeft_RightBorderColor = ColorTranslator.FromHtml("#b4b4b4");
        public Color radPanelSubnetFooter_BackColor = ColorTranslator.FromHtml("#cdd4dc");
        public Color radPanelSubnetFooter_TopBorderColor = ColorTranslator.FromHtml("#b4bfcd");
        public Color radPanelSubnetFooter_BottomBorderColor = ColorTranslator.FromHtml("#ffffff");
        public Color radPanelSubnet_BackColor = ColorTranslator.FromHtml("#e6eaef");

        public Color radPanelSubnet_BottomBorderColor = ColorTranslator.FromHtml("#ffffff");
        public Color radPanelSubnet_RightBorderColor = ColorTranslator.FromHtml("#b4b4b4");
        /// <summary>
        /// The start-scan normal and disabled back colors hold the same value, so in these fields
        /// only the fore color tells the two states apart.
        /// </summary>
        public Color btnStartScan_BackColor = ColorTranslator.FromHtml("#3b96d1");
        public Color btnStartScan_ForeColor = ColorTranslator.FromHtml("#333333");
        public Color btnStartScanDisable_BackColor = ColorTranslator.FromHtml("#3b96d1");
        public Color btnStartScanDisable_ForeColor = ColorTranslator.FromHtml("#B8B8B8");
        /// <summary>
        /// SubnetButtonTheme and SubnetButtonDisableTheme both fill with this back color. The two
        /// differ only in fore color: btnAddSubnet_ForeColor or btnAddSubnetDisable_ForeColor.
        /// </summary>
        public Color btnAddSubnet_BackColor = ColorTranslator.FromHtml("#E6EAEF");
        public Color btnAddSubnet_ForeColor = ColorTranslator.FromHtml("#636e7c");
        public Color btnAddSubnetDisable_ForeColor = ColorTranslator.FromHtml("#B8B8B8");
        /// <summary>
        /// Read by PanelBehindSubnet for its 1-pixel top and bottom lines.
        /// </summary>
        public Color radPanelBehindSubnet_TopBorderColor = ColorTranslator.FromHtml("#b4bfcd");
        public Color radPanelBehindSubnet_BottomBorderColor = ColorTranslator.FromHtml("#b4bfcd");
        /// <summary>
        /// TextBoxRound writes this to all four border sides and all four ForeColor gradient stops.
        /// </summary>
        public Color RadTextBox_BorderColor = ColorTranslator.FromHtml("#c5c5c5");
        public Color RadTextBox_ForeColor = ColorTranslator.FromHtml("#333333");
        public Color pnlScroll_BorderColor = ColorTranslator.FromHtml("#c5c5c5");
        public Color pnlIP_BorderColor = ColorTranslator.FromHtml("#c5c5c5");
        public Color pnlButton_BorderColor = ColorTranslator.FromHtml("#c5c5c5");
        /// <summary>
        /// Inactive and active subnet back colors differ, so an entry's state shows through its
        /// background alone.
        /// </summary>
        public Color SubnetInactive_BackColor = ColorTranslator.FromHtml("#e6eaef");
        public Color SubnetActive_BackColor = ColorTranslator.FromHtml("#Cdd4dc");
        public Color DefaultLinkColor = ColorTranslator.FromHtml("#006699");
        public Color ProgressBar_BackColor = ColorTranslator.FromHtml("#3B96D1");
        public Color ProgressBar_BorderColor = ColorTranslator.FromHtml("#CCCCCC");
        public Color RadButtonNormal_BackColor = ColorTranslator.FromHtml("#ffffff");
        public Color RadButtonNormal_BorderColor = ColorTranslator.FromHtml("#CCCCCC");
        public Color RadButtonDisable_BackColor = ColorTranslator.FromHtml("#dddddd");
        public Color RadButtonDisable_BorderColor = ColorTranslator.FromHtml("#B8B8B8");
        public Color RadButtonDisable_ForeColor = ColorTranslator.FromHtml("#9b9b9b");
        public Color PanelStatus_BackColor = ColorTranslator.FromHtml("#f6f6f6");
        public Color PanelProgress_BackColor = ColorTranslator.FromHtml("#f6f6f6");
        public Color PanelRightTop_BackColor = ColorTranslator.FromHtml("#f6f6f6");
        public Color radPanelDetail_BorderColor = ColorTranslator.FromHtml("#c5c5c5");
        /// <summary>
        /// RadSeperatorTheme paints Line1 with the top color and Line2 with the bottom color, which
        /// gives a two-tone rule.
        /// </summary>
        public Color RadSeperator_TopBorderColor = ColorTranslator.FromHtml("#b4bfcd");
        public Color RadSeperator_BottomBorderColor = ColorTranslator.FromHtml("#ffffff");
        public Color Accordian_BottomBorderColor = ColorTranslator.FromHtml("#DCE3EB");
        /// <summary>
        /// The grid's group panel uses the group color on all four gradient stops.
        /// dgvIPScanned_ViewCellFormatting uses the header color for each header cell.
        /// </summary>
        public Color RadGrid_GroupBackColor = ColorTranslator.FromHtml("#f3f3f3");
        public Color RadGrid_HeaderBackColor = ColorTranslator.FromHtml("#f3f3f3");
        public Color Panel_TitleBackColor = ColorTranslator.FromHtml("#f6f6f6");

        public Color RadGrid_RowBackColor = ColorTranslator.FromHtml("#ffffff");
        public Color RadGrid_SelectedRowBackColor = ColorTranslator.FromHtml("#e6eaef");
        public Color RadGrid_AlternateRowBackColor = ColorTranslator.FromHtml("#f9f9f9");
        /// <summary>
        /// PanelDialogBody and PanelDialogTitle use this as the border ForeColor of both dialog
        /// panels.
        /// </summary>
        public Color RadPanelDialog_BorderColor = ColorTranslator.FromHtml("#c5c5c5");
        /// <summary>
        /// MBox uses clrborder for the title bar border, the form border and the image border, and
        /// clrTitleBackColor for the title bar fill.
        /// </summary>
        public Color clrborder = ColorTranslator.FromHtml("#c5c5c5");
        public Color clrFormBackColor = ColorTranslator.FromHtml("#ffffff");
        public Color clrTitleBackColor = ColorTranslator.FromHtml("#f6f6f6");
        /// <summary>
        /// Sizes are in GraphicsUnit.Pixel, so 11 means 11 pixels and not 11 points. Each Font is a
        /// single instance shared by every control it is assigned to, so it has to stay alive as
        /// long as those controls do.
        /// </summary>
        public Font ElevenRegular = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Pixel, 0);
        public Font ElevenBold = new Font("Arial", 11, FontStyle.Bold, GraphicsUnit.Pixel, 0);
        public Font TwelveRegular = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel, 0);
        public Font TwelveBold = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel, 0);
        public Font FourteenBold = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel, 0);
        public Font FourteenRegular = new Font("Arial", 14, FontStyle.Regular, GraphicsUnit.Pixel, 0);
        /// <summary>
        /// The images load from Declarations.AppPath when clsTheme is constructed. If a file is
        /// missing, the Bitmap constructor throws, and creating the theme object fails.
        /// </summary>
        public Bitmap ArrowShow = new Bitmap(Declarations.AppPath + "/Images/arrowShow.png");
        public Bitmap CloseIP = new Bitmap(Declarations.AppPath + "/Images/closeIP.png");
        public Bitmap ArrowHide = new Bitmap(Declarations.AppPath + "/Images/arrowHide.png");
        public Bitmap FilterImage = new Bitmap(Declarations.AppPath + "/Images/imgGridFilter.png");

        /// <summary>
        /// Set by RadGridViewTheme and read by the cell formatter to find the last column. It is
        /// one field per clsTheme instance, so if two grids are themed through the same instance,
        /// the later call's value applies to both.
        /// </summary>
        private int iMaxColumn;
        /// <summary>
        /// Theme for radpanel panel border
        /// </summary>
        /// <param name="rdPanel">refers to a radpanel control to be modified</param>
        /// <param name="Left_bColor">left border color</param>
        /// <param name="Right_bColor"> right border color</param> /// <param name="Top_bColor">top border color</param>
        /// <param name="Bottom_Color">bottom border color</param>
        /// <param name="lWidth">left border width</param>
        /// <param name="rWidth">right border width</param> /// <param name="tWidth">top border width</param> /// <param name="bWidth">bottom border width</param>
        public Telerik.WinControls.UI.RadPanel SetPanelBorder(Telerik.WinControls.UI.RadPanel rdPanel, Color Left_bColor, Color Right_bColor, Color Top_bColor, Color Bottom_Color, int lWidth, int rWidth, int tWidth, int bWidth)
        {
            // In a RadPanel, the border primitive sits at child 1 of the root element's first
            // child. If the element tree is laid out differently, the cast throws
            // InvalidCastException. All four shadow colors are set to transparent so that only the
            // chosen side colors show. A width of 0 hides a side whatever its color.
            Telerik.WinControls.Primitives.BorderPrimitive panelBorder = (Telerik.WinControls.Primitives.BorderPrimitive)rdPanel.GetChildAt(0).GetChildAt(1);
            panelBorder.BoxStyle = Telerik.WinControls.BorderBoxStyle.SingleBorder;
            panelBorder.BottomWidth = bWidth;
            panelBorder.TopWidth = tWidth;
            panelBorder.LeftWidth = lWidth;
            panelBorder.RightWidth = rWidth;
            panelBorder.LeftColor = Left_bColor;
            panelBorder.TopColor = Top_bColor;
            panelBorder.RightColor = Right_bColor;
            panelBorder.BottomColor = Bottom_Color;
            panelBorder.LeftShadowColor = Color.Transparent;
            panelBorder.TopShadowColor = Color.Transparent;
            panelBorder.RightShadowColor = Color.Transparent;
            panelBorder.BottomShadowColor = Color.Transparent;
            return rdPanel;
        }
        /// <summary>
        /// Provide radtextbox roundness
        /// </summary>
        /// <param name="radTextBox">refers to a radtextbox control to be modified</param>
        /// <returns>radtextbox with roundness with kindly given parameter</returns>
        public Telerik.WinControls.UI.RadTextBox TextBoxRound(Telerik.WinControls.UI.RadTextBox radTextBox)
        {
            // Uses a rounded rectangle with a radius of 3. The height is fixed at 25, with padding
            // 2,2,2,3 that leaves a little more room below the text than above.
            var shape = new Telerik.WinControls.RoundRectShape(3);
            radTextBox.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            radTextBox.Height = 25;
            // In a RadTextBox, the border primitive is at child 2, not at child 1 as in a
            // RadPanel. All four side colors and all four ForeColor stops get the same color, so
            // the border is one flat color whichever color mode it draws with.
            Telerik.WinControls.Primitives.BorderPrimitive textBoxBorder = (Telerik.WinControls.Primitives.BorderPrimitive)radTextBox.GetChildAt(0).GetChildAt(2);
            textBoxBorder.LeftColor = RadTextBox_BorderColor;
            textBoxBorder.TopColor = RadTextBox_BorderColor;
            textBoxBorder.RightColor = RadTextBox_BorderColor;
            textBoxBorder.BottomColor = RadTextBox_BorderColor;
            textBoxBorder.ForeColor2 = RadTextBox_BorderColor;
            textBoxBorder.ForeColor3 = RadTextBox_BorderColor;
            textBoxBorder.ForeColor4 = RadTextBox_BorderColor;
            textBoxBorder.ForeColor = RadTextBox_BorderColor;
            textBoxBorder.Shape = shape;
            return radTextBox;
        }
        /// <summary>
        /// Change subnet button theme
        /// </summary>
        /// <param name="btnAddSubnet">refers to a radbutton control to be modified</param>
        public Telerik.WinControls.UI.RadButton SubnetButtonTheme(Telerik.WinControls.UI.RadButton btnAddSubnet)
        {
            // Fill, border and focus primitives are taken from fixed indexes 0, 2 and 3 under the
            // button's root element. A cast throws if a different element sits there. The text is
            // overwritten with "Add Subnet" whatever it was before.
            Telerik.WinControls.Primitives.FillPrimitive buttonFill = (Telerik.WinControls.Primitives.FillPrimitive)btnAddSubnet.GetChildAt(0).GetChildAt(0);
            Telerik.WinControls.Primitives.BorderPrimitive buttonBorder = (Telerik.WinControls.Primitives.BorderPrimitive)btnAddSubnet.GetChildAt(0).GetChildAt(2);
            Telerik.WinControls.Primitives.FocusPrimitive buttonFocus = (Telerik.WinControls.Primitives.FocusPrimitive)btnAddSubnet.GetChildAt(0).GetChildAt(3);
            btnAddSubnet.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            btnAddSubnet.ButtonElement.ImageAlignment = System.Drawing.ContentAlignment.MiddleRight;
            btnAddSubnet.ButtonElement.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            btnAddSubnet.ButtonElement.Text = "Add Subnet";
            btnAddSubnet.ButtonElement.ForeColor = btnAddSubnet_ForeColor;
            // The left padding of 10 and right padding of 6 keep the left-aligned text and the
            // right-aligned image off the edges.
            btnAddSubnet.ButtonElement.Padding = new System.Windows.Forms.Padding(10, 0, 6, 0);
            buttonFill.BackColor2 = btnAddSubnet_BackColor;
            buttonFill.BackColor3 = btnAddSubnet_BackColor;
            buttonFill.BackColor4 = btnAddSubnet_BackColor;
            buttonFill.BackColor = btnAddSubnet_BackColor;
            // Every border width is zeroed, and the inner and focus colors are made transparent.
            // As a result, the button shows only its flat fill, with no outline or focus
            // rectangle.
            buttonBorder.BoxStyle = Telerik.WinControls.BorderBoxStyle.SingleBorder;
            buttonBorder.BorderDrawMode = Telerik.WinControls.BorderDrawModes.OutsideOverInside;
            buttonBorder.Width = 0F;
            buttonBorder.LeftWidth = 0F;
            buttonBorder.TopWidth = 0F;
            buttonBorder.RightWidth = 0F;
            buttonBorder.BottomWidth = 0F;
            buttonBorder.BottomColor = System.Drawing.Color.White;
            buttonBorder.BottomShadowColor = System.Drawing.Color.Transparent;
            buttonBorder.InnerColor = System.Drawing.Color.Transparent;
            buttonBorder.InnerColor2 = System.Drawing.Color.Transparent;
            buttonBorder.InnerColor3 = System.Drawing.Color.Transparent;
            buttonBorder.InnerColor4 = System.Drawing.Color.Transparent;
            buttonBorder.BackColor = System.Drawing.Color.Transparent;
            buttonFocus.InnerColor = System.Drawing.Color.Transparent;
            buttonFocus.InnerColor2 = System.Drawing.Color.Transparent;
            buttonFocus.InnerColor3 = System.Drawing.Color.Transparent;
            buttonFocus.InnerColor4 = System.Drawing.Color.Transparent;
            buttonFocus.BackColor = System.Drawing.Color.Transparent;
            return btnAddSubnet;
        }

        public Telerik.WinControls.UI.RadButton SubnetButtonDisableTheme(Telerik.WinControls.UI.RadButton btnAddSubnet)
        {
            Telerik.WinControls.Primitives.FillPrimitive buttonFill = (Telerik.WinControls.Primitives.FillPrimitive)btnAddSubnet.GetChildAt(0).GetChildAt(0);
            Telerik.WinControls.Primitives.BorderPrimitive buttonBorder = (Telerik.WinControls.Primitives.BorderPrimitive)btnAddSubnet.GetChildAt(0).GetChildAt(2);
            Telerik.WinControls.Primitives.FocusPrimitive buttonFocus = (Telerik.WinControls.Primitives.FocusPrimitive)btnAddSubnet.GetChildAt(0).GetChildAt(3);
            btnAddSubnet.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            btnAddSubnet.ButtonElement.ImageAlignment = System.Drawing.ContentAlignment.MiddleRight;
            btnAddSubnet.ButtonElement.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            btnAddSubnet.ButtonElement.Text = "Add Subnet";
            btnAddSubnet.ButtonElement.ForeColor = btnAddSubnetDisable_ForeColor;
            btnAddSubnet.ButtonElement.Padding = new System.Windows.Forms.Padding(10, 0, 6, 0);
            buttonFill.BackColor2 = btnAddSubnet_BackColor;
            buttonFill.BackColor3 = btnAddSubnet_BackColor;
            buttonFill.BackColor4 = btnAddSubnet_BackColor;
            buttonFill.BackColor = btnAddSubnet_BackColor;
            buttonBorder.BoxStyle = Telerik.WinControls.BorderBoxStyle.SingleBorder;
            buttonBorder.BorderDrawMode = Telerik.WinControls.BorderDrawModes.OutsideOverInside;
            buttonBorder.Width = 0F;
            buttonBorder.LeftWidth = 0F;
            buttonBorder.TopWidth = 0F;
            buttonBorder.RightWidth = 0F;
            buttonBorder.BottomWidth = 0F;
            buttonBorder.BottomColor = System.Drawing.Color.White;
            buttonBorder.BottomShadowColor = System.Drawing.Color.Transparent;
            buttonBorder.InnerColor = System.Drawing.Color.Transparent;
            buttonBorder.InnerColor2 = System.Drawing.Color.Transparent;
            buttonBorder.InnerColor3 = System.Drawing.Color.Transparent;
            buttonBorder.InnerColor4 = System.Drawing.Color.Transparent;
            buttonBorder.BackColor = System.Drawing.Color.Transparent;
            buttonFocus.InnerColor = System.Drawing.Color.Transparent;
            buttonFocus.InnerColor2 = System.Drawing.Color.Transparent;
            buttonFocus.InnerColor3 = System.Drawing.Color.Transparent;
            buttonFocus.InnerColor4 = System.Drawing.Color.Transparent;
            buttonFocus.BackColor = System.Drawing.Color.Transparent;
            return btnAddSubnet;
        }


        /// <summary>
        /// subnet panel at the bottom which serve the background for subnet theme
        /// </summary>
        /// <param name="radPanelBehindSubnet">refers to a radpanel control to be modified</param>
        /// <returns>radpanel control with theme color for panel behind subnet </returns>
        public Telerik.WinControls.UI.RadPanel PanelBehindSubnet(Telerik.WinControls.UI.RadPanel radPanelBehindSubnet)
        {
            // Draws 1-pixel lines on top and bottom only, with left and right widths of 0. The
            // left color and left shadow are left as they were, since that side has no width.
            Telerik.WinControls.Primitives.BorderPrimitive panelBorder = (Telerik.WinControls.Primitives.BorderPrimitive)radPanelBehindSubnet.GetChildAt(0).GetChildAt(1);
            panelBorder.BoxStyle = Telerik.WinControls.BorderBoxStyle.SingleBorder;
            panelBorder.LeftWidth = 0;
            panelBorder.TopWidth = 1;
            panelBorder.RightWidth = 0;
            panelBorder.BottomWidth = 1;
            panelBorder.TopColor = radPanelBehindSubnet_TopBorderColor;
            panelBorder.BottomColor = radPanelBehindSubnet_BottomBorderColor;
            panelBorder.RightColor = radPanelLeft_RightBorderColor;
            panelBorder.TopShadowColor = Color.Transparent;
            panelBorder.BottomShadowColor = Color.Transparent;
            panelBorder.RightShadowColor = Color.Transparent;
            return radPanelBehindSubnet;
        }
        /// <summary>
        /// Line below filter (eg: ?Add IP Address Subnet )
        /// </summary>
        /// <param name="rdSeperator">Refers to a radseperator</param>
        /// <returns>radseparator control to be themed</returns>
        public Telerik.WinControls.UI.RadSeparator RadSeperatorTheme(Telerik.WinControls.UI.RadSeparator rdSeperator)
        {
            // Both separator lines are 1 pixel wide and horizontal. Line1 takes the top color and
            // Line2 the bottom color.
            rdSeperator.SeparatorElement.Line1.LineWidth = 1;
            rdSeperator.SeparatorElement.Line2.LineWidth = 1;
            rdSeperator.Orientation = Orientation.Horizontal;
            rdSeperator.SeparatorElement.Line1.BackColor = RadSeperator_TopBorderColor;
            rdSeperator.SeparatorElement.Line1.BackColor2 = RadSeperator_TopBorderColor;
            rdSeperator.SeparatorElement.Line1.BackColor3 = RadSeperator_TopBorderColor;
            // The gradient style is Solid with an angle of 0, and all three back colors are the
            // same, so each line renders as one color.
            rdSeperator.SeparatorElement.Line1.NumberOfColors = 2;
            rdSeperator.SeparatorElement.Line1.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            rdSeperator.SeparatorElement.Line1.GradientAngle = 0.0F;
            rdSeperator.SeparatorElement.Line2.BackColor = RadSeperator_BottomBorderColor;
            rdSeperator.SeparatorElement.Line2.BackColor2 =RadSeperator_BottomBorderColor;
            rdSeperator.SeparatorElement.Line2.BackColor3 = RadSeperator_BottomBorderColor;
            rdSeperator.SeparatorElement.Line2.NumberOfColors = 2;
            rdSeperator.SeparatorElement.Line2.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            rdSeperator.SeparatorElement.Line2.GradientAngle = 0.0F;
            return rdSeperator;
        }
        /// <summary>
        /// Line at the bottom of IP Address
        /// </summary>
        /// <param name="rdSeperator">Refers to a radseperator</param>
        /// <returns>radseparator control to be themed</returns>
        public Telerik.WinControls.UI.RadSeparator RadSeperatorSolidTheme(Telerik.WinControls.UI.RadSeparator rdSeperator)
        {
            // Styles only Line1, with one color and the detail border color. Line2 keeps whatever
            // style it already had.
            rdSeperator.SeparatorElement.Line1.LineWidth = 1;
            rdSeperator.Orientation = Orientation.Horizontal;
            rdSeperator.SeparatorElement.Line1.BackColor = radPanelDetail_BorderColor;
            rdSeperator.SeparatorElement.Line1.BackColor2 = radPanelDetail_BorderColor;
            rdSeperator.SeparatorElement.Line1.BackColor3 = radPanelDetail_BorderColor;
            rdSeperator.SeparatorElement.Line1.NumberOfColors = 1;
            rdSeperator.SeparatorElement.Line1.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            rdSeperator.SeparatorElement.Line1.GradientAngle = 0.0F;
            return rdSeperator;
        }
        /// <summary>
        /// Body panel of a dialog
        /// </summary>
        /// <param name="radPanel">refers to a radpanel control to be modified</param>
        /// <returns>radpanel control to be themed</returns>
        public Telerik.WinControls.UI.RadPanel PanelDialogBody(Telerik.WinControls.UI.RadPanel radPanel)
        {
            // Sets only the border ForeColor and a rounded shape with a radius of 10. The fill is
            // not touched, so the panel keeps its current background.
            var shape = new Telerik.WinControls.RoundRectShape(10);
            Telerik.WinControls.Primitives.BorderPrimitive panelBorder = (Telerik.WinControls.Primitives.BorderPrimitive)radPanel.GetChildAt(0).GetChildAt(1);
            panelBorder.ForeColor = RadPanelDialog_BorderColor;
            panelBorder.Shape = shape;
            return radPanel;
        }
        /// <summary>
        /// Title panel of a dialog
        /// </summary>
        /// <param name="radPanel">refers to a radpanel control to be modified</param>
        /// <returns>radpanel control to be themed</returns> 
        public Telerik.WinControls.UI.RadPanel PanelDialogTitle(Telerik.WinControls.UI.RadPanel radPanel)
        {
            // A single RoundRectShape instance is given to both the fill and the border.
            var shape = new Telerik.WinControls.RoundRectShape(10);
            Telerik.WinControls.Primitives.FillPrimitive panelFill = (Telerik.WinControls.Primitives.FillPrimitive)radPanel.GetChildAt(0).GetChildAt(0);
            Telerik.WinControls.Primitives.BorderPrimitive panelBorder = (Telerik.WinControls.Primitives.BorderPrimitive)radPanel.GetChildAt(0).GetChildAt(1);
            panelFill.BackColor = Panel_TitleBackColor;
            panelFill.BackColor2 = Panel_TitleBackColor;
            panelFill.BackColor3 = Panel_TitleBackColor;
            panelFill.BackColor4 = Panel_TitleBackColor;
            panelFill.Shape = shape;
            panelBorder.ForeColor = RadPanelDialog_BorderColor;
            panelBorder.Shape = shape;
            // These run after the shape is assigned, but they change the same shape object that
            // the fill and border now point to. Both primitives therefore end up with rounded top
            // corners and square bottom corners.
            shape.BottomLeftRounded = false;
            shape.BottomRightRounded = false;
            return radPanel;
        }
        /// <summary>
        /// close icon of a dialog
        /// </summary>
        /// <param name="lnkClose">refers to a linklabel close control to be modified</param>
        /// <returns>linklabel control to be themed</returns>
        public System.Windows.Forms.LinkLabel LinkLabelClose(System.Windows.Forms.LinkLabel lnkClose)
        {
            // The single-space text keeps the label from showing any text, so only the centered
            // CloseIP image is visible in the 20 by 20 area.
            lnkClose.Text = " ";
            lnkClose.Height = 20;
            lnkClose.Width = 20;
            lnkClose.Image = CloseIP;
            lnkClose.BackColor = System.Drawing.Color.Transparent;
            lnkClose.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            lnkClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lnkClose.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // ActiveLinkColor is set to the main text color, so clicking the link does not switch
            // to another color while it is pressed.
            lnkClose.ActiveLinkColor = ApplicationForeColor;
            return lnkClose;
        }
        /// <summary>
        /// themes the message box that pops when adding duplicate, removing all IP, alert message etc.
        /// </summary>
        public void MBox()
        {
            // RadMessageBox.Instance is shared, so these settings apply to every message box shown
            // after this call. Every value is assigned, not added, so calling MBox more than once
            // gives the same result.
            RadMessageBox.Instance.FormElement.TitleBar.Font = ElevenRegular;
            RadMessageBox.Instance.FormElement.TitleBar.Padding = new System.Windows.Forms.Padding(5, 2, 2, 2);
            RadMessageBox.Instance.FormElement.TitleBar.ForeColor = ApplicationForeColor;
            RadMessageBox.Instance.FormElement.TitleBar.FillPrimitive.GradientStyle = (GradientStyles.Solid);
            RadMessageBox.Instance.FormElement.TitleBar.FillPrimitive.BackColor = clrTitleBackColor;
            // The title bar keeps only a 1-pixel bottom line. The other sides get width 0, and
            // every shadow is transparent.
            RadMessageBox.Instance.FormElement.TitleBar.BorderPrimitive.BoxStyle = Telerik.WinControls.BorderBoxStyle.SingleBorder;
            RadMessageBox.Instance.FormElement.TitleBar.BorderPrimitive.BottomWidth = 1;
            RadMessageBox.Instance.FormElement.TitleBar.BorderPrimitive.TopWidth = 0;
            RadMessageBox.Instance.FormElement.TitleBar.BorderPrimitive.LeftWidth = 0;
            RadMessageBox.Instance.FormElement.TitleBar.BorderPrimitive.RightWidth = 0;
            RadMessageBox.Instance.FormElement.TitleBar.BorderPrimitive.LeftColor = clrborder;
            RadMessageBox.Instance.FormElement.TitleBar.BorderPrimitive.TopColor = clrborder;
            RadMessageBox.Instance.FormElement.TitleBar.BorderPrimitive.RightColor = clrborder;
            RadMessageBox.Instance.FormElement.TitleBar.BorderPrimitive.BottomColor = clrborder;
            RadMessageBox.Instance.FormElement.TitleBar.BorderPrimitive.LeftShadowColor = Color.Transparent;
            RadMessageBox.Instance.FormElement.TitleBar.BorderPrimitive.TopShadowColor = Color.Transparent;
            RadMessageBox.Instance.FormElement.TitleBar.BorderPrimitive.RightShadowColor = Color.Transparent;
            RadMessageBox.Instance.FormElement.TitleBar.BorderPrimitive.BottomShadowColor = Color.Transparent;
            RadMessageBox.Instance.FormElement.Border.ForeColor = clrborder;
            RadMessageBox.Instance.BackColor = clrFormBackColor;
            RadMessageBox.Instance.FormElement.ImageBorder.BackColor = clrborder;
            RadMessageBox.Instance.FormElement.TitleBar.CloseButton.Image = CloseIP;
            // Walks only the direct child controls of the message box form. Labels get the main
            // font, color and 15-pixel top padding. Buttons go through RadButtonAlertTheme.
            foreach (System.Windows.Forms.Control ctrlElement in RadMessageBox.Instance.Controls)
            {
                if (ctrlElement is Telerik.WinControls.UI.RadLabel)
                {


                    Telerik.WinControls.UI.RadLabel rdlblElement = (Telerik.WinControls.UI.RadLabel)ctrlElement;
                    rdlblElement.Font = ElevenRegular;
                    rdlblElement.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
                    rdlblElement.ForeColor = ApplicationForeColor;
                }
                if (ctrlElement is Telerik.WinControls.UI.RadButton)
                {
                    Telerik.WinControls.UI.RadButton rdButtonElement = (Telerik.WinControls.UI.RadButton)ctrlElement;
                    rdButtonElement.Font = ElevenRegular;
                    rdButtonElement = RadButtonAlertTheme(rdButtonElement);
                    // Height and cursor are set after RadButtonAlertTheme returns, so they
                    // override whatever that method set for those two properties.
                    rdButtonElement.Height = 25;
                    rdButtonElement.Cursor = System.Windows.Forms.Cursors.Hand;
                }
            }
        }
        /// <summary>
        /// DataGridView all fonts, backcolor, backcolor of header, border as well as font color of header
        /// </summary>
        /// <param name="dgvIPScanned">dgv to apply theme</param>
        /// <param name="maxColumn">total number of columns</param>
        /// <returns>radgriview with theme applied</returns>
        public Telerik.WinControls.UI.RadGridView RadGridViewTheme(Telerik.WinControls.UI.RadGridView dgvIPScanned, int maxColumn)
        {
            // maxColumn is compared with zero-based ColumnIndex. With five columns, for example,
            // passing 4 makes column 4 draw without a right border, while passing 5 matches no
            // column.
            iMaxColumn = maxColumn;
            // Sets the Office2010Silver theme first, then sets many properties explicitly after it
            // so that they take precedence over the theme's values.
            dgvIPScanned.ThemeName ="Office2010Silver";
            dgvIPScanned.EnableHotTracking = false;
            dgvIPScanned.AutoGenerateColumns = false;
            //To allow columns to fit to screen
            dgvIPScanned.AutoSizeColumnsMode = (Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill);
            //Scrollable bar
            dgvIPScanned.AutoScroll = true;
            // These settings make the grid read-only. The user cannot add, delete, edit, resize or
            // reorder rows or columns, and the column chooser and context menus are turned off.
            // Filtering is enabled through the header buttons instead of a filter row.
            dgvIPScanned.ColumnChooserSortOrder = Telerik.WinControls.UI.RadSortOrder.None;
            dgvIPScanned.MasterTemplate.AllowAddNewRow = false;
            dgvIPScanned.MasterTemplate.AllowCellContextMenu = false;
            dgvIPScanned.MasterTemplate.AllowColumnChooser = false;
            dgvIPScanned.MasterTemplate.AllowColumnHeaderContextMenu = false;
            dgvIPScanned.MasterTemplate.AllowColumnReorder = false;
            dgvIPScanned.MasterTemplate.AllowDeleteRow = false;
            dgvIPScanned.MasterTemplate.AllowEditRow = false;
            dgvIPScanned.MasterTemplate.AllowRowResize = false;
            dgvIPScanned.MasterTemplate.AutoGenerateColumns = false;
            dgvIPScanned.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            ///Allows copying text from grid
            dgvIPScanned.MasterTemplate.ClipboardCopyMode = Telerik.WinControls.UI.GridViewClipboardCopyMode.HeaderAndBody;
            dgvIPScanned.MasterTemplate.EnableAlternatingRowColor = true;
            dgvIPScanned.MasterTemplate.EnableFiltering = true;
            dgvIPScanned.MasterTemplate.ShowFilteringRow = false;
            dgvIPScanned.MasterTemplate.ShowHeaderCellButtons = true;
            dgvIPScanned.MasterTemplate.ShowRowHeaderColumn = false;
            // The outer grid border has a left width of 0 and widths of 1 on the other three
            // sides.
            dgvIPScanned.GridViewElement.BorderBoxStyle = Telerik.WinControls.BorderBoxStyle.SingleBorder;
            dgvIPScanned.GridViewElement.BorderLeftColor = ColorTranslator.FromHtml("#c5c5c5");
            dgvIPScanned.GridViewElement.BorderLeftShadowColor = Color.Transparent;
            dgvIPScanned.GridViewElement.BorderLeftWidth = 0;
            dgvIPScanned.GridViewElement.BorderRightColor = ColorTranslator.FromHtml("#c5c5c5");
            dgvIPScanned.GridViewElement.BorderRightShadowColor = Color.Transparent;
            dgvIPScanned.GridViewElement.BorderRightWidth = 1;
            dgvIPScanned.GridViewElement.BorderTopColor = ColorTranslator.FromHtml("#c5c5c5");
            dgvIPScanned.GridViewElement.BorderTopShadowColor = Color.Transparent;
            dgvIPScanned.GridViewElement.BorderTopWidth = 1;
            dgvIPScanned.GridViewElement.BorderBottomColor = ColorTranslator.FromHtml("#c5c5c5");
            dgvIPScanned.GridViewElement.BorderBottomShadowColor = Color.Transparent;
            dgvIPScanned.GridViewElement.BorderBottomWidth = 1;
            // The group panel's four back-color stops all get the same value, with the Solid
            // gradient style, so it draws as one flat band.
            dgvIPScanned.GridViewElement.GroupPanelElement.BackColor = RadGrid_GroupBackColor;
            dgvIPScanned.GridViewElement.GroupPanelElement.BackColor2 = RadGrid_GroupBackColor;
            dgvIPScanned.GridViewElement.GroupPanelElement.BackColor3 = RadGrid_GroupBackColor;
            dgvIPScanned.GridViewElement.GroupPanelElement.BackColor4 = RadGrid_GroupBackColor;
            dgvIPScanned.GridViewElement.GroupPanelElement.ForeColor = ApplicationForeColor;
            dgvIPScanned.GridViewElement.GroupPanelElement.DrawFill = true;
            dgvIPScanned.GridViewElement.GroupPanelElement.Font = ElevenRegular;
            dgvIPScanned.GridViewElement.GroupPanelElement.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            dgvIPScanned.MultiSelect = true;
            dgvIPScanned.GridViewElement.GroupPanelElement.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            dgvIPScanned.GridViewElement.GroupPanelElement.Padding = new System.Windows.Forms.Padding(0, 2, 0, 5);

            // Each call adds one more subscription for each of these four handlers. Theming the
            // same grid twice runs every handler twice per event.
            dgvIPScanned.ViewCellFormatting += dgvIPScanned_ViewCellFormatting;
            dgvIPScanned.CellFormatting += dgvIPScanned_CellFormatting;
            dgvIPScanned.FilterPopupInitialized += dgvIPScanned_FilterPopupInitialized;
            dgvIPScanned.FilterPopupRequired += dgvIPScanned_FilterPopupRequired;
            return dgvIPScanned;
        }

        /// <summary>
        /// Runs for each visible cell element as the view formats it. Header, data and filter cells
        /// each take their own branch, and the header and data branches return early so that at
        /// most one branch runs.
        /// </summary>
        private void dgvIPScanned_ViewCellFormatting(object sender, Telerik.WinControls.UI.CellFormattingEventArgs e)
        {
            // Only header cells carry a filter button, which gets the custom FilterImage here.
            Telerik.WinControls.UI.GridHeaderCellElement headerElement = e.CellElement as Telerik.WinControls.UI.GridHeaderCellElement;

            if (headerElement != null)
            {
                headerElement.FilterButton.Image = FilterImage;
            }
            if (e.CellElement is Telerik.WinControls.UI.GridHeaderCellElement)
            {
                e.CellElement.ForeColor = ApplicationForeColor;
                e.CellElement.BackColor = RadGrid_HeaderBackColor;
                e.CellElement.Font = TwelveBold;
                e.CellElement.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
                e.CellElement.DrawBorder = true;
                e.CellElement.DrawFill = true;
                e.CellElement.BorderBoxStyle = Telerik.WinControls.BorderBoxStyle.SingleBorder;
                // The last column, found through iMaxColumn, gets a right width of 0 and every
                // other header gets 1. Column 0 also gets a left width of 0. Together these keep
                // the outermost header cells from drawing edge lines.
                if (e.CellElement.ColumnIndex == iMaxColumn)
                {
                    e.CellElement.BorderRightColor = ColorTranslator.FromHtml("#c5c5c5");
                    e.CellElement.BorderRightShadowColor = Color.Transparent;
                    e.CellElement.BorderRightWidth = 0;
                }
                else
                {
                    e.CellElement.BorderRightColor = ColorTranslator.FromHtml("#c5c5c5");
                    e.CellElement.BorderRightShadowColor = Color.Transparent;
                    e.CellElement.BorderRightWidth = 1;
                }
                e.CellElement.BorderTopColor = ColorTranslator.FromHtml("#c5c5c5");
                e.CellElement.BorderTopShadowColor = Color.Transparent;
                e.CellElement.BorderBottomColor = ColorTranslator.FromHtml("#c5c5c5");
                e.CellElement.BorderBottomShadowColor = Color.Transparent;
                e.CellElement.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
                if (e.CellElement.ColumnIndex == 0)
                {
                    e.CellElement.BorderLeftColor = ColorTranslator.FromHtml("#c5c5c5");
                    e.CellElement.BorderLeftShadowColor = Color.Transparent;
                    e.CellElement.BorderLeftWidth = 0;
                }
                else
                {
                    e.CellElement.BorderLeftColor = ColorTranslator.FromHtml("#c5c5c5");
                    e.CellElement.BorderLeftShadowColor = Color.Transparent;
                    e.CellElement.BorderLeftWidth = 1;
                }
                // Headers get 5 pixels of left padding, the same as non-first data cells in
                // dgvIPScanned_CellFormatting.
                e.CellElement.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
                return;
            }
            if (e.CellElement is Telerik.WinControls.UI.GridDataCellElement)
            {
                e.CellElement.BorderBoxStyle = Telerik.WinControls.BorderBoxStyle.SingleBorder;
                e.CellElement.BorderLeftColor = ColorTranslator.FromHtml("#c5c5c5");
                e.CellElement.BorderLeftShadowColor = Color.Transparent;
                // Column 0 gets no left line and the column matching iMaxColumn gets no right
                // line. Every cell between them draws both lines.
                if (e.CellElement.ColumnIndex == 0)
                    e.CellElement.BorderLeftWidth = 0;
                else
                    e.CellElement.BorderLeftWidth = 1;
                e.CellElement.BorderRightColor = ColorTranslator.FromHtml("#c5c5c5");
                e.CellElement.BorderRightShadowColor = Color.Transparent;
                if (e.CellElement.ColumnIndex == iMaxColumn)
                    e.CellElement.BorderRightWidth = 0;
                else
                    e.CellElement.BorderRightWidth = 1;
                // Column 1's text is drawn in a fixed color distinct from the main text color,
                // while other columns keep the default text color.
                if (e.CellElement.ColumnIndex == 1)
                    e.CellElement.ForeColor = ColorTranslator.FromHtml("#006699");
                e.CellElement.BorderTopColor = ColorTranslator.FromHtml("#c5c5c5");
                e.CellElement.BorderTopShadowColor = Color.Transparent;
                e.CellElement.BorderTopWidth = 0;
                e.CellElement.BorderBottomColor = ColorTranslator.FromHtml("#c5c5c5");
                e.CellElement.BorderBottomShadowColor = Color.Transparent;

                // Draws a bottom line only on the last row of the template's Rows, and only when
                // that row is not current and not expanded. With 10 rows, for example, a cell in
                // row index 9 gets a bottom width of 1, and cells in rows 0 to 8 get 0.
                var viewTemplate = e.CellElement.RowElement.RowInfo.ViewTemplate;
                var rows = viewTemplate.Rows;
                Telerik.WinControls.UI.GridViewDataRowInfo lastDataRow = (Telerik.WinControls.UI.GridViewDataRowInfo)e.CellElement.RowInfo;
                if (!e.CellElement.RowElement.IsCurrent && rows.IndexOf(lastDataRow) == rows.Count - 1 && !e.CellElement.RowInfo.IsExpanded)
                    e.CellElement.BorderBottomWidth = 1;
                else
                    e.CellElement.BorderBottomWidth = 0;
                // All four back-color stops are made transparent, so the row's own normal,
                // alternating or selected color shows through the cell.
                e.CellElement.BackColor = Color.Transparent;
                e.CellElement.BackColor2 = Color.Transparent;
                e.CellElement.BackColor3 = Color.Transparent;
                e.CellElement.BackColor4 = Color.Transparent;
                return;
            }
            // Filter-row cells get fixed colors and a new 12-pixel bold Arial font each time they
            // are formatted.
            if (e.CellElement is Telerik.WinControls.UI.GridFilterCellElement)
            {
                e.CellElement.ForeColor = ColorTranslator.FromHtml("#333333");
                e.CellElement.BackColor = ColorTranslator.FromHtml("#f6f6f6");
                e.CellElement.Font = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel, 0);
            }
        }

        /// <summary>
        /// Sets a uniform border on every cell it receives: right line only, with left, top and
        /// bottom widths of 0. It overlaps the data-cell borders set in
        /// dgvIPScanned_ViewCellFormatting, and both handlers write the same border properties.
        /// </summary>
        private void dgvIPScanned_CellFormatting(object sender, Telerik.WinControls.UI.CellFormattingEventArgs e)
        {
            e.CellElement.BorderLeftColor = ColorTranslator.FromHtml("#c5c5c5");
            e.CellElement.BorderLeftShadowColor = Color.Transparent;
            e.CellElement.BorderLeftWidth = 0;
            e.CellElement.BorderRightColor = ColorTranslator.FromHtml("#c5c5c5");
            e.CellElement.BorderRightShadowColor = Color.Transparent;
            e.CellElement.BorderRightWidth = 1;
            e.CellElement.BorderTopColor = ColorTranslator.FromHtml("#c5c5c5");
            e.CellElement.BorderTopShadowColor = Color.Transparent;
            e.CellElement.BorderTopWidth = 0;
            e.CellElement.BorderBottomColor = ColorTranslator.FromHtml("#c5c5c5");
            e.CellElement.BorderBottomShadowColor = Color.Transparent;
            e.CellElement.BorderBottomWidth = 0;
            e.CellElement.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // Column 0 gets no padding, and every other column gets 5 pixels on the left.
            if (e.CellElement.ColumnIndex == 0)
            {
                e.CellElement.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
                return;
            }
            e.CellElement.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
        }

        /// <summary>
        /// column filter popup theme
        /// </summary>
        /// <param name="sender">all objects</param>
        /// <param name="e">Filter popup event arguments</param>
        private void dgvIPScanned_FilterPopupInitialized(object sender, Telerik.WinControls.UI.FilterPopupInitializedEventArgs e)
        {
            // Restyles the popup's menu items recursively, then its font and color. Any RadTextBox
            // directly among the popup's controls, such as the search box, also gets the rounded
            // border style.
            Telerik.WinControls.UI.BaseFilterPopup filterPopup = (Telerik.WinControls.UI.BaseFilterPopup)e.FilterPopup;
            SetMenuFont(filterPopup.Items);
            filterPopup.Font = TwelveRegular;
            filterPopup.ForeColor = ApplicationForeColor;
            foreach (System.Windows.Forms.Control ctrFilterPopupElement in filterPopup.Controls)
            {
                if (ctrFilterPopupElement is Telerik.WinControls.UI.RadTextBox)
                {
                    Telerik.WinControls.UI.RadTextBox radTextBoxSearch = (Telerik.WinControls.UI.RadTextBox)ctrFilterPopupElement;
                    radTextBoxSearch.Font = TwelveRegular;
                    radTextBoxSearch.ForeColor = RadTextBox_ForeColor;
                    radTextBoxSearch = TextBoxRound(radTextBoxSearch);
                }
            }


            if (e.FilterPopup is Telerik.WinControls.UI.RadListFilterPopup)
            {
                Telerik.WinControls.UI.RadListFilterPopup listFilterPopup = (Telerik.WinControls.UI.RadListFilterPopup)e.FilterPopup;
                // Removing the handler before adding it leaves exactly one subscription, however
                // many times the popup is initialized.
                listFilterPopup.MenuTreeElement.TreeView.NodeFormatting -= TreeView_NodeFormatting;
                listFilterPopup.MenuTreeElement.TreeView.NodeFormatting += TreeView_NodeFormatting;
            }
        }
        /// <summary>
        /// Runs for each tree node as it is formatted. It sets all four back-color stops to
        /// transparent so that the node background does not cover the popup's fill.
        /// </summary>
        private void TreeView_NodeFormatting(object sender, Telerik.WinControls.UI.TreeNodeFormattingEventArgs e)
        {

                e.Node.Font = TwelveRegular;
                e.Node.ForeColor = ApplicationForeColor;
                e.Node.BackColor = TransparentColor;
                e.Node.BackColor2 = TransparentColor;
                e.Node.BackColor3 = TransparentColor;
                e.Node.BackColor4 = TransparentColor;
        }
        private void dgvIPScanned_FilterPopupRequired(object sender, Telerik.WinControls.UI.FilterPopupRequiredEventArgs e)
        {
            // Applies the same menu font and colors as dgvIPScanned_FilterPopupInitialized, at the
            // moment the popup is requested.
            Telerik.WinControls.UI.BaseFilterPopup filterPopup = (Telerik.WinControls.UI.BaseFilterPopup)e.FilterPopup;

            SetMenuFont(filterPopup.Items);
            filterPopup.Font = TwelveRegular;
            filterPopup.ForeColor = ApplicationForeColor;
            if (e.FilterPopup is Telerik.WinControls.UI.RadListFilterPopup)
            {
                // Assumes that Controls[1] of a list filter popup is its RadTreeView. The cast
                // throws if another control is at that index. The handler is removed and then
                // added again, so it is attached only once.
                Telerik.WinControls.UI.RadTreeView treeview = (Telerik.WinControls.UI.RadTreeView)filterPopup.Controls[1];
                treeview.HotTracking = false;
                treeview.NodeFormatting -= TreeView_NodeFormatting;
                treeview.NodeFormatting += TreeView_NodeFormatting;
            }
        }
        /// <summary>
        /// filter menu font with recursive call function
        /// </summary>
        /// <param name="radItemOwnerCollection">refer to filter menu list item</param>
        private void SetMenuFont(Telerik.WinControls.RadItemOwnerCollection radItemOwnerCollection)
        {
            // Walks the items depth first. Each item is cast to RadMenuItemBase, which throws if
            // any item is another kind of RadItem. A nested submenu is handled by calling this
            // method again on its Items. An empty collection returns immediately.
            foreach (Telerik.WinControls.RadItem item in radItemOwnerCollection)
            {
                Telerik.WinControls.UI.RadMenuItemBase menuItem = (Telerik.WinControls.UI.RadMenuItemBase)item;
                menuItem.Font = TwelveRegular;
                menuItem.ForeColor = ApplicationForeColor;
                if (menuItem.HasChildren)
                {
                    SetMenuFont(menuItem.Items);
                }
            }
        }
    }
}
