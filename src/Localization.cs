/*
 * Supplies the loader's user-interface strings in English or Polish through a single shared
 * instance. On first use it reads the Language setting and three program-name settings from the
 * application configuration. It picks a language, then fills one lookup table that maps fixed
 * English phrases to the text to display. The other code asks Instance.Text for a phrase by its
 * English key.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Configuration;

namespace SongLoader
{
    public sealed class Localization
    {
        /// <summary>
        /// An explicit static constructor, even an empty one, stops the type from being marked
        /// beforefieldinit. The instance below is then created on the first access to a static
        /// member rather than at an earlier point the runtime chooses.
        /// </summary>
        static Localization()
        {
        }

        /// <summary>
        /// Building this object also runs the instance field initializers below before the
        /// constructor body, so the program names are already read when the tables are built.
        /// </summary>
        private static readonly Localization instance = new Localization();
        /// <summary>
        /// A missing key yields null. Concatenating null into a string adds nothing, so a message
        /// would just lack the name. English text uses ProgramName1, and Polish text uses
        /// ProgramName2 and ProgramName4.
        /// </summary>
        private string _programName1 = ConfigurationManager.AppSettings["ProgramName1"];
        private string _programName2 = ConfigurationManager.AppSettings["ProgramName2"];
        private string _programName4 = ConfigurationManager.AppSettings["ProgramName4"];
        private string lang = null;
        public Dictionary<string, string> Text = null;
        private Localization()
        {
            // The value is compared case-sensitively. For example, "PL" or "Auto" skip both checks
            // below and end up with the English table.
            lang = ConfigurationManager.AppSettings["Language"];
            if (lang == null)
            {
                lang = "en";
            }
            if (lang != null && lang == "auto")
            {
                // InstalledUICulture is the language the operating system was installed with, not
                // the current user's display setting. Only an exact "pl-PL" selects Polish.
                CultureInfo info = CultureInfo.InstalledUICulture;
                if (info.Name == "pl-PL")
                {
                    lang = "pl";
                } else {
                    lang = "en";
                }
            }
            // Any value other than exactly "pl", such as "de", falls through to the English table.
            if (lang == "pl")
            {
                // Both tables have the same keys, so a lookup that works in one language works in
                // the other. "Archives" holds a file-dialog filter in description|patterns form.
                // "Success! Added " and " songs." are halves wrapped around a count: 3 becomes
                // "Pomyślnie dodano piosenek: 3.". One song has its own whole-message key.
                Text = new Dictionary<string, string>
                {
                    { "File", "Plik" },
                    { "Progress", "Postęp" },
                    { "Add new songs to", "Dodaj nowe piosenki do " + _programName2 },
                    { "Archives", "Archiwa (*.zip;*.rar;*.7z;*.smzip)|*.zip;*.rar;*.7z;*.smzip" },
                    { "Failed to locate. Please launch the game manually.", "Nie znaleziono plików " + _programName2 + ". Proszę uruchomić grę ręcznie." },
                    { "Failed to locate. Please reinstall.", "Nie znaleziono plików " + _programName2 + ". Proszę zainstalować aplikację jeszcze raz. Ten program zadziała tylko z wersją od firmy SOLVERIO." },
                    { "Song folder not writable.", "Brak uprawnień do zapisu w folderze z piosenkami. Jeżeli zainstalowano " + _programName4 + " w folderze Program Files, to należy uruchomić tę aplikację jako administrator aby móc dodawać piosenki." },
                    { "No drag and drop.", "Program działa z uprawnieniami administratora. Przeciąganie piosenek do tego okna nie będzie możliwe." },
                    { "1. Download additional songs from a website", "1. Ściągnij dodatkowe piosenki z Internetu" },
                    { "Download songs", "Ściągnij piosenki" },
                    { "2. Add new songs to", "2. Dodaj nowe piosenki do " + _programName2 },
                    { "Drag the new songs here", "Przeciągnij piosenki tutaj" },
                    { "or", "lub" },
                    { "Click here to select new songs", "Kliknij tutaj, aby wybrać piosenki" },
                    { "3. Watch the progress here", "3. Sprawdź postęp instalacji w tym oknie" },
                    { "4. Add more songs or lanuch the game", "4. Dodaj kolejne piosenki lub uruchom grę" },
                    { "Start", "Uruchom " + _programName4 },
                    { "Please wait.", "Proszę czekać." },
                    { "Installing...", "Instalowanie..." },
                    { "No songs found.", "Nie znaleziono piosenek." },
                    { "Success! Added 1 song.", "Pomyślnie dodano piosenek: 1." },
                    { "Success! Added ", "Pomyślnie dodano piosenek: " },
                    { " songs.", "." },
                    { "Error. ", "Błąd. " },
                    { "This archive is encrypted with a password.", "To archiwum jest zaszyfrowane hasłem." },
                    { "This file format is not supported.", "Ten format archiwum nie jest obsługiwany." },
                    { "Cannot open the file. The archive is corrupted or encrypted with a password.", "Nie można otworzyć pliku. Archiwum jest uszkodzone lub zaszyfrowane hasłem." },
                    { "Failed to add the songs.", "Nie udało się dodać piosenek." },
                };
            } else {
                // The English values mostly repeat their keys, except where a program name is
                // appended. Keys must stay identical to the Polish table, because the dictionary
                // indexer throws KeyNotFoundException for an absent key.
                Text = new Dictionary<string, string>
                {
                    { "File", "File" },
                    { "Progress", "Progress" },
                    { "Add new songs to", "Add new songs to " + _programName1 },
                    { "Archives", "Archives (*.zip;*.rar;*.7z;*.smzip)|*.zip;*.rar;*.7z;*.smzip" },
                    { "Failed to locate. Please launch the game manually.", "Failed to locate " + _programName1 + ". Please launch the game manually." },
                    { "Failed to locate. Please reinstall.", "Failed to locate " + _programName1 + ". Please reinstall the application. This loader will work only with the SOLVERIO version of the game." },
                    { "Song folder not writable.", "No permissions to write to the songs folder. If " + _programName1 + " is installed in the Program Files folder, you need to run this loader as administrator to be able to add new songs." },
                    { "No drag and drop.", "The loader is running with administrator permissions. It will not be possible to drag & drop songs into this window." },
                    { "1. Download additional songs from a website", "1. Download additional songs from a website" },
                    { "Download songs", "Download songs" },
                    { "2. Add new songs to", "2. Add new songs to " + _programName1 },
                    { "Drag the new songs here", "Drag the new songs here" },
                    { "or", "or" },
                    { "Click here to select new songs", "Click here to select new songs" },
                    { "3. Watch the progress here", "3. Watch the progress here" },
                    { "4. Add more songs or lanuch the game", "4. Add more songs or lanuch the game" },
                    { "Start", "Start " + _programName1 },
                    { "Please wait.", "Please wait." },
                    { "Installing...", "Installing..." },
                    { "No songs found.", "No songs found." },
                    { "Success! Added 1 song.", "Success! Added 1 song." },
                    { "Success! Added ", "Success! Added " },
                    { " songs.", " songs." },
                    { "Error. ", "Error. " },
                    { "This archive is encrypted with a password.", "This archive is encrypted with a password." },
                    { "This file format is not supported.", "This file format is not supported." },
                    { "Cannot open the file. The archive is corrupted or encrypted with a password.", "Cannot open the file. The archive is corrupted or encrypted with a password." },
                    { "Failed to add the songs.", "Failed to add the songs." },
                };
            }
        }

        /// <summary>
        /// Every caller gets the same object, so Text is shared. Replacing or editing that public
        /// dictionary changes the strings for the whole program. The runtime runs the type
        /// initializer only once, so no lock is needed here.
        /// </summary>
        public static Localization Instance
        {
            get {
                return instance;
            }
        }
    }
}
