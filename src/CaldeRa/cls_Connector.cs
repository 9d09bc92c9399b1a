/*
 * Gives a desktop window helper methods that launch external tools and documents from a folder
 * whose path is stored in WebPath.txt beside the executable, and that prompt for that folder when
 * the file or the target is missing. The launchers pass a quoted company name plus a host, a port
 * and a numeric mode on the command line. Other methods read an add-on list and build and open a
 * MySQL connection; Readconfigfile must run first, then GetMySqlConnectionString, then
 * connectMysql, because each step fills the fields the next one reads.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using System.Diagnostics;
using MySql.Data.MySqlClient;


namespace BribeNia
{
    public class cls_Connector
    {       
        private MySqlConnection Glb_MySqlConnection;
        public string Add(double pDouble)
        {
            // Adds a fixed 9 and formats the sum with the current culture, so 1.5 gives "10.5".
            return (pDouble + 9.00).ToString();
        }
        /// <summary>
        /// Quotient truncates toward zero, so 17 and 5 give 3 with remainder 2, while -7 and 2 give
        /// -3 with remainder -1; a zero divisor throws DivideByZeroException.
        /// </summary>
        public int Divide(int Dividend, int Divisor, out int Remainder)
        {
            int quo = Dividend / Divisor;
            Remainder = Dividend - (Divisor * quo);
            return quo;
        }
        /// <summary>
        /// Because date is passed by ref, the caller's own variable is moved 40 days later.
        /// </summary>
        public void datefunc(ref DateTime date)
        {
            date = date.AddDays(40);
        }

        /// <summary>
        /// Holds the last string built by GetMySqlConnectionString; connectMysql reads this field
        /// rather than taking a parameter.
        /// </summary>
        string constr = "";
        /// <summary>
        /// Server address and port stay empty until Readconfigfile finds the matching XML nodes.
        /// </summary>
        string mysqldbservername ="";
        string Database= "wgstcomp";
        string mysqldbuserid = "root";
        string mysqldbpwd = "CHANGE_ME";
        string mysqldbport = "";

        public void RunApp(string finame)
        {
            if (File.Exists(Application.StartupPath + "\\WebPath.txt"))
            {
                StreamReader reader1 = new StreamReader(Application.StartupPath + "\\WebPath.txt");
                // The file holds a folder path; Trim removes the trailing newline an editor may
                // leave, before the file name is appended.
                string foldename = reader1.ReadToEnd();
                reader1.Close();
                reader1.Dispose();
                if (System.IO.File.Exists(foldename.Trim() + "\\WGST.exe")== true)
                {
                    Process.Start(foldename.Trim() + "\\WGST.exe");
                }
                else
                {
                    BrowsePath(Application.StartupPath + "\\WebPath.txt");
                }
            }
            else
            {
                BrowsePath(Application.StartupPath + "\\WebPath.txt");
            }
        }
        /// <summary>
        /// Overwrites the given file with the chosen folder; it does not retry the launch, so the
        /// caller must be invoked again afterwards.
        /// </summary>
        void BrowsePath(string finame)
        {

            try
            {
                DialogResult dialogResult = MessageBox.Show("File Does not exists. Do you want to locate the application folder?", "Brasatia", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    FolderBrowserDialog folder = new FolderBrowserDialog();
                    folder.ShowDialog();
                    // Cancelling the dialog leaves SelectedPath empty, so the stored path is kept
                    // unchanged.
                    if (folder.SelectedPath != "")
                    {
                        StreamWriter writer = new StreamWriter(finame, false);
                        writer.Write(folder.SelectedPath);
                        writer.Close();
                        writer.Dispose();

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        public void UpdateTally(string CompanyName, string OpenType)
        {
            try
            {
                // A null OpenType throws here, and the catch below reports it in a message box.
                string OpenType1 = OpenType.ToString();
                    
                if (File.Exists(Application.StartupPath + "\\WebPath.txt"))
                {
                    StreamReader reader1 = new StreamReader(Application.StartupPath + "\\WebPath.txt");
                    string finame = reader1.ReadToEnd();
                    reader1.Close();
                    reader1.Dispose();
                    // Mode "4" opens a document, modes "1" to "3" run the updater, and any other
                    // value shows the period form instead.
                    if (OpenType1 == "4")
                    {
                        if (File.Exists(finame.Trim() + "\\Licence Agreement Brasatia Tally Add on.pdf")==true)
                        {
                            Process.Start(finame.Trim() + "\\Licence Agreement Brasatia Tally Add on.pdf");
                        }
                        else
                        {
                            BrowsePath(Application.StartupPath + "\\WebPath.txt");
                        }
                      

                    }
                    else
                    {
                        if (OpenType1 == "1" || OpenType1 == "2" || OpenType1 == "3")
                        {
                            if (File.Exists(finame.Trim() + "\\UpdateTally.exe")==true)
                            {
                                Process p = new Process();
                                // For company Acme and mode 2 the arguments read "Acme" localhost
                                // 9000 2 tally, with the name kept in double quotes.
                                p.StartInfo.Arguments = "\"" + EscapeArgument(CompanyName) + "\"" + " localhost 9000 " + OpenType1 + " tally";
                                p.StartInfo.FileName = finame.Trim() + "\\UpdateTally.exe";
                                p.Start();
                            }
                            else
                            {
                                BrowsePath(Application.StartupPath + "\\WebPath.txt");
                            }
                        }
                        else
                        {
                            frm_period obj = new frm_period(CompanyName);
                            obj.Text = "Select Period of " + "\"" + CompanyName + "\"";
                            obj.Show();
                        }
                    }
                }
                else
                {
                    BrowsePath(Application.StartupPath + "\\WebPath.txt");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Prefixes each double quote with a backslash, so A"B becomes A\"B; null is returned
        /// unchanged.
        /// </summary>
        internal static string EscapeArgument(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("\"", "\\\"");
        }


        /// <summary>
        /// Here finame is the full executable path, yet a missing file prompts for the folder kept
        /// in WebPath.txt, not for this path.
        /// </summary>
        public void UpdateGSTIN(string finame, string CompanyName)
        {
            if (File.Exists(finame))
            {
                // The trailing 1, like 2 and 3 in the two methods below, matches the mode codes
                // passed by UpdateTally. Wait is false, so Shell returns without waiting, and the
                // window starts minimized with focus.
                Microsoft.VisualBasic.Interaction.Shell(finame + " \"" + EscapeArgument(CompanyName) + "\" localhost 9000 1", Microsoft.VisualBasic.AppWinStyle.MinimizedFocus, false, -1);
            }
            else
            {
                BrowsePath(Application.StartupPath + "\\WebPath.txt");
            }
        }

        public void UpdateHSNCS(string finame, string CompanyName)
        {
            if (File.Exists(finame))
            {
                Microsoft.VisualBasic.Interaction.Shell(finame + " \"" + EscapeArgument(CompanyName) + "\" localhost 9000 2", Microsoft.VisualBasic.AppWinStyle.MinimizedFocus, false, -1);
            }
            else
            {
                BrowsePath(Application.StartupPath + "\\WebPath.txt");
            }
        }

        public void UpdateHSNCL(string finame, string CompanyName)
        {
            if (File.Exists(finame))
            {
                Microsoft.VisualBasic.Interaction.Shell(finame + " \"" + EscapeArgument(CompanyName) + "\" localhost 9000 3", Microsoft.VisualBasic.AppWinStyle.MinimizedFocus, false, -1);
            }
            else
            {
                BrowsePath(Application.StartupPath + "\\WebPath.txt");
            }
        }

        /// <summary>
        /// Always returns the text "True".
        /// </summary>
        public string IsWebRegistered()
        {
            return true.ToString();
        }


        /// <summary>
        /// Returns an empty string when AddonInfo.txt is absent, otherwise its whole text.
        /// </summary>
        public string GetRegisteredAddons()
        {
            string output="";
            if (File.Exists(Application.StartupPath + "\\AddonInfo.txt") == true)
            {
                StreamReader reader1 = new StreamReader(Application.StartupPath + "\\AddonInfo.txt");
                output = reader1.ReadToEnd();
                reader1.Close();
                reader1.Dispose();
                return output;
            }
            else
                return output;
        }


        /// <summary>
        /// Load throws if the config file is missing, and nothing here catches it.
        /// </summary>
        private void Readconfigfile()
        {
            string xmlFile = Application.StartupPath + "\\config\\DatabaseConfig.xml";
            XmlDataDocument xmldoc = new XmlDataDocument();
            // With no resolver, loading does not fetch external resources that the XML refers to.
            xmldoc.XmlResolver = null;
            xmldoc.Load(xmlFile);
            XmlNode mysqlservername = xmldoc.SelectSingleNode("DatabaseConfig/MYSQLString/SystemIp");
            // A missing node leaves the earlier value in place, which is an empty string by
            // default.
            if (mysqlservername != null)
            {
                mysqldbservername = mysqlservername.InnerText;
            }
            XmlNode mysqlport = xmldoc.SelectSingleNode("DatabaseConfig/MYSQLString/Port");
            if (mysqlport != null)
            {
                mysqldbport  = mysqlport.InnerText;
            }
        }
        private string GetMySqlConnectionString(string DatabaseName)
        {
            string[] constrParts = new string[10] { "Server=", mysqldbservername, ";Database=", DatabaseName, ";User ID=", mysqldbuserid, ";Password=", mysqldbpwd, ";Pooling=true;Max Pool Size=30;Min Pool Size=5;Port=", mysqldbport };
            constr = string.Concat(constrParts);
            return constr;
        }


        /// <summary>
        /// Replaces the connection field with a new connection opened from constr; if constr was
        /// never built, opening fails.
        /// </summary>
        private void connectMysql()
        {
            Glb_MySqlConnection = null;
            Glb_MySqlConnection = new MySqlConnection(constr);
            Glb_MySqlConnection.Open();
        }
    }
}
