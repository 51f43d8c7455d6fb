namespace IPScanner {
    partial class FrmCredential {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.PnlLabel = new System.Windows.Forms.Panel();
            this.btnDelete = new Telerik.WinControls.UI.RadButton();
            this.btnPrint = new Telerik.WinControls.UI.RadButton();
            this.btnSaveXls = new Telerik.WinControls.UI.RadButton();
            this.lblclick = new System.Windows.Forms.Label();
            this.lblMng = new System.Windows.Forms.Label();
            this.PnlGrid = new System.Windows.Forms.Panel();
            this.dgvCredentialDet = new Telerik.WinControls.UI.RadGridView();
            this.PnlAction = new System.Windows.Forms.Panel();
            this.PnlLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveXls)).BeginInit();
            this.PnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCredentialDet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCredentialDet.MasterTemplate)).BeginInit();
            this.dgvCredentialDet.SuspendLayout();
            this.SuspendLayout();
            // 
            // PnlLabel
            // 
            this.PnlLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.PnlLabel.Controls.Add(this.btnDelete);
            this.PnlLabel.Controls.Add(this.btnPrint);
            this.PnlLabel.Controls.Add(this.btnSaveXls);
            this.PnlLabel.Controls.Add(this.lblclick);
            this.PnlLabel.Controls.Add(this.lblMng);
            this.PnlLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.PnlLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PnlLabel.Location = new System.Drawing.Point(0, 0);
            this.PnlLabel.Margin = new System.Windows.Forms.Padding(0);
            this.PnlLabel.Name = "PnlLabel";
            this.PnlLabel.Size = new System.Drawing.Size(722, 130);
            this.PnlLabel.TabIndex = 0;
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.Yellow;
            this.btnDelete.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.ForeColor = System.Drawing.Color.Red;
            this.btnDelete.Location = new System.Drawing.Point(16, 91);
            this.btnDelete.Name = "btnDelete";
            // 
            // 
            // 
            this.btnDelete.RootElement.ControlBounds = new System.Drawing.Rectangle(16, 91, 110, 24);
            this.btnDelete.Size = new System.Drawing.Size(102, 30);
            this.btnDelete.TabIndex = 15;
            this.btnDelete.Text = "Delete Scan";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnPrint.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.Location = new System.Drawing.Point(283, 91);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            // 
            // 
            // 
            this.btnPrint.RootElement.ControlBounds = new System.Drawing.Rectangle(283, 91, 110, 24);
            this.btnPrint.Size = new System.Drawing.Size(85, 30);
            this.btnPrint.TabIndex = 16;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnSaveXls
            // 
            this.btnSaveXls.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnSaveXls.EnableTheming = false;
            this.btnSaveXls.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveXls.Location = new System.Drawing.Point(128, 91);
            this.btnSaveXls.Name = "btnSaveXls";
            // 
            // 
            // 
            this.btnSaveXls.RootElement.ControlBounds = new System.Drawing.Rectangle(128, 91, 110, 24);
            this.btnSaveXls.Size = new System.Drawing.Size(144, 30);
            this.btnSaveXls.TabIndex = 14;
            this.btnSaveXls.Text = "Save as .xls file";
            this.btnSaveXls.Click += new System.EventHandler(this.btnSaveXls_Click);
            // 
            // lblclick
            // 
            this.lblclick.AutoSize = true;
            this.lblclick.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblclick.Location = new System.Drawing.Point(14, 66);
            this.lblclick.Name = "lblclick";
            this.lblclick.Size = new System.Drawing.Size(226, 15);
            this.lblclick.TabIndex = 1;
            this.lblclick.Text = "Click on the Start IP to edit credentials.";
            // 
            // lblMng
            // 
            this.lblMng.AutoSize = true;
            this.lblMng.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMng.Location = new System.Drawing.Point(12, 39);
            this.lblMng.Name = "lblMng";
            this.lblMng.Size = new System.Drawing.Size(195, 22);
            this.lblMng.TabIndex = 0;
            this.lblMng.Text = "Manage Credentials";
            // 
            // PnlGrid
            // 
            this.PnlGrid.Controls.Add(this.dgvCredentialDet);
            this.PnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PnlGrid.Location = new System.Drawing.Point(0, 130);
            this.PnlGrid.Name = "PnlGrid";
            this.PnlGrid.Size = new System.Drawing.Size(722, 366);
            this.PnlGrid.TabIndex = 2;
            // 
            // dgvCredentialDet
            // 
            this.dgvCredentialDet.AutoScroll = true;
            this.dgvCredentialDet.BackColor = System.Drawing.SystemColors.ControlLightLight;
            // 
            // 
            // 
            this.dgvCredentialDet.ColumnChooserSortOrder = Telerik.WinControls.UI.RadSortOrder.Ascending;
            this.dgvCredentialDet.Controls.Add(this.PnlAction);
            this.dgvCredentialDet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCredentialDet.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvCredentialDet.HideSelection = true;
            this.dgvCredentialDet.Location = new System.Drawing.Point(0, 0);
            this.dgvCredentialDet.Margin = new System.Windows.Forms.Padding(0);
            // 
            // 
            // 
            this.dgvCredentialDet.MasterTemplate.AllowAddNewRow = false;
            this.dgvCredentialDet.MasterTemplate.AllowCellContextMenu = false;
            this.dgvCredentialDet.MasterTemplate.AllowColumnChooser = false;
            this.dgvCredentialDet.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dgvCredentialDet.MasterTemplate.AllowColumnReorder = false;
            this.dgvCredentialDet.MasterTemplate.AllowDeleteRow = false;
            this.dgvCredentialDet.MasterTemplate.AllowEditRow = false;
            this.dgvCredentialDet.MasterTemplate.AllowRowResize = false;
            this.dgvCredentialDet.MasterTemplate.AutoGenerateColumns = false;
            this.dgvCredentialDet.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.dgvCredentialDet.MasterTemplate.ClipboardCopyMode = Telerik.WinControls.UI.GridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.dgvCredentialDet.MasterTemplate.EnableAlternatingRowColor = true;
            this.dgvCredentialDet.MasterTemplate.EnableFiltering = true;
            this.dgvCredentialDet.MasterTemplate.SelectionMode = Telerik.WinControls.UI.GridViewSelectionMode.FullRowSelect;
            this.dgvCredentialDet.MasterTemplate.ShowFilteringRow = false;
            this.dgvCredentialDet.MasterTemplate.ShowHeaderCellButtons = true;
            this.dgvCredentialDet.MasterTemplate.ShowRowHeaderColumn = false;
            this.dgvCredentialDet.Name = "dgvCredentialDet";
            // 
            // 
            // 
            this.dgvCredentialDet.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 240, 150);
            this.dgvCredentialDet.ShowHeaderCellButtons = true;
            this.dgvCredentialDet.Size = new System.Drawing.Size(722, 366);
            this.dgvCredentialDet.TabIndex = 3;
            this.dgvCredentialDet.Text = "radGridView1";
            this.dgvCredentialDet.ValueChanged += new System.EventHandler(this.dgvCredentialDet_ValueChanged);
            // 
            // PnlAction
            // 
            this.PnlAction.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PnlAction.Location = new System.Drawing.Point(0, 347);
            this.PnlAction.Name = "PnlAction";
            this.PnlAction.Size = new System.Drawing.Size(722, 19);
            this.PnlAction.TabIndex = 1;
            // 
            // FrmCredential
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(722, 496);
            this.ControlBox = false;
            this.Controls.Add(this.PnlGrid);
            this.Controls.Add(this.PnlLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCredential";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FrmCredential_Load);
            this.PnlLabel.ResumeLayout(false);
            this.PnlLabel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveXls)).EndInit();
            this.PnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCredentialDet.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCredentialDet)).EndInit();
            this.dgvCredentialDet.ResumeLayout(false);
           this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel PnlLabel;
        private System.Windows.Forms.Label lblclick;
        private System.Windows.Forms.Label lblMng;
        private System.Windows.Forms.Panel PnlGrid;
        private Telerik.WinControls.UI.RadGridView dgvCredentialDet;
        private Telerik.WinControls.UI.RadButton btnDelete;
        private Telerik.WinControls.UI.RadButton btnPrint;
        private Telerik.WinControls.UI.RadButton btnSaveXls;
        private System.Windows.Forms.Panel PnlAction;
    }
}
