namespace IPScanner
{
    partial class FrmPortDet
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblPort = new System.Windows.Forms.Label();
            this.lblHost = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.lblOpen = new System.Windows.Forms.Label();
            this.lblFilter = new System.Windows.Forms.Label();
            this.lblClose = new System.Windows.Forms.Label();
            this.lblScan = new System.Windows.Forms.Label();
            this.lblUp = new System.Windows.Forms.Label();
            this.lblLast = new System.Windows.Forms.Label();
            this.lblStateValue = new System.Windows.Forms.Label();
            this.lblOpenValue = new System.Windows.Forms.Label();
            this.lblFilterValue = new System.Windows.Forms.Label();
            this.lblClosedValue = new System.Windows.Forms.Label();
            this.lblScannedValue = new System.Windows.Forms.Label();
            this.lblUpTimeValue = new System.Windows.Forms.Label();
            this.lblLastBootValue = new System.Windows.Forms.Label();
            this.dgvportsdet = new Telerik.WinControls.UI.RadGridView();
            this.radPanelBackGround = new Telerik.WinControls.UI.RadPanel();
            this.btnClose = new Telerik.WinControls.UI.RadButton();
            this.radPanelSeperator = new Telerik.WinControls.UI.RadPanel();
            this.radPanelTitle = new Telerik.WinControls.UI.RadPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lnkClose = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvportsdet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvportsdet.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelBackGround)).BeginInit();
            this.radPanelBackGround.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelSeperator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelTitle)).BeginInit();
            this.radPanelTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPort.Location = new System.Drawing.Point(10, 47);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(76, 15);
            this.lblPort.TabIndex = 1;
            this.lblPort.Text = "Port Details ";
            // 
            // lblHost
            // 
            this.lblHost.AutoSize = true;
            this.lblHost.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHost.Location = new System.Drawing.Point(9, 275);
            this.lblHost.Name = "lblHost";
            this.lblHost.Size = new System.Drawing.Size(73, 15);
            this.lblHost.TabIndex = 2;
            this.lblHost.Text = "Host Status";
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblState.Location = new System.Drawing.Point(9, 305);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(38, 15);
            this.lblState.TabIndex = 3;
            this.lblState.Text = "State:";
            // 
            // lblOpen
            // 
            this.lblOpen.AutoSize = true;
            this.lblOpen.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpen.Location = new System.Drawing.Point(9, 333);
            this.lblOpen.Name = "lblOpen";
            this.lblOpen.Size = new System.Drawing.Size(72, 15);
            this.lblOpen.TabIndex = 4;
            this.lblOpen.Text = "Open Ports:";
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFilter.Location = new System.Drawing.Point(9, 361);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(83, 15);
            this.lblFilter.TabIndex = 5;
            this.lblFilter.Text = "Filtered Ports:";
            // 
            // lblClose
            // 
            this.lblClose.AutoSize = true;
            this.lblClose.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClose.Location = new System.Drawing.Point(9, 389);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(82, 15);
            this.lblClose.TabIndex = 6;
            this.lblClose.Text = "Closed Ports:";
            // 
            // lblScan
            // 
            this.lblScan.AutoSize = true;
            this.lblScan.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScan.Location = new System.Drawing.Point(9, 417);
            this.lblScan.Name = "lblScan";
            this.lblScan.Size = new System.Drawing.Size(91, 15);
            this.lblScan.TabIndex = 7;
            this.lblScan.Text = "Scanned Ports:";
            // 
            // lblUp
            // 
            this.lblUp.AutoSize = true;
            this.lblUp.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUp.Location = new System.Drawing.Point(9, 445);
            this.lblUp.Name = "lblUp";
            this.lblUp.Size = new System.Drawing.Size(57, 15);
            this.lblUp.TabIndex = 8;
            this.lblUp.Text = "Up Time:";
            // 
            // lblLast
            // 
            this.lblLast.AutoSize = true;
            this.lblLast.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLast.Location = new System.Drawing.Point(9, 473);
            this.lblLast.Name = "lblLast";
            this.lblLast.Size = new System.Drawing.Size(62, 15);
            this.lblLast.TabIndex = 9;
            this.lblLast.Text = "Last Boot:";
            // 
            // lblStateValue
            // 
            this.lblStateValue.AutoSize = true;
            this.lblStateValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStateValue.Location = new System.Drawing.Point(165, 305);
            this.lblStateValue.Name = "lblStateValue";
            this.lblStateValue.Size = new System.Drawing.Size(23, 15);
            this.lblStateValue.TabIndex = 10;
            this.lblStateValue.Text = "NA";
            // 
            // lblOpenValue
            // 
            this.lblOpenValue.AutoSize = true;
            this.lblOpenValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpenValue.Location = new System.Drawing.Point(165, 333);
            this.lblOpenValue.Name = "lblOpenValue";
            this.lblOpenValue.Size = new System.Drawing.Size(23, 15);
            this.lblOpenValue.TabIndex = 11;
            this.lblOpenValue.Text = "NA";
            // 
            // lblFilterValue
            // 
            this.lblFilterValue.AutoSize = true;
            this.lblFilterValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFilterValue.Location = new System.Drawing.Point(165, 361);
            this.lblFilterValue.Name = "lblFilterValue";
            this.lblFilterValue.Size = new System.Drawing.Size(23, 15);
            this.lblFilterValue.TabIndex = 12;
            this.lblFilterValue.Text = "NA";
            // 
            // lblClosedValue
            // 
            this.lblClosedValue.AutoSize = true;
            this.lblClosedValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClosedValue.Location = new System.Drawing.Point(165, 389);
            this.lblClosedValue.Name = "lblClosedValue";
            this.lblClosedValue.Size = new System.Drawing.Size(23, 15);
            this.lblClosedValue.TabIndex = 13;
            this.lblClosedValue.Text = "NA";
            // 
            // lblScannedValue
            // 
            this.lblScannedValue.AutoSize = true;
            this.lblScannedValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScannedValue.Location = new System.Drawing.Point(165, 417);
            this.lblScannedValue.Name = "lblScannedValue";
            this.lblScannedValue.Size = new System.Drawing.Size(23, 15);
            this.lblScannedValue.TabIndex = 14;
            this.lblScannedValue.Text = "NA";
            // 
            // lblUpTimeValue
            // 
            this.lblUpTimeValue.AutoSize = true;
            this.lblUpTimeValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpTimeValue.Location = new System.Drawing.Point(165, 445);
            this.lblUpTimeValue.Name = "lblUpTimeValue";
            this.lblUpTimeValue.Size = new System.Drawing.Size(23, 15);
            this.lblUpTimeValue.TabIndex = 15;
            this.lblUpTimeValue.Text = "NA";
            // 
            // lblLastBootValue
            // 
            this.lblLastBootValue.AutoSize = true;
            this.lblLastBootValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastBootValue.Location = new System.Drawing.Point(165, 473);
            this.lblLastBootValue.Name = "lblLastBootValue";
            this.lblLastBootValue.Size = new System.Drawing.Size(23, 15);
            this.lblLastBootValue.TabIndex = 16;
            this.lblLastBootValue.Text = "NA";
            // 
            // dgvportsdet
            // 
            this.dgvportsdet.AutoScroll = true;
            this.dgvportsdet.Location = new System.Drawing.Point(12, 69);
            this.dgvportsdet.MasterTemplate.AllowAddNewRow = false;
            this.dgvportsdet.MasterTemplate.AllowDeleteRow = false;
            this.dgvportsdet.MasterTemplate.AllowDragToGroup = false;
            this.dgvportsdet.MasterTemplate.ShowFilteringRow = false;
            this.dgvportsdet.MasterTemplate.ShowRowHeaderColumn = false;
            this.dgvportsdet.Name = "dgvportsdet";
            this.dgvportsdet.ShowGroupPanel = false;
            this.dgvportsdet.Size = new System.Drawing.Size(403, 186);
            this.dgvportsdet.TabIndex = 44;
            this.dgvportsdet.Text = "radGridView1";
            // 
            // radPanelBackGround
            // 
            this.radPanelBackGround.Controls.Add(this.btnClose);
            this.radPanelBackGround.Controls.Add(this.radPanelSeperator);
            this.radPanelBackGround.Controls.Add(this.radPanelTitle);
            this.radPanelBackGround.Controls.Add(this.lblOpenValue);
            this.radPanelBackGround.Controls.Add(this.lblStateValue);
            this.radPanelBackGround.Location = new System.Drawing.Point(0, 0);
            this.radPanelBackGround.Name = "radPanelBackGround";
            this.radPanelBackGround.Size = new System.Drawing.Size(425, 561);
            this.radPanelBackGround.TabIndex = 45;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(352, 523);
            this.btnClose.Name = "btnClose";
            this.btnClose.RootElement.ControlBounds = new System.Drawing.Rectangle(352, 523, 110, 24);
            this.btnClose.Size = new System.Drawing.Size(60, 30);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "&Close";
            // 
            // radPanelSeperator
            // 
            this.radPanelSeperator.Location = new System.Drawing.Point(1, 515);
            this.radPanelSeperator.Name = "radPanelSeperator";
            this.radPanelSeperator.Size = new System.Drawing.Size(424, 10);
            this.radPanelSeperator.TabIndex = 58;
            // 
            // radPanelTitle
            // 
            this.radPanelTitle.Controls.Add(this.lnkClose);
            this.radPanelTitle.Controls.Add(this.lblTitle);
            this.radPanelTitle.Location = new System.Drawing.Point(0, 0);
            this.radPanelTitle.Name = "radPanelTitle";
            this.radPanelTitle.Size = new System.Drawing.Size(425, 32);
            this.radPanelTitle.TabIndex = 12;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(10, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(76, 15);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "Port Details ";
            // 
            // lnkClose
            // 
            this.lnkClose.AutoSize = true;
            this.lnkClose.Location = new System.Drawing.Point(409, 4);
            this.lnkClose.Name = "lnkClose";
            this.lnkClose.Size = new System.Drawing.Size(11, 13);
            this.lnkClose.TabIndex = 6;
            this.lnkClose.TabStop = true;
            this.lnkClose.Text = "-";
            this.lnkClose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkClose_LinkClicked);
            // 
            // FrmPortDet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(426, 562);
            this.ControlBox = false;
            this.Controls.Add(this.dgvportsdet);
            this.Controls.Add(this.lblLastBootValue);
            this.Controls.Add(this.lblUpTimeValue);
            this.Controls.Add(this.lblScannedValue);
            this.Controls.Add(this.lblClosedValue);
            this.Controls.Add(this.lblFilterValue);
            this.Controls.Add(this.lblLast);
            this.Controls.Add(this.lblUp);
            this.Controls.Add(this.lblScan);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.lblOpen);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.lblHost);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.radPanelBackGround);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmPortDet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.FrmPortDet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvportsdet.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvportsdet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelBackGround)).EndInit();
            this.radPanelBackGround.ResumeLayout(false);
            this.radPanelBackGround.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelSeperator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelTitle)).EndInit();
            this.radPanelTitle.ResumeLayout(false);
            this.radPanelTitle.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblHost;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Label lblOpen;
        private System.Windows.Forms.Label lblFilter;
        private System.Windows.Forms.Label lblClose;
        private System.Windows.Forms.Label lblScan;
        private System.Windows.Forms.Label lblUp;
        private System.Windows.Forms.Label lblLast;
        private System.Windows.Forms.Label lblStateValue;
        private System.Windows.Forms.Label lblOpenValue;
        private System.Windows.Forms.Label lblFilterValue;
        private System.Windows.Forms.Label lblClosedValue;
        private System.Windows.Forms.Label lblScannedValue;
        private System.Windows.Forms.Label lblUpTimeValue;
        private System.Windows.Forms.Label lblLastBootValue;
        private Telerik.WinControls.UI.RadGridView dgvportsdet;
        private Telerik.WinControls.UI.RadPanel radPanelBackGround;
        private Telerik.WinControls.UI.RadPanel radPanelTitle;
        private System.Windows.Forms.Label lblTitle;
        private Telerik.WinControls.UI.RadButton btnClose;
        private Telerik.WinControls.UI.RadPanel radPanelSeperator;
        private System.Windows.Forms.LinkLabel lnkClose;
    }
}
