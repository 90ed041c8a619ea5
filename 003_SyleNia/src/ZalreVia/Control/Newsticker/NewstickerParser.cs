/*
 * Abstract base for newsticker parsers: parse maps raw text to lists of NewsElement keyed by
 * section tag, and the constants give the tags, display labels and separator that NewstickerLoader
 * uses.
 */
using System;
using System.Collections.Generic;

namespace ZalreVia.Control.Newsticker
{
    public abstract class NewstickerParser
    {
        public abstract Dictionary<String, IList<NewsElement>> parse(String plainData);

        public const String BREAKINGNEWS_TAG = "BN";
        public const String PROGRAM_TIP_TAG = "PT";
        public const String PROMOTION_TAG = "PR";

        public static String BN_LABEL = "BREAKING NEWS";
        public static String PT_LABEL = "PROGRAM TIPS";
        public static String PR_LABEL = "PROMOTIONS";

        public const String SEPARATOR = " +++ ";   
    }
}
