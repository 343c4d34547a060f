/*
 * Installs song archives: SongArchive extracts an archive into a temp directory unique to the
 * instance, then either copies a lone root-level simfile into a folder under the configured
 * program name or builds a SongFolder tree of the extracted directories. The tree is processed in
 * a fixed order: malformed folders are collected and deleted, nested simfile folders are demoted,
 * then packs and top-level simfile folders are found and copied. Status and Result report progress
 * and outcome, and a song count gathered during copying feeds the success message. Failures end in
 * the Error status with a localized message instead of a thrown exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SharpCompress.Archives;

namespace SongLoader
{
    public class SongArchive
    {
        /// <summary>
        /// The file name of this archive.
        /// </summary>
        public string FileNameShort { get; private set; }
        /// <summary>
        /// Full path as given to the constructor; Process opens the archive from it.
        /// </summary>
        public string FileName { get; private set; }

        public enum ArchiveStatus
        {
            New = 0,
            Working = 1,
            Done = 2,
            Error = 3
        };

        /// <summary>
        /// Builds the user-facing text from Status and the counters; for Done with 3 songs it joins
        /// the localized "Success! Added ", "3" and " songs.", while Error appends the message
        /// stored in _error.
        /// </summary>
        public string Result
        {
            get
            {
                if (Status == ArchiveStatus.New)
                    return Localization.Instance.Text["Please wait."];
                else if (Status == ArchiveStatus.Working)
                    return Localization.Instance.Text["Installing..."];
                else if (Status == ArchiveStatus.Done)
                {
                    if (_songCount == 0)
                        return Localization.Instance.Text["No songs found."];
                    else if (_songCount == 1)
                        return Localization.Instance.Text["Success! Added 1 song."];
                    else if (_songCount > 1)
                        return Localization.Instance.Text["Success! Added "] + _songCount.ToString() + Localization.Instance.Text[" songs."];
                }
                else if (Status == ArchiveStatus.Error)
                {
                    return Localization.Instance.Text["Error. "] + _error;
                }
                return "";
            }
        }

        /// <summary>
        /// Process itself never sets Working; it only moves the status to Done or Error.
        /// </summary>
        public ArchiveStatus Status { get; set; }

        private NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Incremented by CopyDirectory for each audio file copied, or set to 1 for a root-level
        /// simfile; read by Result.
        /// </summary>
        private int _songCount = 0;
        /// <summary>
        /// Makes the temp directory name unique to this instance, so two SongArchive objects never
        /// extract into the same folder.
        /// </summary>
        private string _guid;
        private string _error;
        /// <summary>
        /// Root of the folder tree, built only when the extracted root is not itself a simfile
        /// folder.
        /// </summary>
        private SongFolder Songs = null;

        public SongArchive(string archivePath)
        {
            this.FileName = archivePath;
            // Takes the last path component and keeps the extension: "C:\in\demo.zip" gives
            // "demo.zip".
            this.FileNameShort = new DirectoryInfo(archivePath).Name;
            this.Status = ArchiveStatus.New;
            _guid = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// primarySongDirectory receives packs directly and singular simfiles under its ProgramName
        /// subfolder; it is created if absent.
        /// </summary>
        public void Process(string primarySongDirectory)
        {
            try
            {
                string tempPath = Path.Combine(Path.GetTempPath(), "SOLVERIO_SongLoader_" + _guid);
                _logger.Info("Temp path: " + tempPath);
                Directory.CreateDirectory(tempPath);

                #region Extraction

                try
                {
                    // A failure while opening or reading lands in one of the two handlers below
                    // and returns before anything is copied.
                    using (SharpCompress.Archives.IArchive archive = SharpCompress.Archives.ArchiveFactory.Open(this.FileName))
                    {
                        foreach (var entry in archive.Entries)
                        {
                            // Checked per entry, so entries before the first encrypted one are
                            // already extracted when this returns.
                            if (entry.IsEncrypted)
                            {
                                _logger.Warn("Encrypted archive.");
                                Status = ArchiveStatus.Error;
                                _error = Localization.Instance.Text["This archive is encrypted with a password."];
                                return;
                            }

                            if (!entry.IsDirectory)
                            {
                                // ExtractFullPath keeps the archive's internal folders, which the
                                // folder tree relies on; Overwrite lets a repeated entry path
                                // replace the earlier file.
                                entry.WriteToDirectory(tempPath, new SharpCompress.Common.ExtractionOptions()
                                {
                                    ExtractFullPath = true,
                                    Overwrite = true
                                });
                            }
                        }
                    }
                }
                catch (InvalidOperationException e)
                {
                    _logger.Warn("Unrecognized encrypted archive. " + e.ToString());
                    Status = ArchiveStatus.Error;
                    _error = Localization.Instance.Text["This file format is not supported."];
                    return;
                }
                catch (Exception e)
                {
                    _logger.Warn("Corrupted archive. " + e.ToString());
                    Status = ArchiveStatus.Error;
                    _error = Localization.Instance.Text["Cannot open the file. The archive is corrupted or encrypted with a password."];
                    return;
                }

                #endregion

                #region Preparing directories & getting root-directory info

                // Name of the subfolder that holds singular simfiles, read from the application's
                // config.
                string ProgramName = System.Configuration.ConfigurationManager.AppSettings["ProgramName1"];

                Directory.CreateDirectory(primarySongDirectory);
                Directory.CreateDirectory(Path.Combine(primarySongDirectory, ProgramName));

                // Only files directly in the extraction root are counted here, not those in
                // subfolders.
                SongFolder.Detection directoryContent = SongFolder.DetectSimfile(tempPath);

                if (directoryContent == SongFolder.Detection.Sim) //if it's a simfile at the root
                {
                    //SMs & SSCs are never present at the root of a pack, unless that pack is just a song in a demo form (1 level deep)

                    string simfolderName = new DirectoryInfo(this.FileName).Name; //same name as the archive

                    // The folder is named after the archive file, extension included, and only the
                    // root's files are copied into it; subdirectories of the root are not copied
                    // in this branch.
                    Directory.CreateDirectory(Path.Combine(primarySongDirectory, ProgramName, simfolderName));

                    foreach (string srcPath in Directory.GetFiles(tempPath))
                    {
                        File.Copy(srcPath, Path.Combine(primarySongDirectory, ProgramName, simfolderName, Path.GetFileName(srcPath)), true);
                    }

                    // Counts as one song no matter how many audio files the root holds.
                    _songCount = 1;
                    _logger.Info("Added a root level simfile " + simfolderName);
                }
                else //pack or pack in a pack or malformed root-level dir
                {
                    #region Building the song tree

                    _logger.Info("Building song tree.");

                    // Walks every extracted directory recursively and classifies each one from its
                    // own files.
                    Songs = new SongFolder(tempPath, null);

                    _logger.Info("Built song tree.");

                    #endregion

                    #region Deleting malformed songs and cleaning up

                    var deletionList = new List<SongFolder.DeletionInfo>();
                    // Malformed folders are removed before demotion and pack lookup, so neither
                    // they nor their children are copied.
                    SongFolder.DeleteMalformed(Songs, deletionList);

                    _logger.Info("Created a deletion list: " + deletionList.Count.ToString() + " element(s).");

                    SongFolder.ExecuteDeletionList(deletionList);

                    _logger.Info("Deleted malformed songs.");

                    // Demotes nested simfile folders so a song folder containing a simfile
                    // subfolder is copied once, as a whole.
                    SongFolder.RemoveSongInSongRecursive(Songs);

                    _logger.Info("Removed song-in-song folders.");

                    #endregion

                    #region Getting pack directories and copying them

                    List<string> Packs = new List<string>();
                    SongFolder.GetPacks(Songs, Packs, tempPath);

                    _logger.Info("Found " + Packs.Count.ToString() + " pack(s).");

                    // Packs go straight into primarySongDirectory under their own folder name;
                    // packs with the same name are merged into one folder by CopyDirectory.
                    Packs.ForEach(p => CopyDirectory(p, Path.Combine(primarySongDirectory, new DirectoryInfo(p).Name)));

                    _logger.Info("Copied pack(s).");

                    #endregion

                    #region Getting simfile root directories and copying them

                    // Only Sim children of the root count here; deeper simfile folders are copied
                    // as part of their pack.
                    List<string> SingularSims = SongFolder.GetSingularSims(Songs);

                    _logger.Info("Found " + SingularSims.Count.ToString() + " singular simfile(s).");

                    SingularSims.ForEach(s => CopyDirectory(s, Path.Combine(primarySongDirectory, ProgramName, new DirectoryInfo(s).Name)));

                    _logger.Info("Copied simfile(s).");

                    #endregion
                }

                #region Cleaning up

                // Removes every directory under the temp path whose name contains the prefix, not
                // only this instance's one.
                var tempToDelete = Directory.EnumerateDirectories(Path.GetTempPath()).Where(f => f.Contains("SOLVERIO_SongLoader_")).ToList();
                tempToDelete.ForEach(f => Directory.Delete(f, true));

                _logger.Info("Deleted " + tempToDelete.Count.ToString() + " temporary file(s).");

                #endregion

                #endregion

                this.Status = ArchiveStatus.Done;
                _logger.Info("Done processing pack " + this.FileName);
            }
            catch (Exception e)
            {
                // Covers failures in temp creation, tree building, deletion or copying; files
                // already copied before the failure stay in place.
                _logger.Error("Adding failed. " + e);
                Status = ArchiveStatus.Error;
                _error = Localization.Instance.Text["Failed to add the songs."];
            }
        }

        /// <summary>
        /// Recursively merges root into dest: subfolders are handled first, then this level's files
        /// are copied with overwrite and audio files are counted.
        /// </summary>
        private void CopyDirectory(string root, string dest)
        {
            Directory.CreateDirectory(dest);

            foreach (string d in Directory.GetDirectories(root))
            {
                string dirName = Path.GetFileName(d);
                if (!Directory.Exists(Path.Combine(dest, dirName)))
                {
                    Directory.CreateDirectory(Path.Combine(dest, dirName));
                }
                CopyDirectory(d, Path.Combine(dest, dirName));
            }

            foreach (string f in Directory.GetFiles(root))
            {
                File.Copy(f, Path.Combine(dest, Path.GetFileName(f)), true);

                // Only the file's extension is matched. A song folder holding two audio files
                // counts as 2.
                if (f.ToUpperInvariant().EndsWith(".MP3") || f.ToUpperInvariant().EndsWith(".OGG") || f.ToUpperInvariant().EndsWith(".WAV"))
                {
                    _songCount++;
                }
            }
        }
    }

    /// <summary>
    /// Node of a tree that mirrors the extracted directories; each node holds its own
    /// classification, which the static passes read and change.
    /// </summary>
    public class SongFolder
    {
        #region Classes

        /// <summary>
        /// Counts files per simfile extension, matching the suffix case-insensitively.
        /// </summary>
        private class SimExtensionsCount
        {
            public int SM { get; private set; }
            public int SSC { get; private set; }
            public int DWI { get; private set; }

            public SimExtensionsCount(List<string> files)
            {
                this.SM = files.Where(f => f.ToUpperInvariant().EndsWith(".SM")).Count();
                this.SSC = files.Where(f => f.ToUpperInvariant().EndsWith(".SSC")).Count();
                this.DWI = files.Where(f => f.ToUpperInvariant().EndsWith(".DWI")).Count();
            }

            public bool AnyExtension()
            {
                // True when any one extension occurs exactly once, so a folder with one .sm and
                // one .ssc still counts as a single song.
                return ((SM == 1) || (SSC == 1) || (DWI == 1));
            }

            public bool IsDamaged()
            {
                // Two or more files of any one extension make the folder Malformed, and
                // DetectSimfile checks this first: two .sm plus one .ssc gives Malformed, not Sim.
                return (SM > 1) || (SSC > 1) || (DWI > 1);
            }
        }

        /// <summary>
        /// Records a node and its parent so removal can run after the tree walk, leaving the
        /// Children lists unchanged while ForEach iterates them.
        /// </summary>
        public class DeletionInfo
        {
            public SongFolder Parent { get; set; }
            public SongFolder DeletedChild { get; set; }
        }

        #endregion

        public enum Detection
        {
            Pack = 0,
            Sim = 1,
            NoData = 2,
            Malformed = 3
        }

        public Detection Content { get; set; }
        public string Path { get; private set; }
        public List<SongFolder> Children { get; set; }
        public SongFolder Parent { get; set; }

        /// <summary>
        /// Content is set from this directory's own files before the children are built, and each
        /// child gets this node as its parent.
        /// </summary>
        public SongFolder(string path, SongFolder parent)
        {
            Children = new List<SongFolder>();

            this.Path = path;
            this.Parent = parent;
            this.Content = DetectSimfile(path);

            foreach (string d in Directory.EnumerateDirectories(path))
            {
                Children.Add(new SongFolder(d, this));
            }
        }

        /// <summary>
        /// Detects whether the directory holds a simfile, several simfiles of one kind, or none.
        /// </summary>
        public static Detection DetectSimfile(string path)
        {
            var sec = new SimExtensionsCount(Directory.EnumerateFiles(path).ToList());

            if (sec.IsDamaged())
                return Detection.Malformed;
            else if (sec.AnyExtension())
                return Detection.Sim;

                return Detection.NoData;
        }

        /// <summary>
        /// Recursively collects songs that have multiple simfiles for deletion.
        /// </summary>
        public static void DeleteMalformed(SongFolder song, List<SongFolder.DeletionInfo> deletionList)
        {
            // Children are visited before the node itself, so malformed descendants are listed
            // before a malformed ancestor; the root has no parent and is never listed.
            if (song.Children.Count != 0)
            {
                song.Children.ForEach(c => DeleteMalformed(c, deletionList));
            }
            if (song.Parent != null)
            {
                if (song.Content == Detection.Malformed)
                {
                    deletionList.Add(new DeletionInfo { Parent = song.Parent, DeletedChild = song });
                }
            }
        }

        public static void ExecuteDeletionList(List<SongFolder.DeletionInfo> deletionList)
        {
            // Entries run in list order; since descendants come before ancestors, inner folders
            // are deleted first and the later recursive delete of the ancestor still finds its
            // directory.
            foreach(var del in deletionList)
            {
                del.Parent.Children.Remove(del.DeletedChild);
                del.DeletedChild.Parent = null;
                Directory.Delete(del.DeletedChild.Path, true);
            }
        }

        public static void RemoveSongInSongRecursive(SongFolder song)
        {
            // A child is checked while its parent still has its original Content: for A/B/C all
            // Sim, C is demoted because of B, then B because of A, leaving only A as Sim.
            if (song.Children.Count != 0)
            {
                song.Children.ForEach(c => RemoveSongInSongRecursive(c));
            }
            if (song.Parent != null)
            {
                if (song.Content == Detection.Sim && song.Parent.Content == Detection.Sim)
                {
                    // The demoted folder's files stay on disk and are copied along with its outer
                    // simfile folder.
                    song.Content = Detection.NoData;
                }
            }
        }

        public static void GetPacks(SongFolder song, List<string> packs, string rootDir)
        {
            if (song.Children.Count != 0)
            {
                song.Children.ForEach(c => GetPacks(c, packs, rootDir));
            }
            if (song.Parent != null)
            {
                // A Sim folder under a NoData folder marks that parent as a pack; the extraction
                // root is excluded because its Sim children are copied as singular simfiles, and
                // Contains keeps each pack path once.
                if (song.Content == Detection.Sim && song.Parent.Content == Detection.NoData)
                {
                    if (!packs.Contains(song.Parent.Path) && song.Parent.Path != rootDir)
                    {
                        packs.Add(song.Parent.Path);
                    }
                }
            }
        }

        public static List<string> GetSingularSims(SongFolder song)
        {
            // Looks at direct children only, so when called with the root it returns the top-level
            // simfile folders.
            return song.Children.Where(c => c.Content == Detection.Sim).Select(c => c.Path).ToList();
        }
    }
}
