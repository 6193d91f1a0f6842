/*
 * Holds a folder reference made of a name, entry and store ids, a color and filter text, and turns
 * it to and from text in two ways. XML serialization writes the color as an HTML color string
 * through FolderColorHtml and skips the error state. ToString and FromString use a
 * semicolon-separated form of name, entry id, store id and ARGB integer.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace Zaltabex.OutlookTodoPane
{
    public class OutlookFolderItem
    {
        public string Name { get; set; }
        public string EntryId { get; set; }
        public string StoreId { get; set; }
        public string FilterText { get; set; }
        /// <summary>
        /// The error state exists only at runtime and is never written to XML.
        /// </summary>
        [XmlIgnore]
        public bool HasErrors { get; set; }
        [XmlIgnore]
        public Exception LastException { get; set; }
        [XmlIgnore]
        public Color FolderColor { get; set; }
        [XmlElement("FolderColor")]
        public string FolderColorHtml
        {
            get {
                return ColorTranslator.ToHtml(FolderColor);
            }
            set {
                FolderColor = ColorTranslator.FromHtml(value);
            }
        }

        public OutlookFolderItem()
        {
        }

        public OutlookFolderItem(string name, string entryId, string storeId, Color folderColor, string filterText = null) : this()
        {
            this.Name = name;
            this.EntryId = entryId;
            this.StoreId = storeId;
            this.FolderColor = folderColor;
            this.FilterText = filterText;
        }

        public override string ToString()
        {
            // FilterText is left out, so it is lost when this text is read back with FromString.
            return $"{this.Name};{this.EntryId};{this.StoreId};{this.FolderColor.ToArgb()}";
        }

        public static OutlookFolderItem FromString(string stringData)
        {
            // Null or empty input throws, unlike malformed input, which returns null.
            if (string.IsNullOrEmpty(stringData)) throw new ArgumentNullException("stringData");

            try
            {
                var split = stringData.Split(';');
                // A three-part string such as "a;b;c" carries no color and gets white.
                if (split.Length == 3)
                {
                    return new OutlookFolderItem(split[0], split[1], split[2], Color.White);
                }

                if (split.Length == 4)
                {
                    // A non-numeric fourth part makes int.Parse throw, which is logged and yields
                    // null, as does any other part count.
                    return new OutlookFolderItem(split[0], split[1], split[2], Color.FromArgb(int.Parse(split[3])));
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }

            return null;
        }
    }
}
