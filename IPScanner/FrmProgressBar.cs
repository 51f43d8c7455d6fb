using System;
using System.Windows.Forms;

namespace IPScanner
{
    /// <summary>
    /// Shown modal while AutoUpdate.exe updates the scanner. The thread that waits for the
    /// updater closes it, so Close may be called from any thread.
    /// </summary>
    public partial class FrmProgressBar : Form
    {
        // Set by Close. A Close that comes before the window exists is carried out by Shown.
        private volatile bool closeRequested = false;

        public FrmProgressBar()
        {
            InitializeComponent();
        }

        private void FrmProgressBar_Shown(object sender, EventArgs e)
        {
            if (closeRequested)
            {
                base.Close();
                return;
            }
            tmrProgress.Start();
        }

        private void FrmProgressBar_FormClosed(object sender, FormClosedEventArgs e)
        {
            tmrProgress.Stop();
        }

        private void tmrProgress_Tick(object sender, EventArgs e)
        {
            // Mono does not animate ProgressBarStyle.Marquee, so the bar is filled step by step
            // and starts again once it is full.
            if (prgUpdate.Value >= prgUpdate.Maximum)
            {
                prgUpdate.Value = prgUpdate.Minimum;
            }
            else
            {
                prgUpdate.PerformStep();
            }
        }

        /// <summary>
        /// Closes the dialog from any thread. A call from another thread is passed to the thread
        /// that owns the window; a call made before the window exists closes it as soon as it
        /// is shown.
        /// </summary>
        public new void Close()
        {
            try
            {
                closeRequested = true;
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate () { base.Close(); }));
                }
                else if (this.IsHandleCreated)
                {
                    base.Close();
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmProgressBar", "Close", LogManager.MessageType.ERR, ex.Message);
            }
        }
    }
}
