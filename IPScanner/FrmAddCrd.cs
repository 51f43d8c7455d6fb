/*
 * Dialog for viewing and entering Mac and Linux login credentials for one subnet. On load it reads
 * the stored values from the ini section named by the subnet string given to the constructor. Any
 * non-empty values already held in the static Declarations fields replace them, and the passwords
 * are decrypted before the text boxes are filled. Each text edit decides again whether Save is
 * enabled. Save trims the inputs, encrypts the passwords and writes all four values back to
 * Declarations.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Telerik.WinControls;

namespace IPScanner
{
    public partial class FrmAddCrd : Form
    {
        /// <summary>
        /// Names the ini section read in Load. The parameterless constructor never sets it.
        /// </summary>
        private string subnet_ip;

        private readonly clsTheme objTheme = new clsTheme();

        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn(
          int nLeftRect,
          int nTopRect,
          int nRightRect,
          int nBottomRect,
          int nWidthEllipse,
          int nHeightEllipse);

        [DllImport("Gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr hObject);

        public FrmAddCrd()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that Width and Height hold the designer size. The
            // 15 by 15 ellipse rounds the corners, and the window is clipped to that shape.
            IntPtr hRgn = FrmAddCrd.CreateRoundRectRgn(0, 0, this.Width, this.Height, 15, 15);
            this.Region = Region.FromHrgn(hRgn);
            // FromHrgn copies the region, so its handle is deleted here.
            FrmAddCrd.DeleteObject(hRgn);
        }

        public FrmAddCrd(string p)
        {
            // Assigned before InitializeComponent, so it is already set when the Load handler
            // reads it.
            this.subnet_ip = p;
            InitializeComponent();
            IntPtr hRgn = FrmAddCrd.CreateRoundRectRgn(0, 0, this.Width, this.Height, 15, 15);
            this.Region = Region.FromHrgn(hRgn);
            // FromHrgn copies the region, so its handle is deleted here.
            FrmAddCrd.DeleteObject(hRgn);
        }

        private void FrmAddCrd_Load(object sender, EventArgs e)
        {
            this.CenterScreenTop();
            this.InitializeControls();
            IniManager iniManager = new IniManager(Declarations.AddSubNetIniPath);
            clsEncDecAE256 objEncDec = new clsEncDecAE256();
            string macUsername = iniManager.IniReadValue(this.subnet_ip, "MAC-USERNAME");
            // Passwords are kept encrypted both in the ini file and in Declarations, which is why
            // each one passes through DecryptString before it is shown.
            string macPassword = objEncDec.DecryptString(iniManager.IniReadValue(this.subnet_ip, "MAC-PASSWORD"));
            string linuxUsername = iniManager.IniReadValue(this.subnet_ip, "LINUX-USERNAME");
            string linuxPassword = objEncDec.DecryptString(iniManager.IniReadValue(this.subnet_ip, "LINUX-PASSWORD"));
            // A non-empty value from an earlier Save in this session takes priority over the ini
            // value. Each of the four fields is checked separately.
            if (Declarations.Mac_Username != "")
                macUsername = Declarations.Mac_Username;
            if (Declarations.Mac_Password != "")
                macPassword = objEncDec.DecryptString(Declarations.Mac_Password);
            if (Declarations.Linux_Username != "")
                linuxUsername = Declarations.Linux_Username;
            if (Declarations.Linux_Password != "")
                linuxPassword = objEncDec.DecryptString(Declarations.Linux_Password);
            // If neither username is found, Save starts disabled until EnableOKButton sees a
            // complete pair.
            if (macUsername != "" || linuxUsername != "")
            {
                if (macUsername != "")
                {
                    this.radTxtMacUsername.Text = macUsername;
                    this.radTxtMacPassword.Text = macPassword;
                }
                // Returning here simply leaves the Linux boxes empty. Nothing after this point is
                // skipped.
                if (linuxUsername == "")
                    return;
                this.radTxtLinuxUsername.Text = linuxUsername;
                this.radTxtLinuxPassword.Text = linuxPassword;
            }
            else
                this.btnSave.Enabled = false;
        }

        private void InitializeControls()
        {
            // The theme helpers return the control they style, so each result is assigned back to
            // its field.
            this.radPanelBackGround = this.objTheme.PanelDialogBody(this.radPanelBackGround);
            this.radPanelBackGround.BackColor = this.objTheme.WhiteColor;
            this.radPanelTitle = this.objTheme.PanelDialogTitle(this.radPanelTitle);
            this.lnkClose = this.objTheme.LinkLabelClose(this.lnkClose);
            this.lblTitle.Font = this.objTheme.FourteenBold;
            this.lblTitle.ForeColor = this.objTheme.ApplicationForeColor;
            this.lblTitle.BackColor = this.objTheme.TransparentColor;
            this.btnCancel = this.objTheme.RadButtonNormalTheme(this.btnCancel);
            this.btnCancel.Font = this.objTheme.TwelveRegular;
            this.btnCancel.ForeColor = this.objTheme.ApplicationForeColor;
            this.btnSave = this.objTheme.RadButtonNormalTheme(this.btnSave);
            this.btnSave.Font = this.objTheme.TwelveRegular;
            this.btnSave.ForeColor = this.objTheme.ApplicationForeColor;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnSave.Cursor = Cursors.Hand;
        }

        private void CenterScreenTop()
        {
            Screen primaryScreen = Screen.PrimaryScreen;
            // Centres horizontally on the primary screen. For example, a 1920-wide screen and a
            // 600-wide form give Left = 660. Top is fixed at 52.
            this.Left = (primaryScreen.Bounds.Width - this.Width) / 2;
            this.Top = 52;
        }

        private void btnCancel_Click(object sender, EventArgs e) => this.Close();

        private void lnkClose_LinkClicked(
          object sender,
          LinkLabelLinkClickedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Writes only to the static Declarations fields and not to the ini file, so the values
        /// last until the next Load reads them. Passwords are stored in their encrypted form.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            clsEncDecAE256 objEncDec = new clsEncDecAE256();
            Declarations.Mac_Username = this.radTxtMacUsername.Text.Trim();
            Declarations.Mac_Password = objEncDec.EncryptString(this.radTxtMacPassword.Text.Trim());
            Declarations.Linux_Username = this.radTxtLinuxUsername.Text.Trim();
            Declarations.Linux_Password = objEncDec.EncryptString(this.radTxtLinuxPassword.Text.Trim());
            RadMessageBox.Show(this, "Credentials added successfully.", "Additional Credentials", MessageBoxButtons.OK, RadMessageIcon.Info);
            this.Close();
        }

        private void radTxtMacPassword_TextChanged(object sender, EventArgs e) => this.EnableOKButton();

        private void radTxtLinuxPassword_TextChanged(object sender, EventArgs e) => this.EnableOKButton();

        private void radTxtMacUsername_TextChanged(object sender, EventArgs e) => this.EnableOKButton();

        private void radTxtLinuxUsername_TextChanged(object sender, EventArgs e) => this.EnableOKButton();

        private void EnableOKButton()
        {
            // Save is enabled when at least one username-and-password pair is complete, and a
            // value made only of whitespace counts as empty. For example, if the Mac username is
            // "admin" with no Mac password, but the Linux username is "root" and the Linux
            // password is "x", the Linux pair is complete, so Save is enabled.
            if (this.radTxtMacUsername.Text.Trim() != "" && this.radTxtMacPassword.Text.Trim() != "" || this.radTxtLinuxUsername.Text.Trim() != "" && this.radTxtLinuxPassword.Text.Trim() != "")
                this.btnSave.Enabled = true;
            else
                this.btnSave.Enabled = false;
        }
    }
}
