/*
 * Tests for SongArchive that build small zip files in a per-test temporary folder, run Process
 * against a Songs folder inside it, and check the Result message and where files land. Song
 * folders go either under their pack folder or under a folder named by the ProgramName1 app
 * setting.
 */
using System;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using SongLoader;
using Xunit;

namespace SongLoader.Tests
{
    public class SongArchiveTests : IDisposable
    {
        /// <summary>
        /// A fresh Guid per instance gives each test its own folder, because xUnit creates a new
        /// class instance for every test; Dispose removes it recursively.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "SongLoaderTests_" + Guid.NewGuid());
        private readonly string _songs;
        private readonly string _programName = ConfigurationManager.AppSettings["ProgramName1"];

        public SongArchiveTests()
        {
            // Songs is only composed here, not created, so Process receives a destination that
            // does not exist yet.
            _songs = Path.Combine(_dir, "Songs");
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Each entry gets a non-empty title line, and '/' in a name makes nested folders. The
        /// writer is disposed before the next CreateEntry because Create mode allows only one open
        /// entry at a time.
        /// </summary>
        private string Zip(string name, params string[] entries)
        {
            string path = Path.Combine(_dir, name);
            using (var zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
            {
                foreach (string entry in entries)
                {
                    using (var writer = new StreamWriter(zip.CreateEntry(entry).Open()))
                    {
                        writer.Write("#TITLE:" + entry + ";");
                    }
                }
            }
            return path;
        }

        private SongArchive Process(string archivePath)
        {
            var archive = new SongArchive(archivePath);
            archive.Process(_songs);
            return archive;
        }

        [Fact]
        public void PackAndSingleSongAreSortedAndMalformedFolderDropped()
        {
            // SongA and SongB each have one simfile plus audio, Bad has two simfiles, and Single
            // has a .dwi with a .wav, so the expected count is 3 with Bad left out.
            string pack = Zip("pack.zip",
                "Pack/SongA/a.sm", "Pack/SongA/a.ogg",
                "Pack/SongB/b.ssc", "Pack/SongB/b.mp3",
                "Pack/Bad/c.sm", "Pack/Bad/d.sm", "Pack/Bad/c.wav",
                "Single/s.dwi", "Single/s.wav");
            var archive = Process(pack);

            Assert.Equal("Success! Added 3 songs.", archive.Result);
            Assert.True(File.Exists(Path.Combine(_songs, "Pack", "SongA", "a.sm")));
            Assert.True(File.Exists(Path.Combine(_songs, "Pack", "SongB", "b.mp3")));
            Assert.False(Directory.Exists(Path.Combine(_songs, "Pack", "Bad")));
            Assert.True(File.Exists(Path.Combine(_songs, _programName, "Single", "s.dwi")));
            Assert.False(Directory.Exists(Path.Combine(_songs, "Single")));
            // FileShare.None throws if any handle to the archive is still open, so this checks
            // that Process released the file.
            File.Open(pack, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void SongAtArchiveRootGoesIntoFolderNamedAfterArchive()
        {
            // The expected folder keeps the full archive name, extension included.
            var archive = Process(Zip("root.smzip", "r.sm", "r.ogg"));

            Assert.Equal("Success! Added 1 song.", archive.Result);
            Assert.True(File.Exists(Path.Combine(_songs, _programName, "root.smzip", "r.ogg")));
        }

        [Fact]
        public void OnlyAudioFileExtensionsCountAsSongs()
        {
            // ".ogg" in the folder name and ".mp3" inside "readme.mp3.txt" are not final
            // extensions; the expected count stays 1.
            var archive = Process(Zip("mix.zip", "Mix.ogg Edition/s.sm", "Mix.ogg Edition/s.ogg", "Mix.ogg Edition/readme.mp3.txt"));

            Assert.Equal("Success! Added 1 song.", archive.Result);
        }

        [Fact]
        public void ArchiveWithoutSimfileFindsNoSongs()
        {
            var archive = Process(Zip("empty.zip", "Folder/readme.txt", "Folder/a.ogg"));

            Assert.Equal("No songs found.", archive.Result);
        }

        [Fact]
        public void UnreadableArchivesEndInTheirErrors()
        {
            string notArchive = Path.Combine(_dir, "text.zip");
            File.WriteAllText(notArchive, "not an archive");
            byte[] whole = File.ReadAllBytes(Zip("whole.zip", "Song/a.sm", "Song/a.ogg"));
            string truncated = Path.Combine(_dir, "truncated.zip");
            // Halving the bytes cuts off the zip's central directory, which sits at the end of the
            // file.
            Array.Resize(ref whole, whole.Length / 2);
            File.WriteAllBytes(truncated, whole);
            // Read from the test output folder, so the file must be copied there with the build.
            string encrypted = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "encrypted.zip");

            Assert.Equal("Error. This file format is not supported.", Process(notArchive).Result);
            Assert.Equal("Error. Cannot open the file. The archive is corrupted or encrypted with a password.", Process(truncated).Result);
            Assert.Equal("Error. This archive is encrypted with a password.", Process(encrypted).Result);
            File.Open(encrypted, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void FilePickerStartsInUsersDownloads()
        {
            // With defaultUser false, GetPath appends the enum name "Downloads" to the current
            // user's profile.
            Assert.Equal(
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads"),
                KnownFolders.GetPath(KnownFolder.Downloads, false));
        }
    }
}
