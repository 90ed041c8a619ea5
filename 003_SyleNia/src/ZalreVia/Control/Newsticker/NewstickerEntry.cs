/*
 * Holds a newsticker entry's type and text, which only the constructor sets; Url has a private
 * setter that nothing shown assigns.
 */
using System;

namespace ZalreVia.Control.Newsticker
{
    public class NewstickerEntry
    {
        public NewstickerEntry()
		{
		}

        public NewstickerEntry(String type, String text )
        {
            Type = type;
            Text = text;     
        }

        public String Type { get; private set; }

        public String Text { get; private set; }

        public String Url { get; private set; }
    }
}
