using System;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace IPScanner {
    /// <summary>
    /// The button and progress bar themes of clsTheme, on the colours clsTheme.cs declares for
    /// them.
    /// </summary>
    public partial class clsTheme {
        /// <summary>
        /// Theme of an enabled dialog or toolbar button: white fill, grey border.
        /// </summary>
        public Telerik.WinControls.UI.RadButton RadButtonNormalTheme(Telerik.WinControls.UI.RadButton radButton)
        {
            return ButtonTheme(radButton, RadButtonNormal_BackColor, RadButtonNormal_BorderColor, ApplicationForeColor);
        }

        /// <summary>
        /// Theme of a disabled button: grey fill, border and text.
        /// </summary>
        public Telerik.WinControls.UI.RadButton RadButtonDisableTheme(Telerik.WinControls.UI.RadButton radButton)
        {
            return ButtonTheme(radButton, RadButtonDisable_BackColor, RadButtonDisable_BorderColor, RadButtonDisable_ForeColor);
        }

        /// <summary>
        /// Theme of the buttons of a message box, the same as an enabled button.
        /// </summary>
        public Telerik.WinControls.UI.RadButton RadButtonAlertTheme(Telerik.WinControls.UI.RadButton radButton)
        {
            return ButtonTheme(radButton, RadButtonNormal_BackColor, RadButtonNormal_BorderColor, ApplicationForeColor);
        }

        /// <summary>
        /// Theme of the Start Scan button: blue fill and border, bold white text.
        /// </summary>
        public Telerik.WinControls.UI.RadButton StartScanButtonTheme(Telerik.WinControls.UI.RadButton btnStartScan)
        {
            btnStartScan.Font = FourteenBold;
            return ButtonTheme(btnStartScan, btnStartScan_BackColor, btnStartScan_BackColor, WhiteColor);
        }

        /// <summary>
        /// Theme of the scan progress bar: blue indicator on white with a grey border.
        /// </summary>
        public Telerik.WinControls.UI.RadProgressBar ProgressBarTheme(Telerik.WinControls.UI.RadProgressBar radProgressBar)
        {
            radProgressBar.Font = TwelveBold;
            radProgressBar.ForeColor = ApplicationForeColor;
            radProgressBar.BackColor = WhiteColor;
            radProgressBar.ProgressBarElement.IndicatorElement1.GradientStyle = GradientStyles.Solid;
            radProgressBar.ProgressBarElement.IndicatorElement1.BackColor = ProgressBar_BackColor;
            radProgressBar.ProgressBarElement.BorderPrimitive.ForeColor = ProgressBar_BorderColor;
            return radProgressBar;
        }

        /// <summary>
        /// Fill, border and focus are the first, third and fourth children of the button's root
        /// element, as in SubnetButtonTheme.
        /// </summary>
        private Telerik.WinControls.UI.RadButton ButtonTheme(Telerik.WinControls.UI.RadButton radButton, Color backColor, Color borderColor, Color foreColor)
        {
            Telerik.WinControls.Primitives.FillPrimitive buttonFill = (Telerik.WinControls.Primitives.FillPrimitive)radButton.GetChildAt(0).GetChildAt(0);
            Telerik.WinControls.Primitives.BorderPrimitive buttonBorder = (Telerik.WinControls.Primitives.BorderPrimitive)radButton.GetChildAt(0).GetChildAt(2);
            Telerik.WinControls.Primitives.FocusPrimitive buttonFocus = (Telerik.WinControls.Primitives.FocusPrimitive)radButton.GetChildAt(0).GetChildAt(3);
            radButton.ButtonElement.ForeColor = foreColor;
            buttonFill.GradientStyle = GradientStyles.Solid;
            buttonFill.BackColor = backColor;
            buttonFill.BackColor2 = backColor;
            buttonFill.BackColor3 = backColor;
            buttonFill.BackColor4 = backColor;
            buttonBorder.BoxStyle = Telerik.WinControls.BorderBoxStyle.SingleBorder;
            buttonBorder.LeftColor = borderColor;
            buttonBorder.TopColor = borderColor;
            buttonBorder.RightColor = borderColor;
            buttonBorder.BottomColor = borderColor;
            buttonBorder.ForeColor = borderColor;
            buttonFocus.BackColor = Color.Transparent;
            return radButton;
        }
    }
}
