/*
 * Returns a fixed result whatever plainData holds: a new dictionary whose only entry is
 * BREAKINGNEWS_TAG mapped to null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ZalreVia.Connection;


namespace ZalreVia.Control.Newsticker {
    public class HardcodedNewstickerParser : NewstickerParser {
        public HardcodedNewstickerParser() {
        }

        public override Dictionary<String, IList<NewsElement>> parse(string plainData) {
            var resultHashtable = new Dictionary<String, IList<NewsElement>>();
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("Something interesting").Append(SEPARATOR).Append("Something more interesting").Append(SEPARATOR).Append("Something completely different").Append(SEPARATOR);
            // Callers that read the breaking-news entry receive null rather than an empty list.
            resultHashtable[BREAKINGNEWS_TAG] = null;
            return resultHashtable;
        }
    }
}
