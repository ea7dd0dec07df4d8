using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace WSLanguages
{
    /// <summary>
    /// Strips tags with a regex. Tag lists are names wrapped in underscores, e.g. _a_b_img_, and a
    /// null list matches nothing.
    /// </summary>
    public class HTMLParser
    {
        private Regex _tagRegex;
        private string _tagsToKeep; // e.g. "_a_b_img_br_p_div_"
        private string _tagsNotToKeepText; // e.g. "_script_object_"

        public HTMLParser()
        {
            // Instantiate a new regular expression
            _tagRegex = new Regex(@"</?(\w+)((\s+\w+(\s*=\s*(?:"".*?""|'.*?'|[^'"">\s]+))?)+\s*|\s*)/?>",
              RegexOptions.Compiled | RegexOptions.IgnoreCase);
        }

        public static string cleanSearchString(string currSearch)
        {
            // Single quotes are doubled, and the quote is not in the list below, so "it's" ends as
            // "it''s".
            currSearch = currSearch.Replace("'", "''").Trim();

            string[] markArray = { "~", "`", "|", "<", ">", ".", ";", ":", "-", "!", "+", ",", "_", "=", "?", "(", ")", "%", "$", "#", "@", "^", "&", "*", "{", "}", "[", "]", "/", "\\", "\"" };

            foreach (string s in markArray)
            {
                currSearch = currSearch.Replace(s, "");
            }

            return currSearch;
        }

        public HTMLParser(string tagsToKeep, string tagsNotToKeepText)
            : this()
        {
            _tagsToKeep = tagsToKeep;
            _tagsNotToKeepText = tagsNotToKeepText;
        }

        // gets the source and returns a stripped version
        public string RemoveHTMLTags(string sourceText)
        {
            string RetVal = "";

            int p = 0;
            int i = 0;

            // keeps track of the last tag encountered whose text
            // should not be stored (for example: script, object)
            string lastTagNotToKeepText = "";

            // Match the regular expression to the text
            for (Match m = _tagRegex.Match(sourceText); m.Success; m = m.NextMatch())
            {
                string tag = m.Groups[1].ToString().ToLower();
                i = m.Index;

                // Group 1 holds the tag name. m.Value[1] is '/' only for an end tag such as </p>.
                if (m.Value[1] == '/')
                {
                    // this is an end tag
                    if (!KeepTagText(sourceText.Substring(p, i - p), tag))
                        p = i;
                    lastTagNotToKeepText = "";
                }
                else
                {
                    // this is a start tag
                    if (!KeepTagText(sourceText.Substring(p, i - p), lastTagNotToKeepText))
                        p = i;

                    lastTagNotToKeepText = tag;
                }

                // For a kept tag, i moves past the tag's end, so the tag itself is copied along
                // with the text before it.
                if (InTagList(_tagsToKeep, tag))
                {
                    i = m.Index + m.Length;
                    lastTagNotToKeepText = "";
                }

                RetVal += sourceText.Substring(p, i - p); // keep the text that we skipped so far
                // p always marks the start of text not yet copied.
                p = m.Index + m.Length; // start again after the tag
            }

            // Trailing text is always kept when no open tag is pending. Otherwise it is dropped
            // for a listed tag or if it contains http:.
            if (lastTagNotToKeepText == "" || KeepTagText(sourceText.Substring(p, sourceText.Length - p), lastTagNotToKeepText))
                RetVal += sourceText.Substring(p);

            RetVal = RetVal.Replace("&nbsp;", " ");
            RetVal = RetVal.Replace("&quot;", "\"");
            RetVal = RetVal.Replace("&apos;", "'");
            // This is a single pass, so three spaces become two, and four also become two.
            RetVal = RetVal.Replace("  ", " ");

            return RetVal;
        }


        // returns true if tag is found in the tagList
        private bool InTagList(string tagList, string tagName)
        {
            if (tagList != null)
            {
                // The underscores stop partial matches, e.g. b does not match _br_.
                string tagNameLower = "_" + tagName + "_";
                if (tagList.Contains(tagNameLower))
                    return true;
            }
            return false;
        }

        private bool KeepTagText(string text, string tag)
        {
            if (InTagList(_tagsNotToKeepText, tag))
                return false;

            string searchTextLower = text.ToLower();
            // A segment containing http: is treated as not kept, so the text before that tag is
            // skipped.
            if (searchTextLower.Contains("http:"))
                return false;

            return true;
        }


    }

}
