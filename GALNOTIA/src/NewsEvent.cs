/*
 * One news story of the news reader (kept in news.xml through XmlSerializer), and the XML reader
 * that lets feeds with non-RFC-822 dates load into SyndicationFeed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace GALNOTIA
{
    public class NewsEvent
    {
        public string EventId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Link { get; set; }
        public DateTime? DateTime { get; set; }
        public bool IsRead { get; set; }
        public bool IsFavourite { get; set; }
        public bool IsVisible { get; set; } = true;
        public bool IsSearchResult { get; set; }

        /// <summary>Identifies a story by its link and title, so a story read again from its feed is the same event.</summary>
        public string GetFullId()
        {
            return Link + "|" + Title;
        }
    }

    public class ExtXmlReader : XmlTextReader
    {
        private string _element;

        public ExtXmlReader(Stream stream) : base(stream)
        {
        }

        public override bool Read()
        {
            bool read = base.Read();
            if (NodeType == XmlNodeType.Element)
                _element = LocalName;
            return read;
        }

        /// <summary>RSS dates (pubDate, lastBuildDate) in any format DateTimeOffset parses are handed on as RFC 1123.</summary>
        public override string ReadString()
        {
            string text = base.ReadString();
            DateTimeOffset date;
            if ((_element == "pubDate" || _element == "lastBuildDate") &&
                DateTimeOffset.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out date))
                return date.UtcDateTime.ToString("R", CultureInfo.InvariantCulture);
            return text;
        }
    }
}
