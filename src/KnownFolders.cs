using System;
using System.IO;

namespace SongLoader
{
    /// <summary>
    /// Paths of the known folders in a user's profile
    /// </summary>
    public static class KnownFolders
    {
        /// <summary>
        /// The folder in the current user's profile, or in the default user's profile when
        /// defaultUser is true.
        /// </summary>
        public static string GetPath(KnownFolder knownFolder, bool defaultUser)
        {
            string profile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            if (defaultUser)
            {
                profile = Path.Combine(Path.GetDirectoryName(profile), "Default");
            }
            string folderName = knownFolder.ToString();
            if (knownFolder == KnownFolder.SavedGames)
            {
                folderName = "Saved Games";
            }
            else if (knownFolder == KnownFolder.SavedSearches)
            {
                folderName = "Searches";
            }
            return Path.Combine(profile, folderName);
        }
    }
}
