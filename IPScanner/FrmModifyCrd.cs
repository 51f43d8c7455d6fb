using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace IPScanner
{
    /// <summary>
    /// Mac and Linux credentials of the schedule being edited in FrmEditCredentials. The twin of
    /// FrmAddCrd, but it works on the session values only: FrmCredential has already loaded them
    /// from the schedule file, decrypted, and FrmEditCredentials saves them through
    /// ScheduleManager.CreateSchedule, which takes them decrypted in edit mode.
    /// </summary>
    public partial class FrmModifyCrd : Form
    {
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

        public FrmModifyCrd()
        {
            InitializeComponent();
            IntPtr hRgn = FrmModifyCrd.CreateRoundRectRgn(0, 0, this.Width, this.Height, 15, 15);
            this.Region = Region.FromHrgn(hRgn);
            // FromHrgn copies the region, so its handle is deleted here.
            FrmModifyCrd.DeleteObject(hRgn);
        }

        private void FrmModifyCrd_Load(object sender, EventArgs e)
        {
            try
            {
                this.CenterScreenTop();
                this.InitializeControls();
                // Setting Text raises the TextChanged handlers, which decide whether OK is
                // enabled. The passwords are shown as they are held, already decrypted.
                this.radTxtMacUsername.Text = Declarations.Mac_Username;
                this.radTxtMacPassword.Text = Declarations.Mac_Password;
                this.radTxtLinuxUsername.Text = Declarations.Linux_Username;
                this.radTxtLinuxPassword.Text = Declarations.Linux_Password;
                this.EnableOKButton();
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmModifyCrd", "FrmModifyCrd_Load", LogManager.MessageType.ERR, ex.Message);
            }
        }

        private void InitializeControls()
        {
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

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The values stay decrypted, as FrmEditCredentials' update expects them. They reach
            // the schedule file only when the schedule itself is updated.
            Declarations.Mac_Username = this.radTxtMacUsername.Text.Trim();
            Declarations.Mac_Password = this.radTxtMacPassword.Text.Trim();
            Declarations.Linux_Username = this.radTxtLinuxUsername.Text.Trim();
            Declarations.Linux_Password = this.radTxtLinuxPassword.Text.Trim();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void radTxtMacPassword_TextChanged(object sender, EventArgs e) => this.EnableOKButton();

        private void radTxtLinuxPassword_TextChanged(object sender, EventArgs e) => this.EnableOKButton();

        private void radTxtMacUsername_TextChanged(object sender, EventArgs e) => this.EnableOKButton();

        private void radTxtLinuxUsername_TextChanged(object sender, EventArgs e) => this.EnableOKButton();

        private void EnableOKButton()
        {
            // The same rule as FrmAddCrd: OK needs at least one complete username and password
            // pair.
            if (this.radTxtMacUsername.Text.Trim() != "" && this.radTxtMacPassword.Text.Trim() != "" || this.radTxtLinuxUsername.Text.Trim() != "" && this.radTxtLinuxPassword.Text.Trim() != "")
                this.btnSave.Enabled = true;
            else
                this.btnSave.Enabled = false;
        }
    }
}
