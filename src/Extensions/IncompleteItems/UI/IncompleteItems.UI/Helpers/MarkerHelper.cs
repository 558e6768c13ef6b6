namespace Symenex.IncompleteItems.UI.Helpers
{
    /// <summary>
    /// Contains a set of helper methods for markers.
    /// </summary>
    public static class MarkerHelper
    {
        /// <summary>
        /// With a &lt;/w:t&gt; tag, the text inside the first &lt;w:t&gt; is added twice more, e.g.
        /// &lt;w:t&gt;[&lt;/w:t&gt; becomes &lt;w:t&gt;[[[&lt;/w:t&gt;; without one, the whole
        /// string is tripled, e.g. ab becomes ababab.
        /// </summary>
        public static string GetMarkerWithThreeCharactersAsRuns(string singleMarkerAsRuns)
        {
            // get the index of the end tag for text
            var endMarkerIndex = singleMarkerAsRuns.IndexOf("</w:t>", System.StringComparison.Ordinal);

            // if a text end tag was found,
            if (endMarkerIndex != -1)
            {
                // get the starting marker index
                var startMarkerIndex = singleMarkerAsRuns.IndexOf("<w:t>", System.StringComparison.Ordinal);
                // get the actual marker between.
                var actualBrackets = singleMarkerAsRuns.Substring(startMarkerIndex + "<w:t>".Length, endMarkerIndex - (startMarkerIndex + "<w:t>".Length));
                // and insert the bracket between.
                singleMarkerAsRuns = singleMarkerAsRuns.Insert(endMarkerIndex, actualBrackets + actualBrackets);
            }
            else
            {
                // otherwise it was just plain text, so we can copy the text and append it repeatetively to the end.
                singleMarkerAsRuns = singleMarkerAsRuns + singleMarkerAsRuns + singleMarkerAsRuns;
            }
            return singleMarkerAsRuns;
        }
    }
}
