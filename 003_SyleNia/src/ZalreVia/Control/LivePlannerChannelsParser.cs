/*
 * Turns an XML string whose root is a "channels" element into a list of LiveEventChannel objects,
 * one for each child element of that root. The constructor parses the text at once, so malformed
 * XML throws there rather than in Parse. Parse reads a "code" attribute and "name" and "img" child
 * elements from each child, using empty strings when they are absent, and rewrites ".png" to
 * "@2x.png" in the image URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Xml.Linq;

namespace ZalreVia.Control
{
    public class LivePlannerChannelsParser
    {
        private XDocument document;

        public LivePlannerChannelsParser(String data)
        {
            document = XDocument.Parse(data);
        }

        public IList<LiveEventChannel> Parse()
        {
            // Only the document's root element is matched here, and only if it is named
            // "channels".
            XElement channelsNode = document.Element("channels");
            return channelsNode.Elements().Select(e =>
            {
                LiveEventChannel liveEventChannel = new LiveEventChannel();
                // If reading an entry throws, the entry is still returned with whatever fields
                // were set before the failure.
                try
                {
                    liveEventChannel.Code = GetStringAttribute("code", e);
                    liveEventChannel.Name = GetStringValue("name", e);
                    liveEventChannel.ImageUrl = GetStringValue("img", e);
                    liveEventChannel.ImageUrl = liveEventChannel.ImageUrl.Replace(".png", "@2x.png");

                }
                catch (Exception ex)
                {

                }
                return liveEventChannel;
            }).ToList();
        }

        private String GetStringAttribute(String name, XElement elem)
        {
            // A missing attribute yields String.Empty rather than null, so callers can use the
            // result directly.
            return elem.Attributes().Any(a => a.Name.ToString() == name) ? elem.Attribute(name).Value : String.Empty;
        }

        private int GetIntAttribute(String name, XElement elem)
        {
            // A missing attribute yields 0; Int32.Parse throws FormatException on non-numeric
            // text.
            return elem.Attributes().Any(a => a.Name.ToString() == name) ? Int32.Parse(elem.Attribute(name).Value) : 0;
        }

        private String GetStringValue(String elemName, XElement elem)
        {
            return elem.Elements().Any(e => e.Name.ToString() == elemName) ? elem.Element(elemName).Value : String.Empty;
        }

        private int GetIntValue(String elemName, XElement elem)
        {
            // A missing child element yields 0; non-numeric element text makes Int32.Parse throw.
            return elem.Elements().Any(e => e.Name.ToString() == elemName) ? Int32.Parse(elem.Element(elemName).Value) : 0;
        }
    }

    public class LiveEventChannel
    {
        public String Name
        {
            get;
            set;
        }

        public String ImageUrl
        {
            get;
            set;
        }

        public String Code
        {
            get;
            set;
        }
    }

}
