/*
 * Tests frmMain against a fresh temporary game folder, patch folders beside the test program and a
 * registry kept in a temporary directory. The constructor builds these for every test and Dispose
 * removes the folders. Run drives the window on its own STA thread with a timer: it clicks one
 * button, then records and closes each message box, then closes the window if it is still up.
 * Saved reads the path the program stored under its own key. Each test checks which captions
 * appear and which contents each game file ends with.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace cod2ps.Tests
{
    public class frmMainTests : IDisposable
    {
        // Each version holds the first three of these files, and one more for each version after 1.0.
        static readonly string[] Versions = { "1.0", "1.2", "1.3" };
        /// <summary>
        /// The theory's count argument relies on this order, so 1.2 also gets main/iw_15.iwd and
        /// only 1.3 gets the localized file.
        /// </summary>
        static readonly string[] AllFiles = { "CoD2MP_s.exe", "gfx_d3d_mp_x86_s.dll", "gfx_d3d_x86_s.dll", "main/iw_15.iwd", "main/localized_english_iw11.iwd" };
        /// <summary>
        /// The trailing slash lets file names be joined by plain concatenation, and this exact
        /// string is compared with the saved value.
        /// </summary>
        readonly string Install = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + "/";

        static frmMainTests()
        {
            // Mono reads this once, when the registry is first touched.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
        }

        public frmMainTests()
        {
            // The patch folders the program copies from, beside the test program.
            for (int v = 0; v < Versions.Length; v++)
            {
                // For example, v = 1 takes four names, so the 1.2 folder holds iw_15.iwd as well.
                foreach (string file in AllFiles.Take(3 + v))
                {
                    string patch = Path.Combine(Application.StartupPath, Versions[v], file);
                    Directory.CreateDirectory(Path.GetDirectoryName(patch));
                    // Contents name both the version and the file, so a test can tell which patch,
                    // if any, overwrote a game file.
                    File.WriteAllText(patch, Versions[v] + " " + file);
                }
            }
            Directory.CreateDirectory(Install + "main");
            foreach (string file in AllFiles)
            {
                // The "old" prefix marks game files that no copy has touched.
                File.WriteAllText(Install + file, "old " + file);
            }
            // Removing the program's own key makes every test start as a first run; false means no
            // error when the key is absent.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\COD2PS", false);
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Activision\Call of Duty 2").SetValue("InstallPath", Install);
        }

        public void Dispose()
        {
            Directory.Delete(Install, true);
            foreach (string version in Versions)
            {
                Directory.Delete(Path.Combine(Application.StartupPath, version), true);
            }
        }

        // Runs the program's window as Main does, clicks the named button once it is up, and
        // returns the caption of each message box in order, closing each one. "open" is added
        // when the window was still open at the end and had to be closed here.
        static List<string> Run(string button)
        {
            var captions = new List<string>();
            var thread = new Thread(() =>
            {
                frmMain form = new frmMain();
                bool clicked = false;
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (sender, e) =>
                {
                    // Any open form other than frmMain is treated as a message box.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(open => !(open is frmMain));
                    if (box != null)
                    {
                        captions.Add(box.Text);
                        box.Close();
                    }
                    else if (button != null && !clicked)
                    {
                        clicked = true;
                        // BeginInvoke queues the click, so this tick handler returns before the
                        // click runs.
                        form.BeginInvoke((Action)(() => ((Button)form.Controls[button]).PerformClick()));
                    }
                    else
                    {
                        // Reached only after the click is made and no box is left, so a window
                        // that closes itself never adds "open".
                        timer.Stop();
                        captions.Add("open");
                        form.Close();
                    }
                };
                timer.Start();
                Application.Run(form);
                // Stops the timer when the window closed on its own, so no later tick runs.
                timer.Stop();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // The 30-second limit makes a hung window fail the test instead of blocking the run.
            Assert.True(thread.Join(30000), "the window did not close");
            return captions;
        }

        static string Saved()
        {
            return (string)Registry.LocalMachine.OpenSubKey(@"SOFTWARE\COD2PS").GetValue("InstallPath");
        }

        [Fact]
        public void FirstRunSavesTheGamesPathAndLaterRunsUseItSilently()
        {
            // The first run shows one box and stays open.
            Assert.Equal(new[] { "Hurray!", "open" }, Run(null));
            Assert.Equal(Install, Saved());

            // Pointing the game's key elsewhere proves the second run copies to the saved path.
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Activision\Call of Duty 2").SetValue("InstallPath", "/elsewhere/");
            Assert.Equal(new[] { "Success" }, Run("cmd1"));
            Assert.Equal("1.0 CoD2MP_s.exe", File.ReadAllText(Install + "CoD2MP_s.exe"));
        }

        [Fact]
        public void RegistryErrorsOnLoadShowOneMessageAndSaveNothing()
        {
            // A file where our own key belongs makes creating the key fail, as missing rights do.
            string own = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") + "/LocalMachine/software/cod2ps";
            File.WriteAllText(own, "");
            List<string> captions = Run(null);
            File.Delete(own);
            Assert.Equal(new[] { "ERROR" }, captions);
            Assert.Null(Registry.LocalMachine.GetValue("InstallPath"));

            // With the game's value gone, loading shows a single "Error" box.
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Activision\Call of Duty 2").DeleteValue("InstallPath");
            Assert.Equal(new[] { "Error" }, Run(null));
            Assert.Null(Saved());

            // Removing the whole game key gives the same single box.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Activision", false);
            Assert.Equal(new[] { "Error" }, Run(null));
            Assert.Null(Saved());
        }

        [Theory]
        [InlineData("cmd1", "1.0", 3)]
        [InlineData("cmd2", "1.2", 4)]
        [InlineData("cmd3", "1.3", 5)]
        public void EachButtonCopiesExactlyItsVersionsFiles(string button, string version, int count)
        {
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\COD2PS").SetValue("InstallPath", Install);
            // No "open" in the list means the window closed itself after the success box.
            Assert.Equal(new[] { "Success" }, Run(button));
            for (int i = 0; i < AllFiles.Length; i++)
            {
                // For example, with cmd2 and count 4, the first four files read "1.2 …" and the
                // last still reads "old main/localized_english_iw11.iwd".
                Assert.Equal((i < count ? version : "old") + " " + AllFiles[i], File.ReadAllText(Install + AllFiles[i]));
            }
        }

        [Fact]
        public void AFailedCopyIsAnErrorAndLeavesTheWindowOpen()
        {
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\COD2PS").SetValue("InstallPath", Install);
            // Without the main folder, copying the first file under main fails.
            Directory.Delete(Install + "main", true);
            Assert.Equal(new[] { "Error", "open" }, Run("cmd2"));
            // Files copied before the failure are expected to keep their new contents.
            Assert.Equal("1.2 gfx_d3d_x86_s.dll", File.ReadAllText(Install + "gfx_d3d_x86_s.dll"));
        }
    }
}
