/*
 * A dialog that takes a date range for one company. On OK it reads a folder from WebPath.txt
 * beside the program and starts UpdateTally.exe from that folder with the company, host, port,
 * both dates and a fixed last word. The form then closes without waiting for that program.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace BribeNia
{
    public partial class frm_period : Form
    {
        string Glb_CompanyName;

        public frm_period(string CompanyName)
        {
            InitializeComponent();
            Glb_CompanyName = CompanyName;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            try
            {
                StreamReader reader1 = new StreamReader(Application.StartupPath + "\\WebPath.txt");
                string finame = reader1.ReadToEnd();
                reader1.Close();
                reader1.Dispose();
                Process p = new Process();
                // The quotes keep a company name with spaces as one argument. For example, Acme
                // with 1 Apr 2026 to 31 Mar 2027 gives "Acme" localhost 9000 20260401 20270331
                // tally.
                p.StartInfo.Arguments = "\"" + cls_Connector.EscapeArgument(Glb_CompanyName) + "\"" + " localhost 9000 " + dtp_from.Value.ToString("yyyyMMdd") + " " + dtp_to.Value.ToString("yyyyMMdd") + " tally";
                // Trim drops the line break that usually ends the file.
                p.StartInfo.FileName = finame.Trim() + "\\UpdateTally.exe";
                p.Start();
                p.Dispose();
                this.Close();
            }
            catch (Exception ex)
            {
                // A missing WebPath.txt or program lands here, and the form stays open.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
