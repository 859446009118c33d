/*
 * Finds the game's install directory through the registry when the form loads and lets the user
 * overwrite that game's files with one of three prepared sets. frmMain_Load prefers a path cached
 * under the program's own registry key and, on first run, copies it there from the game's own key.
 * The three button handlers share only InstallPath, so they depend on the load handler having set
 * it. Each handler copies a fixed list of files from a folder named after the version, next to the
 * executable, into the install directory, then exits on success.
 */
using Microsoft.Win32;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace cod2ps
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Holds the value read from the game's registry key; it is only set when the program's own
        /// key had no cached path.
        /// </summary>
        private string CoD2InstallPath;
        /// <summary>
        /// Target directory for every copy. Stays null if neither registry key supplied a path.
        /// </summary>
        private string InstallPath;

        public frmMain()
        {
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Both variables start at the machine root and are replaced by subkeys inside the try.
            RegistryKey myreg = Registry.LocalMachine;
            RegistryKey myregkeysave = Registry.LocalMachine;
            try
            {
                myreg = myreg.OpenSubKey(@"SOFTWARE\Activision\Call of Duty 2");
                // CreateSubKey opens the key or creates it and needs write access to the machine
                // hive, so the permission message below covers this call as well as the read.
                myregkeysave = myregkeysave.CreateSubKey(@"SOFTWARE\COD2PS");
            }
            catch
            {
                MessageBox.Show("Make sure you have permissions to read/write the registry!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                myreg?.Close();
                return;
            }
            try // Install Path is already in Registry
            {
                // A missing value makes GetValue return null and ToString throw, which sends
                // control to the search branch.
                InstallPath = myregkeysave.GetValue("InstallPath").ToString();
                lblCallofDutyInstall.Text = "My xfire: examplegamer";
                lblCallofDutyInstall.ForeColor = Color.Black;
            }
            catch // Install Path still needs to be added or searched for
            {
                try
                {
                    // OpenSubKey returns null when the game's key is absent, so this call throws
                    // and the error branch runs. If the key exists but has no InstallPath value,
                    // GetValue returns null and ToString throws the same way.
                    CoD2InstallPath = myreg.GetValue("InstallPath").ToString();
                    // Caching the path under the program's own key makes later starts take the
                    // first branch, so the success message below appears only once.
                    myregkeysave.SetValue("InstallPath", CoD2InstallPath);
                    InstallPath = CoD2InstallPath;
                    lblCallofDutyInstall.Text = "My xfire: examplegamer";
                    lblCallofDutyInstall.ForeColor = Color.Black;
                    MessageBox.Show("Call of Duty 2 Install Path Found. This message should only show on first run.", "Hurray!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
                catch
                {
                    MessageBox.Show("Could not find CoD2 Install Path. Make sure it is installed!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                }
                
            }
            
            // myreg is null when the game's key is absent; myregkeysave is open whenever the first
            // try succeeded.
            myreg?.Close();
            myregkeysave.Close();
        }

        /// <summary>
        /// Copies the three files of the 1.0 set. The 1.2 set adds main/iw_15.iwd, and the 1.3 set
        /// also adds a localized archive.
        /// </summary>
        private void cmd1_Click(object sender, EventArgs e)
        {
            try
            {
                // File names are appended straight onto InstallPath, so the stored path must end with a
                // directory separator. The copies run in order and overwrite existing files. If
                // one fails, the files copied before it stay replaced and the error message is
                // shown.
                System.IO.File.Copy(Application.StartupPath + @"/1.0/CoD2MP_s.exe", InstallPath + @"CoD2MP_s.exe", true);
                System.IO.File.Copy(Application.StartupPath + @"/1.0/gfx_d3d_mp_x86_s.dll", InstallPath + @"gfx_d3d_mp_x86_s.dll", true);
                System.IO.File.Copy(Application.StartupPath + @"/1.0/gfx_d3d_x86_s.dll", InstallPath + @"gfx_d3d_x86_s.dll", true);
                MessageBox.Show("Call of Duty Switched to 1.0", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The form exits only after all copies succeed. On failure it stays open, so the
                // user can try another version.
                Application.Exit();

            }
            catch
            {
                MessageBox.Show("Could not copy files to install path. You could move them manually", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmd2_Click(object sender, EventArgs e)
        {
            try
            {
                System.IO.File.Copy(Application.StartupPath + @"/1.2/CoD2MP_s.exe", InstallPath + @"CoD2MP_s.exe", true);
                System.IO.File.Copy(Application.StartupPath + @"/1.2/gfx_d3d_mp_x86_s.dll", InstallPath + @"gfx_d3d_mp_x86_s.dll", true);
                System.IO.File.Copy(Application.StartupPath + @"/1.2/gfx_d3d_x86_s.dll", InstallPath + @"gfx_d3d_x86_s.dll", true);
                // File.Copy does not create directories, so the main folder must already exist
                // under InstallPath or this copy throws.
                System.IO.File.Copy(Application.StartupPath + @"/1.2/main/iw_15.iwd", InstallPath + @"main/iw_15.iwd", true);
                MessageBox.Show("Call of Duty Switched to 1.2", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

                Application.Exit();
            }
            catch
            {
                MessageBox.Show("Could not copy files to install path. You could move them manually", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmd3_Click(object sender, EventArgs e)
        {
            try
            {
                System.IO.File.Copy(Application.StartupPath + @"/1.3/CoD2MP_s.exe", InstallPath + @"CoD2MP_s.exe", true);
                System.IO.File.Copy(Application.StartupPath + @"/1.3/gfx_d3d_mp_x86_s.dll", InstallPath + @"gfx_d3d_mp_x86_s.dll", true);
                System.IO.File.Copy(Application.StartupPath + @"/1.3/gfx_d3d_x86_s.dll", InstallPath + @"gfx_d3d_x86_s.dll", true);
                System.IO.File.Copy(Application.StartupPath + @"/1.3/main/iw_15.iwd", InstallPath + @"main/iw_15.iwd", true);
                // This is the last of the five copies. A failure here leaves the four earlier
                // files already replaced.
                System.IO.File.Copy(Application.StartupPath + @"/1.3/main/localized_english_iw11.iwd", InstallPath + @"main/localized_english_iw11.iwd", true);
                MessageBox.Show("Call of Duty Switched to 1.3", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

                Application.Exit();
            }
            catch
            {
                MessageBox.Show("Could not copy files to install path. You could move them manually", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The designer subscribes this empty handler to the label's click. Removing the method
        /// also means removing that subscription in InitializeComponent.
        /// </summary>
        private void lblCallofDutyInstall_Click(object sender, EventArgs e)
        {

        }
    }
}
