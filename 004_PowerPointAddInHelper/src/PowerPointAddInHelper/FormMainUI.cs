/*
 * A small test form: the user picks a PowerPoint file and a DS file, and each button hands one of
 * those paths to a matching message action. The last chosen paths are kept under one current-user
 * registry key and restored on load. The load handler also attaches every action button, and most
 * of them resolve the PPT path through getPath when clicked. The library-config button writes a
 * config into a folder relative to the application's base directory and then opens that folder.
 */
using System;
using System.Windows.Forms;
using static PowerPointAddInHelper.MSG.MSGUtils;
using Microsoft.Win32;
using PowerPointAddInHelper.MSG;
using Engine.Core;
using Engine.Import.Office;

namespace PowerPointAddInHelper
{
	public partial class FormMainUI : Form
	{
		public FormMainUI()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Returns the PPT text box contents unchanged when rooted; otherwise resolves them against
        /// the application's startup folder, so "a.pptx" becomes that folder plus "a.pptx".
        /// </summary>
        string getPath()
        {
            var pathRead = tbPathPPT.Text;
            var serverPath = !PathManager.isPathRooted(pathRead)
                ? PathManager.getFullPath(pathRead.ToFile(), Application.StartupPath.ToDirectory())
                : pathRead;
            return serverPath;
        }

        private void FormMainUI_Load(object sender, EventArgs e)
        {
            // OpenSubKey returns null when the key does not exist yet, which the null-conditional
            // reads below absorb.
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey("Software\\Vallezo\\DSModeler"))
            {
                // Missing key or value leaves the box empty rather than throwing.
                tbPathPPT.Text = rk?.GetValue("LastFiles")?.ToString() ?? string.Empty;
                tbPathDS.Text = rk?.GetValue("LastFilesDS")?.ToString() ?? string.Empty;
                // The lambdas read the text boxes at click time, so paths typed or browsed after
                // load are used.
                btnCheckLanguage.Click += (s, c) => MSG_CHECK.Do(getPath(), true);
                btnSimulation.Click += (s, d) => MSG_SIMULATION.Do(getPath(), SimViewEnum.FromPPTPage, true);
                button_DSExport.Click += (s, f) => MSG_DSEXPORT.Do(getPath(), true);
                btnCSV.Click += (s, v) => MSG_IOCSV.Do(getPath(), "", true);
                btnAni.Click += (s, w) => MSG_ANIMATION.Do(getPath(), false);
                btnTimeChart.Click += (s, t) => MSG_TIMECHART.Do(getPath(), false);
                btnLayout.Click += (s, y) => MSG_LAYOUT.Do(getPath(), true);
                button_GenPC.Click += (s, k) => MSG_GENWINPC.Do(getPath(), "", true);
                button_GenPLC.Click += (s, l) => MSG_GENLSPLC.Do(getPath(), "", true);
                button_GenPLCEmul.Click += (s, m) => MSG_GENLSPLCEMULATION.Do(getPath(), "", true);
                button_GenIOList.Click += (s, n) => MSG_GENIOLIST.Do(getPath(), true);
                button_HWSetting.Click += (s, o) => MSG_HWSETTING.Do(getPath(), true);
                // Both import buttons pass the text box contents as typed, without the
                // startup-folder resolution of getPath.
                button_DSImport.Click += (s, p) => MSG_DSIMPORTTOSIM.Do(tbPathDS.Text, true);
                button_pptNoteImport.Click += (s, q) => MSG_DSIMPORTFROMPPTNOTE.Do(tbPathPPT.Text, true);
                button_GenHMI.Click += (s, r) => MSG_GENLSHMI.Do(getPath(), "", true);
            }
        }

        private void btnBrowsePPT_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "PPT 파일 (*.pptx)|*.pptx",
                Title = "PPT 파일(*.pptx) 선택"
            })
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    tbPathPPT.Text = openFileDialog.FileName;

                    // CreateSubKey opens the key or creates it on first use, so rk is not null
                    // here.
                    using (RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\Vallezo\\DSModeler"))
                    {
                        rk.SetValue("LastFiles", tbPathPPT.Text, RegistryValueKind.String);
                    }
                }
            }
        }

        private void btnBrowseDS_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "DS 파일 (*.ds)|*.ds",
                Title = "DS 파일(*.ds) 선택"
            })
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    tbPathDS.Text = openFileDialog.FileName;

                    using (RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\Vallezo\\DSModeler"))
                    {
                        rk.SetValue("LastFilesDS", tbPathDS.Text, RegistryValueKind.String);
                    }
                }
            }
        }

        private void button_CreateLibConfig_Click(object sender, EventArgs e)
        {
            // The relative segments climb two levels above the base directory before descending
            // into the dsLib folder.
            var path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../Apps/OfficeAddIn/PowerPointAddInHelper/dsLib");
            LibraryPPTLoaderExt.saveLibraryConfig(path);
            // With shell execution the folder path opens in the system's default handler for
            // folders.
            System.Diagnostics.Process.Start(
                new System.Diagnostics.ProcessStartInfo
                {
                    FileName = path,
                    UseShellExecute = true
                });
        }
    }
}
