namespace Zaltabex.OutlookTodoPane
{
    using Microsoft.Office.Interop.Outlook;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Singleton cache of category colours, keyed first by store ID and then by category name. The
    /// pseudo store "Fallback" holds the session-wide categories.
    /// </summary>
    public class CategoryCache
    {
        public static CategoryCache Instance
        {
            get { return Nested.Instance; }
        }

        public static void LoadCache()
        {
            Nested.Instance.Load();
        }

        public static Color GetColorFromName(string storeId, string name, Color defaultColor)
        {
            return Nested.Instance.GetColor(storeId, name, defaultColor);
        }

        /// <summary>
        /// Filled only by Load, which clears it first. GetColor reads it without a lock.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, OutlookCatagory>> StoreCache = new Dictionary<string, Dictionary<string, OutlookCatagory>>();

        private CategoryCache()
        {
        }

        /// <summary>
        /// A category name met twice makes Add throw, and the catch then keeps only the categories
        /// added before it. A null collection gives an empty dictionary.
        /// </summary>
        private Dictionary<string, OutlookCatagory> LoadCategories(Categories categories)
        {
            Dictionary<string, OutlookCatagory> cache = new Dictionary<string, OutlookCatagory>();
            try
            {
                if (categories != null)
                {
                    foreach (Category category in categories)
                    {
                        OutlookCatagory cat = new OutlookCatagory(category.CategoryID, category.Name, category.Color);
                        cache.Add(cat.Name, cat);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            return cache;
        }

        /// <summary>
        /// "Fallback" reads the session categories, and any other key is treated as a store ID. A
        /// store that cannot be resolved is left out of the cache, so lookups for it fall through
        /// to the fallback.
        /// </summary>
        private void LoadStoreCategories(string storeId, string folderName)
        {
            try
            {
                Categories storeCategories = null;
                if (storeId == "Fallback")
                {
                    storeCategories = Globals.ThisAddIn.Application.Session.Categories;
                }
                else
                {
                    Store store = Globals.ThisAddIn.Application.Session.GetStoreFromID(storeId);
                    if (store != null)
                        storeCategories = store.Categories;
                }
                if (storeCategories != null)
                {
                    var cache = LoadCategories(storeCategories);
                    // Add throws if the key is already present. Load avoids this by clearing the
                    // cache first and deduplicating the keys.
                    StoreCache.Add(storeId, cache);
                }
            }
            catch (System.Exception ex)
            {
                ErrorLogger.Log(new System.ApplicationException(string.Concat("Error loading categories for ", folderName, " in store ", storeId), ex));
            }
        }

        /// <summary>
        /// Collects the distinct store IDs from the appointment and task folders, then rebuilds the
        /// whole cache. For a store ID seen more than once, the first folder name wins, and that
        /// name is only used in error messages.
        /// </summary>
        private void Load()
        {
            Dictionary<string, string> folderNameLookup = new Dictionary<string, string>();
            try
            {
                // Added first so the session-wide categories are always loaded, even with no
                // configured folders.
                folderNameLookup.Add("Fallback", "Fallback");
                if (SettingsStore.Instance.AppointmentFolders != null)
                {
                    foreach (OutlookFolderItem folderItem in SettingsStore.Instance.AppointmentFolders)
                    {
                        if (!string.IsNullOrEmpty(folderItem.StoreId) && !folderNameLookup.ContainsKey(folderItem.StoreId))
                            folderNameLookup.Add(folderItem.StoreId, folderItem.Name);
                    }
                }
                if (SettingsStore.Instance.TaskFolders != null)
                {
                    foreach (OutlookFolderItem folderItem in SettingsStore.Instance.TaskFolders)
                    {
                        if (!string.IsNullOrEmpty(folderItem.StoreId) && !folderNameLookup.ContainsKey(folderItem.StoreId))
                            folderNameLookup.Add(folderItem.StoreId, folderItem.Name);
                    }
                }
                // Cleared after the key list is built and before reloading, so no store ID from an
                // earlier load is left behind.
                StoreCache.Clear();
                foreach (var kvp in folderNameLookup)
                {
                    LoadStoreCategories(kvp.Key, kvp.Value);
                }
            }
            catch (System.Exception ex)
            {
                ErrorLogger.Log(ex);
            }
        }

        /// <summary>
        /// A null or empty store ID maps to "Fallback". A category stored as White is treated as
        /// having no colour and yields defaultColor.
        /// </summary>
        private Color GetColor(string storeId, string name, Color defaultColor)
        {
            var storeKey = string.IsNullOrEmpty(storeId) ? "Fallback" : storeId;
            try
            {
                string catName = name;
                // A value may list several categories separated by ';'. Only the first is used,
                // e.g. "Red;Blue" looks up "Red".
                if (!string.IsNullOrEmpty(catName) && catName.Contains(";"))
                {
                    catName = catName.Substring(0, catName.IndexOf(";"));
                }
                if (StoreCache != null)
                {
                    // A null catName makes ContainsKey throw, and the catch then returns
                    // defaultColor.
                    if (StoreCache.ContainsKey(storeKey) && StoreCache[storeKey].ContainsKey(catName))
                        return StoreCache[storeKey][catName].Color == Color.White ? defaultColor : StoreCache[storeKey][catName].Color;
                    else if (StoreCache.ContainsKey("Fallback") && StoreCache["Fallback"].ContainsKey(catName))
                        return StoreCache["Fallback"][catName].Color == Color.White ? defaultColor : StoreCache["Fallback"][catName].Color;

                    return defaultColor;
                }
            }
            catch (System.Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            return defaultColor;
        }

        /// <summary>
        /// The empty static constructor keeps the instance from being created before Nested is
        /// first used. The CLR makes its creation thread-safe.
        /// </summary>
        private class Nested
        {
            internal static readonly CategoryCache Instance = new CategoryCache();

            static Nested()
            {
            }
        }
    }
}
