/*
 * Lets the user collect song archive files, through a file dialog or by dropping them on the
 * window, and unpacks them one at a time into the game's Songs folder. The constructor finds the
 * install folder, checks that the Songs folder can be written, and binds the shared songs list to
 * the progress grid. The timer then polls that list on each tick. It starts a BackgroundWorker for
 * the first archive still marked New, and keeps the launch button disabled while any archive is
 * New or Working. RefreshList must run after every change to the list, because the list is changed
 * directly and the grid is not told.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NLog;
using System.ComponentModel;
using System.IO;
using Microsoft.Win32;
using System.Configuration;

namespace SongLoader
{
    public partial class MainForm : Form
    {
        private Logger _logger;
        private string _logFileName;

        /// <summary>
        /// Set by SetUpFolders once the install folder has been found; they stay null until
        /// SanityCheck succeeds.
        /// </summary>
        private string _programFolder; 
        private string _songsFolder; 
        private string _programExePath; 
        private string _commonFolder; 

        /// <summary>
        /// The BindingList wraps this list rather than copying it, so adding items here raises no
        /// list-change events; RefreshList resets the bindings by hand.
        /// </summary>
        private List<SongArchive> songs = new List<SongArchive>();
        private BindingList<SongArchive> bindingList;
        private BindingSource source;

        /// <summary>
        /// At most one worker exists at a time; the timer tick disposes a finished worker before it
        /// may create a new one, and does all of this under lockObject.
        /// </summary>
        private BackgroundWorker worker = null;
        private Object lockObject = new Object();

        public MainForm()
        {
            // InitializeComponent must run first, because every later step uses the
            // designer-created controls.
            InitializeComponent();

            try
            {
                _commonFolder = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "SOLVERIO_SongLoader");
                // The logging configuration is built from this base name, under the machine-wide
                // application data folder rather than the install folder.
                _logFileName = Path.Combine(_commonFolder, "_logs", "loader");

                NLog.LogManager.Configuration = Program.GetNLogConfiguration(_logFileName);
                _logger = NLog.LogManager.GetCurrentClassLogger();

                _logger.Info("Application started.");

                // SanityCheck also sets _songsFolder and _programExePath, so it has to run before
                // CheckWritableSongs; either failure ends the process with exit code 1.
                if (!SanityCheck())
                {
                    _logger.Error(Localization.Instance.Text["Failed to locate. Please reinstall."]);
                    MessageBox.Show(Localization.Instance.Text["Failed to locate. Please reinstall."]);
                    Environment.Exit(1);
                }

                if (!CheckWritableSongs())
                {
                    _logger.Error(Localization.Instance.Text["Song folder not writable."]);
                    MessageBox.Show(Localization.Instance.Text["Song folder not writable."]);
                    Environment.Exit(1);
                }

                // When the process runs elevated, the drop panel and its "or" label are hidden,
                // leaving only the file dialog in view.
                if (IsAdministrator())
                {
                    MessageBox.Show(Localization.Instance.Text["No drag and drop."]);
                    panel1.Visible = false;
                    _lbl2or.Visible = false;
                }

                bindingList = new BindingList<SongArchive>(songs);
                source = new BindingSource(bindingList, null);
                // These indexes refer to the columns generated from SongArchive's public
                // properties. Reordering those properties shifts which column is hidden or
                // renamed. They are set each time binding completes, because Mono generates
                // the columns again when the grid's handle is created.
                _progressGrid.DataBindingComplete += (sg, eg) =>
                {
                    _progressGrid.Columns[0].HeaderText = Localization.Instance.Text["File"];
                    _progressGrid.Columns[1].Visible = false;
                    _progressGrid.Columns[2].HeaderText = Localization.Instance.Text["Progress"];
                    _progressGrid.Columns[0].MinimumWidth = 250;
                    _progressGrid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                    _progressGrid.Columns[3].Visible = false;
                };
                // The handler is attached before DataSource is assigned, so it also runs for the
                // first binding.
                _progressGrid.DataSource = source;

                // These localized strings replace the designer's English defaults.
                this.Text = Localization.Instance.Text["Add new songs to"];

                _lbl1Info.Text = Localization.Instance.Text["1. Download additional songs from a website"];
                _btn1Website.Text = Localization.Instance.Text["Download songs"];

                _lbl2Load.Text = Localization.Instance.Text["2. Add new songs to"];
                _lbl2DragDrop.Text = Localization.Instance.Text["Drag the new songs here"];
                _lbl2or.Text = Localization.Instance.Text["or"];
                _btn2SelectSongs.Text = Localization.Instance.Text["Click here to select new songs"];

                _lbl3WatchProgress.Text = Localization.Instance.Text["3. Watch the progress here"];
                _lbl4AddMore.Text = Localization.Instance.Text["4. Add more songs or lanuch the game"];
                _btn4LaunchGame.Text = Localization.Instance.Text["Start"];
            }
            catch (Exception e)
            {
                _logger.Error(e.ToString());
                MessageBox.Show(e.ToString());
                Environment.Exit(1);
            }
        }

        private void _btn1Website_Click(object sender, EventArgs e)
        {
            try
            {
                // The URL comes from the SongWebsite app setting; if it is missing or the browser
                // fails to start, the error is only logged.
                string url = System.Configuration.ConfigurationManager.AppSettings["SongWebsite"];
                // Open song website using default browser
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception f)
            {
                _logger.Error(f.ToString());
            }
        }

        private void _btn2SelectSongs_Click(object sender, EventArgs e)
        {
            try
            {
                // Add existing songs
                openFileDialog1.InitialDirectory = KnownFolders.GetPath(KnownFolder.Downloads, false);
                openFileDialog1.Filter = Localization.Instance.Text["Archives"];
                DialogResult dialogResult = openFileDialog1.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    // Each selected path becomes a new SongArchive, and the timer tick picks up
                    // any archive whose status is New.
                    openFileDialog1.FileNames.ToList().ForEach(f => songs.Add(new SongArchive(f)));
                    RefreshList();
                }
            }
            catch (Exception f)
            {
                _logger.Error(f.ToString());
            }
        }

        // Drag and drop songs
        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            // Any dragged data is accepted here; data that is not a file list is rejected in
            // MainForm_DragDrop.
            e.Effect = DragDropEffects.Copy;
        }
        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // If the drop holds no file list, GetData returns null and ToList throws; the
                // catch logs this and adds nothing.
                List<string> filesDropped = ((string[])e.Data.GetData(DataFormats.FileDrop)).ToList();
                filesDropped.ForEach(f => songs.Add(new SongArchive(f)));
                RefreshList();
            }
            catch (Exception f)
            {
                _logger.Error(f.ToString());
            }
        }

        // Refreh the grid display of songs
        private void RefreshList()
        {
            // Scrolls so that the most recently started archive shows near the top, with up to
            // three rows above it. For example, with 10 entries no longer New and 12 rows, the
            // first shown row is 7; with 2 such entries, -1 is clamped to 0. An index past the
            // last row is clamped to RowCount-1.
            source.ResetBindings(true);
            int existingEntries = songs.Count(s => s.Status != SongArchive.ArchiveStatus.New);
            int lastEntryIndex = existingEntries -3;
            if (lastEntryIndex > _progressGrid.RowCount-1)
            {
                lastEntryIndex = _progressGrid.RowCount-1;
            }
            if (lastEntryIndex < 0)
            {
                lastEntryIndex = 0;
            }
            _progressGrid.FirstDisplayedScrollingRowIndex = lastEntryIndex;
        }

        private void _btn4LaunchGame_Click(object sender, EventArgs e)
        {
            try
            {
                // Launch game
                System.Diagnostics.Process.Start(_programExePath);
                // The loader exits only after Process.Start returns; if the start fails, the error
                // is logged and the form stays open.
                System.Windows.Forms.Application.Exit();
            }
            catch (Exception f)
            {
                _logger.Error(f.ToString());
            }
        }

        #region helper

        // Are we installed in the right place?
        private bool SanityCheck()
        {
            // The parent of the current working directory is tried first, then the 32-bit view of
            // the uninstall registry key, named from the ProgramGuid setting plus "_is1".
            string installDirectory = Path.Combine(Directory.GetCurrentDirectory(), "..");
            if (CheckPath(installDirectory))
            {
                SetUpFolders(installDirectory);
                return true;
            }
            else
            {
                // Check registry for correct location
                string installLocation = null;
                try
                    {
                    string programGuid = ConfigurationManager.AppSettings["ProgramGuid"];
                    using (RegistryKey key = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32))
                    {
                        using (RegistryKey subKey = key.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + programGuid + "_is1", false))
                        {
                            // A missing key or value throws a NullReferenceException here. It is
                            // logged as a warning, installLocation stays null, and SanityCheck
                            // returns false.
                            installLocation = subKey.GetValue("InstallLocation").ToString();
                        }
                    }
                }
                catch (Exception f)
                {
                    _logger.Warn(f.ToString());
                }
                
                // Not found or incorrect, give up
                if (installLocation != null && CheckPath(installLocation))
                {
                    SetUpFolders(installLocation);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// A folder counts as an install only if it holds SOLVERIO.ini and also
        /// Program\&lt;ProgramExe&gt;, where ProgramExe comes from the app settings.
        /// </summary>
        private bool CheckPath(string path)
        {
            string ProgramExe = System.Configuration.ConfigurationManager.AppSettings["ProgramExe"];
            string iniFilePath = Path.Combine(path, "SOLVERIO.ini");
            string programFilePath = Path.Combine(path, "Program", ProgramExe);
            return File.Exists(iniFilePath) && File.Exists(programFilePath);
        }

        private bool CheckWritableSongs()
        {
            // Test this folder is writable
            try
            {
                // FileMode.Create overwrites any existing probe file. Any exception while creating
                // or writing it means the folder counts as not writable.
                using (FileStream fs = new FileStream(Path.Combine(_songsFolder, "SOLVERIO_file.bin"), FileMode.Create))
                {
                    using (TextWriter tw = new StreamWriter(fs))
                    {
                        tw.WriteLine("SOLVERIO");
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            // The delete is outside the try, so an error here goes up to the constructor's catch,
            // which ends the process.
            System.IO.File.Delete(Path.Combine(_songsFolder, "SOLVERIO_file.bin"));
            return true;
        }

        /// <summary>
        /// Returns true when the current Windows identity is in the built-in Administrators role.
        /// </summary>
        public static bool IsAdministrator()
        {
            var identity = System.Security.Principal.WindowsIdentity.GetCurrent();
            var principal = new System.Security.Principal.WindowsPrincipal(identity);
            return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
        }

        private void SetUpFolders(string path)
        {
            // Derives the Songs folder and the game executable path from the install folder; the
            // same ProgramExe setting that CheckPath tests is used here.
            string ProgramExe = System.Configuration.ConfigurationManager.AppSettings["ProgramExe"];
            _programFolder = path;
            _songsFolder = Path.Combine(path, "Songs");
            _programExePath = Path.Combine(path, "Program", ProgramExe);
        }

        // Extract and process unprocessed archive
        private void ProcessSong(SongArchive song)
        {

            try
            {
                _logger.Info("Processing: " + song.FileName);
                song.Process(_songsFolder);
            }
            catch (Exception f)
            {
                _logger.Error(f.ToString());
            }
        }

        // Monitor for incoming songs
        private void _timerMain_Tick(object sender, EventArgs e)
        {
            try
            {
                // Every step of the tick runs under lockObject: disposing a finished worker,
                // setting the launch button's state, and starting the next archive.
                lock (lockObject)
                {
                    if (worker != null && !worker.IsBusy)
                    {
                        worker.Dispose();
                        worker = null;
                    }
                    // This list is a snapshot taken under the lock; New songs added later in the
                    // tick wait for the next tick.
                    List<SongArchive> availableSongs = songs.Where(s => s.Status == SongArchive.ArchiveStatus.New).ToList();
                    // Songs still New or being extracted hold the launch button disabled.
                    if (songs.Any(s => s.Status == SongArchive.ArchiveStatus.New || s.Status == SongArchive.ArchiveStatus.Working))
                    {
                        _btn4LaunchGame.Enabled = false;    // disable launch button
                    }
                    else
                    {
                        _btn4LaunchGame.Enabled = true;     // enable launch button
                    }
                    if (worker == null && availableSongs.Count > 0)
                    {
                        worker = new BackgroundWorker();
                        SongArchive song = availableSongs.First();
                        // The archive is marked Working before the worker starts, so later ticks
                        // neither pick it again nor enable the launch button.
                        song.Status = SongArchive.ArchiveStatus.Working;
                        RefreshList();
                        worker.DoWork += (sw, ew) =>
                        {
                            ProcessSong(song);
                        };
                        // RunWorkerCompleted runs after ProcessSong returns, so the grid shows the
                        // status that processing left behind.
                        worker.RunWorkerCompleted += (sw, ew) =>
                        {
                            RefreshList();
                        };
                        worker.RunWorkerAsync();
                    }
                }
            }
            catch (Exception f)
            {
                _logger.Error(f.ToString());
            }
        }
        #endregion
    }
}
