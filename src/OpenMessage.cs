/*
 * Shows a freeware notice with a website link; closing it with OK ends the first Application.Run
 * in Main, so the extraction window opens next.
 */
using System;
using System.Windows.Forms;

namespace pdf_to_excel
{
    public partial class OpenMessage : Form
    {
        public OpenMessage()
        {
            InitializeComponent();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OpenMessage_Load(object sender, EventArgs e)
        {
            // The link area starts at character 0 and spans 22 characters, which covers the whole
            // label text.
            this.FormularioLink.Links.Add(0, 22, "www.vendorsite.example");
        }

        private void FormularioLink_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("www.vendorsite.example");
        }
    }
}
