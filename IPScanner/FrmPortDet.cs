/*
 * Shows a borderless, rounded dialog listing the ports and host status of one IP address, read
 * from that host's XML scan result file. On load the form places itself near the top of the
 * primary screen, adds the grid columns, fills a DataTable from the XML file, binds it to the grid
 * and sets the summary labels, and then applies theme fonts and colours. The address comes from
 * Declarations.PortDetIP, so it must be set before the form loads. Errors during grid setup or
 * parsing are written to the log through Declarations.lm and are not shown to the user.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls.UI;

namespace IPScanner
{
    public partial class FrmPortDet : Form
    {
        /// <summary>
        /// Shared theme helper that supplies every font, colour and control style applied in
        /// InitializeControls.
        /// </summary>
        clsTheme objTheme = new clsTheme();

        #region function imports
        /// <summary>
        /// Returns a GDI region handle owned by the caller, which must release it with
        /// DeleteObject.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn(
          int nLeftRect,
          int nTopRect,
          int nRightRect,
          int nBottomRect,
          int nWidthEllipse,
          int nHeightEllipse
        );

        [DllImport("Gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr hObject);
        #endregion

        public FrmPortDet()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that Width and Height are already the designed
            // size; the 15 by 15 ellipse rounds each corner.
            IntPtr hRgn = CreateRoundRectRgn(0, 0, Width, Height, 15, 15);
            Region = Region.FromHrgn(hRgn);//for rounded form 
            // FromHrgn copies the region, so its handle is deleted here.
            DeleteObject(hRgn);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmPortDet_Load(object sender, EventArgs e)
        {
            // The steps run in this order because the grid columns must exist before
            // ShowPortDetails binds data to them, and the theme is applied last.
            CenterScreenTop();
            InitializeGrid();
            // The form has no border or control box, so this text does not appear in a title bar.
            Text = "Details for " + Declarations.PortDetIP;
            ShowPortDetails(Declarations.PortDetIP);
            InitializeControls();
        }

        void InitializeControls()
        {
            // Each theme helper returns the control it styles, and that result is stored back in
            // the same field.
            radPanelBackGround = objTheme.PanelDialogBody(radPanelBackGround);
            radPanelBackGround.BackColor = objTheme.WhiteColor;

            radPanelTitle = objTheme.PanelDialogTitle(radPanelTitle);
            lnkClose = objTheme.LinkLabelClose(lnkClose);
            
            lblTitle.Font = objTheme.FourteenBold;
            lblTitle.ForeColor = objTheme.ApplicationForeColor;
            lblTitle.BackColor = objTheme.TransparentColor;

            
            lblPort.Font = objTheme.TwelveBold;
            lblPort.ForeColor = objTheme.ApplicationForeColor;
            lblPort.BackColor = objTheme.WhiteColor;
       
            
            lblHost.Font = objTheme.TwelveBold;
            lblHost.ForeColor = objTheme.ApplicationForeColor;
            lblHost.BackColor = objTheme.WhiteColor;

            
            lblState.Font = objTheme.TwelveRegular;
            lblState.ForeColor = objTheme.ApplicationForeColor;
            lblState.BackColor = objTheme.WhiteColor;

            
            lblStateValue.Font = objTheme.TwelveRegular;
            lblStateValue.ForeColor = objTheme.ApplicationForeColor;
            lblStateValue.BackColor = objTheme.WhiteColor;

            
            lblOpen.Font = objTheme.TwelveRegular;
            lblOpen.ForeColor = objTheme.ApplicationForeColor;
            lblOpen.BackColor = objTheme.WhiteColor;

            
            lblOpenValue.Font = objTheme.TwelveRegular;
            lblOpenValue.ForeColor = objTheme.ApplicationForeColor;
            lblOpenValue.BackColor = objTheme.WhiteColor;

            
            lblFilter.Font = objTheme.TwelveRegular;
            lblFilter.ForeColor = objTheme.ApplicationForeColor;
            lblFilter.BackColor = objTheme.WhiteColor;

            
            lblFilterValue.Font = objTheme.TwelveRegular;
            lblFilterValue.ForeColor = objTheme.ApplicationForeColor;
            lblFilterValue.BackColor = objTheme.WhiteColor;

            
            lblClose.Font = objTheme.TwelveRegular;
            lblClose.ForeColor = objTheme.ApplicationForeColor;
            lblClose.BackColor = objTheme.WhiteColor;

            
            lblClosedValue.Font = objTheme.TwelveRegular;
            lblClosedValue.ForeColor = objTheme.ApplicationForeColor;
            lblClosedValue.BackColor = objTheme.WhiteColor;

            
            lblScan.Font = objTheme.TwelveRegular;
            lblScan.ForeColor = objTheme.ApplicationForeColor;
            lblScan.BackColor = objTheme.WhiteColor;

            
            lblScannedValue.Font = objTheme.TwelveRegular;
            lblScannedValue.ForeColor = objTheme.ApplicationForeColor;
            lblScannedValue.BackColor = objTheme.WhiteColor;

            
            lblUp.Font = objTheme.TwelveRegular;
            lblUp.ForeColor = objTheme.ApplicationForeColor;
            lblUp.BackColor = objTheme.WhiteColor;

            
            lblUpTimeValue.Font = objTheme.TwelveRegular;
            lblUpTimeValue.ForeColor = objTheme.ApplicationForeColor;
            lblUpTimeValue.BackColor = objTheme.WhiteColor;

            
            lblLast.Font = objTheme.TwelveRegular;
            lblLast.ForeColor = objTheme.ApplicationForeColor;
            lblLast.BackColor = objTheme.WhiteColor;

            
            lblLastBootValue.Font = objTheme.TwelveRegular;
            lblLastBootValue.ForeColor = objTheme.ApplicationForeColor;
            lblLastBootValue.BackColor = objTheme.WhiteColor;


            btnClose = objTheme.RadButtonNormalTheme(btnClose);
            btnClose.Font = objTheme.TwelveRegular;
            btnClose.ForeColor = objTheme.ApplicationForeColor;

            // All four border colours are the same, and only one of the four widths is non-zero,
            // so the panel shows a single thin line.
            radPanelSeperator = objTheme.SetPanelBorder(
                radPanelSeperator,
                objTheme.radPanelDetail_BorderColor,
                objTheme.radPanelDetail_BorderColor,
                objTheme.radPanelDetail_BorderColor,
                objTheme.radPanelDetail_BorderColor,
                0, 1, 0, 0);

            RadSeparator radSeparator = new RadSeparator();
            radSeparator = objTheme.RadSeperatorSolidTheme(radSeparator);
            // With the designed panel width of 424 the separator is 423 pixels wide.
            radSeparator.Width = (radPanelSeperator.Width) - 1;
            radPanelSeperator.Controls.Add(radSeparator);
            btnClose.Cursor = Cursors.Hand;
        }
        #region CenterScreenTop
        /// <summary>
        /// Centers the form horizontally on the full bounds of the primary screen and pins its top
        /// edge 52 pixels down. For example, on a 1920-pixel-wide screen a 426-pixel form gets Left
        /// = (1920 - 426) / 2 = 747, using integer division.
        /// </summary>
        void CenterScreenTop()
        {
            int iFormWidth = Width;
            Screen scrScreen = Screen.PrimaryScreen;
            int iMaxWidth = scrScreen.Bounds.Width;
            Left = (iMaxWidth - iFormWidth) / 2;
            Top = 52;
        }
        #endregion
        #region initialize grid
        void InitializeGrid()
        {
            try
            {
                // Automatic column generation is off, so only the five columns added below are
                // shown, and they bind by field names that match the DataTable columns built in
                // ShowPortDetails.
                dgvportsdet.AutoGenerateColumns = false;

                //add columns here

                dgvportsdet.Columns.Add("Port", "Port", "Port");
                dgvportsdet.Columns.Add("Protocol", "Protocol", "Protocol");
                dgvportsdet.Columns.Add("State", "State", "State");
                dgvportsdet.Columns.Add("Service", "Service", "Service");
                dgvportsdet.Columns.Add("Version", "Version", "Version");

                // Indexes 0 to 4 refer to the five columns just added, in the order they were
                // added.
                dgvportsdet.Columns[0].AllowFiltering = false;
                dgvportsdet.Columns[1].AllowFiltering = false;
                dgvportsdet.Columns[2].AllowFiltering = false;
                dgvportsdet.Columns[3].AllowFiltering = false;
                dgvportsdet.Columns[4].AllowFiltering = false;

                dgvportsdet.AllowColumnResize = false;
                dgvportsdet.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
                dgvportsdet = objTheme.RadGridViewTheme(dgvportsdet, 4);
                dgvportsdet.GridViewElement.BorderLeftWidth = 1f;
                dgvportsdet.Font = objTheme.TwelveRegular;
            }
            catch (Exception ex)
            {
                // If setup fails part way, the grid keeps whatever columns were added before the
                // exception.
                Declarations.lm.WriteToLog("FrmPortDet", "InitializeGrid", LogManager.MessageType.ERR, ex.Message);
            }
        }
        #endregion
        #region ShowPortDetails
        /// <summary>
        /// Reads the scan file named after the trimmed address from the folder set under
        /// SETTING/TIMESTAMPPATH in UIConfig.ini. If that file does not exist, nothing changes and
        /// every value label keeps its designed text "NA".
        /// </summary>
        void ShowPortDetails(string strIPAddr)
        {
            try
            {
                IniManager objIniManager = new IniManager(Declarations.AppPath + @"\UIConfig.ini");
                string strHostXmlPath = objIniManager.IniReadValue("SETTING", "TIMESTAMPPATH") + @"\" + strIPAddr.Trim() + ".xml";
                if (System.IO.File.Exists(strHostXmlPath))
                {
                    XmlDocument xmldoconfig = new XmlDocument();
                    // With no resolver, external DTDs and entities referenced by the file are not
                    // fetched.
                    xmldoconfig.XmlResolver = null;
                    xmldoconfig.Load(strHostXmlPath);

                    DataTable dtPortsDetails = new DataTable();



                    dtPortsDetails.Columns.Add("Port", typeof(string));
                    dtPortsDetails.Columns.Add("Protocol", typeof(string));
                    dtPortsDetails.Columns.Add("State", typeof(string));
                    dtPortsDetails.Columns.Add("Service", typeof(string));
                    dtPortsDetails.Columns.Add("Version", typeof(string));

                    string strPortId = string.Empty;
                    string strProtocol = string.Empty;
                    string strState = string.Empty;
                    string strService = string.Empty;


                    string strFiltered = string.Empty;
                    string strClosed = string.Empty;
                    string strUpTime = string.Empty;
                    string strLastBoot = string.Empty;


                    

                    // Matches only a root element named host, so the loop runs at most once; a
                    // file with any other root leaves the table empty.
                    var items = xmldoconfig.SelectNodes("/host");
                    foreach (var item in items)
                    {
                        XmlNode node = (XmlNode)item;


                        foreach (XmlNode childnd in node.ChildNodes)
                        {
                            if (childnd.Name == "ports")
                            {
                                foreach (XmlNode portnd in childnd.ChildNodes)
                                {
                                    // Extraports entries carry counts of ports that were not
                                    // listed one by one. If more than one entry has the same
                                    // state, the last one wins, and states other than filtered or
                                    // closed are ignored.
                                    if (portnd.Name == "extraports")
                                    {
                                        if (portnd.Attributes["state"].Value == "filtered")
                                        {
                                            strFiltered = portnd.Attributes["count"].Value;
                                        }
                                        else if (portnd.Attributes["state"].Value == "closed")
                                        {
                                            strClosed = portnd.Attributes["count"].Value;
                                        }
                                    }

                                    if (portnd.Name == "port")
                                    {
                                        // A port element missing any attribute read here throws;
                                        // the exception is caught below before the grid or labels
                                        // are updated.
                                        strPortId = portnd.Attributes["portid"].Value;
                                        strProtocol = portnd.Attributes["protocol"].Value;
                                        // Each port shows its own state and service, empty when
                                        // the port has none.
                                        string strPortState = string.Empty;
                                        strService = string.Empty;

                                        foreach (XmlNode servnd in portnd.ChildNodes)
                                        {
                                            if (servnd.Name == "service")
                                            {
                                                strService = servnd.Attributes["name"].Value;
                                            }
                                            else if (servnd.Name == "state")
                                            {
                                                strPortState = servnd.Attributes["state"].Value;
                                            }

                                        }

                                        // The Version column is always left empty; only the port
                                        // number, protocol, state and service name are filled.
                                        dtPortsDetails.Rows.Add(new object[] { strPortId, strProtocol, strPortState, strService, DBNull.Value });
                                    }
                                }
                            }
                            else if (childnd.Name == "status")
                            {
                                strState = childnd.Attributes["state"].Value;
                            }
                            else if (childnd.Name == "uptime")
                            {
                                // Keeps only the first 11 characters of the last boot value; a
                                // value shorter than that throws.
                                strLastBoot = childnd.Attributes["lastboot"].Value.Remove(11);
                                strUpTime = childnd.Attributes["seconds"].Value;
                            }
                        }
                    }

                    dgvportsdet.DataSource = dtPortsDetails;
                    // Clearing the selection and hiding it keeps the first row from appearing
                    // highlighted after binding.
                    dgvportsdet.ClearSelection();
                    dgvportsdet.HideSelection = true;

                    // A missing count becomes "0" so that the int.Parse calls below do not fail on
                    // an empty string.
                    if (strFiltered == string.Empty)
                    {
                        strFiltered = "0";
                    }
                    if (strClosed == string.Empty)
                    {
                        strClosed = "0";
                    }

                    lblStateValue.Text = strState;
                    // The open count is the number of port rows, whatever state each port reports.
                    lblOpenValue.Text = dtPortsDetails.Rows.Count.ToString();
                    lblFilterValue.Text = strFiltered;
                    lblClosedValue.Text = strClosed;
                    // Scanned ports are open plus filtered plus closed; for example 3 listed
                    // ports, 995 filtered and 2 closed give 1000. A count that is not an integer
                    // throws here after the labels above are set, leaving up time and last boot at
                    // "NA".
                    lblScannedValue.Text = (int.Parse(lblOpenValue.Text) + int.Parse(lblFilterValue.Text) + int.Parse(lblClosedValue.Text)).ToString();
                    lblUpTimeValue.Text = strUpTime;
                    lblLastBootValue.Text = strLastBoot;

                }
            }
            catch (Exception ex)
            {
                // Only the message is logged; the form stays open with whatever was filled in
                // before the failure.
                Declarations.lm.WriteToLog("FrmPortDet", "ShowPortDetails", LogManager.MessageType.ERR, ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// The "-" link in the title panel closes the form, standing in for the hidden control box.
        /// </summary>
        private void lnkClose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's component container is disposed only on an explicit dispose, and only
            // if it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
