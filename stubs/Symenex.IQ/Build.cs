// Stand-in for the host's build library, Symenex IQ: items found in the document, stored definitions and settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Symenex.IQ.Build
{
    /// <summary>
    /// An incomplete item found in the document.
    /// </summary>
    public class GroupWordsIQ
    {
        /// <summary>
        /// The document's text of the item.
        /// </summary>
        public string Text { get; set; }
    }

    /// <summary>
    /// The term definitions, stored as XML in the user's application-data folder.
    /// </summary>
    public class TermDefinitionStorage
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(TermDefinitionStorage));

        private static string FilePath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "Symenex", "IQ", "TermDefinitions.xml"); }
        }

        public List<PropertyRow> Property { get; set; } = new List<PropertyRow>();

        public IncompleteItemDataTable IncompleteItem { get; set; } = new IncompleteItemDataTable();

        /// <summary>
        /// The stored definitions, or empty ones when nothing is stored yet.
        /// </summary>
        public static TermDefinitionStorage LoadFromDisk()
        {
            if (!File.Exists(FilePath))
            {
                return new TermDefinitionStorage();
            }
            using (var stream = File.OpenRead(FilePath))
            {
                return (TermDefinitionStorage)Serializer.Deserialize(stream);
            }
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            using (var stream = File.Create(FilePath))
            {
                Serializer.Serialize(stream, this);
            }
        }

        public string GetProperty(string name, string defaultValue)
        {
            var row = Property.FirstOrDefault(x => x.Name == name);
            return row == null ? defaultValue : row.Value;
        }

        public void SetProperty(string name, string value)
        {
            Property.RemoveAll(x => x.Name == name);
            Property.Add(new PropertyRow { Name = name, Value = value });
        }
    }

    public class PropertyRow
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class IncompleteItemDataTable : List<IncompleteItemRow>
    {
        public IncompleteItemRow AddIncompleteItemRow(Guid id, string name, string text, bool bold, bool italic, bool underlined,
                                                      string fontColor, string highlightColor, bool hidden,
                                                      string enclosingBrackets, string enclosingQuotes, bool selected, string comment)
        {
            var row = new IncompleteItemRow
            {
                ID = id, Name = name, Text = text, Bold = bold, Italic = italic, Underlined = underlined,
                FontColor = fontColor, HighlightColor = highlightColor, Hidden = hidden,
                EnclosingBrackets = enclosingBrackets, EnclosingQuotes = enclosingQuotes, Selected = selected, Comment = comment
            };
            Add(row);
            return row;
        }
    }

    public class IncompleteItemRow
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underlined { get; set; }
        public string FontColor { get; set; }
        public string HighlightColor { get; set; }
        public bool Hidden { get; set; }
        public string EnclosingBrackets { get; set; }
        public string EnclosingQuotes { get; set; }
        public bool Selected { get; set; }
        public string Comment { get; set; }
    }

    namespace IncompleteItems.Settings
    {
        /// <summary>
        /// The markers that the context menu offers for marking a selection incomplete.
        /// </summary>
        public class IncompleteItemSettings
        {
            public List<IncompleteItem> IncompleteItems { get; } = new List<IncompleteItem>();
        }

        public class IncompleteItem
        {
            public bool ShowOnMenu { get; set; }
            /// <summary>
            /// The marker as WordML runs or as plain text.
            /// </summary>
            public string Marker { get; set; }
            public bool Repeatable { get; set; }
            public string StartingPattern { get; set; }
            public string EndingPattern { get; set; }
        }
    }
}
