/*
 * Lists Windows known folders; the members take default values from zero, Contacts being 0.
 */
namespace SongLoader
{
    /// <summary>
    /// Known Windows "special" folders
    /// </summary>
    public enum KnownFolder
    {
        Contacts,
        Desktop,
        Documents,
        Downloads,
        Favorites,
        Links,
        Music,
        Pictures,
        SavedGames,
        SavedSearches,
        Videos
    }
}
