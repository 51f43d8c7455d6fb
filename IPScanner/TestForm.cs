/*
 * A Windows Forms window with a single panel laid out by InitializeComponent; it creates a
 * clsTheme instance, and its Load handler is empty.
 */
using System;
using System.Windows.Forms;

namespace IPScanner
{
    public partial class TestForm : Form
    {
        clsTheme objTheme = new clsTheme();
        
        
        public TestForm()
        {
            InitializeComponent();
        }

        private void TestForm_Load(object sender, EventArgs e)
        {
        }
    }
}
