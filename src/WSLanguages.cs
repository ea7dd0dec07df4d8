/*
 * Holds the fixed table of supported languages, built once by the static constructor and keyed by
 * title in a SortedList. Each WSLanguage carries an internal code, optional codes for the Google,
 * Microsoft and SYSTRAN services, a translation tool value, and display and right-to-left flags
 * set from its title. The display list is derived from the table after it is filled, so entries
 * must be added before SetSupportedLanguagesDisplay runs. Each service code getter falls back to
 * the internal code when no service code was given.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Collections;


namespace WSLanguages
{
    public static class WSLanguages
    {
        /// <summary>
        /// Keyed by title. Iteration follows the sorted key order, not the order of the Add calls
        /// below.
        /// </summary>
        private static SortedList<string, WSLanguage> _supportedLanguages;
        /// <summary>
        /// Titles whose Display is true, in key order. Only SetSupportedLanguagesDisplay rebuilds
        /// it.
        /// </summary>
        private static List<string> _supportedLanguagesDisplay;

        /// <summary>
        /// Returns the shared list itself, so a change made through it is seen by every caller.
        /// Such a change is not reflected in SupportedLanguagesDisplay.
        /// </summary>
        public static SortedList<string, WSLanguage> SupportedLanguages
        {
            get { return _supportedLanguages; }
        }

        public static List<string> SupportedLanguagesDisplay
        {
            get { return _supportedLanguagesDisplay; }
        }



        /// <summary>
        /// Runs once, before the class is first used. Add throws on a duplicate title, which here
        /// would fail type initialization, so each key must stay unique.
        /// </summary>
        static WSLanguages()
        {
            _supportedLanguages = new SortedList<string, WSLanguage>();

            _supportedLanguages.Add("Arabic", new WSLanguage("Arabic" /*title*/, "Ar" /*code*/ , "Ar" /*googleCode*/, "ar" /*msCode*/, "ar" /*systranCode*/, WSTranslationToolType.FLUENCY));
            // With every service code null, each Code* getter returns the internal code, so
            // CodeGoogle, CodeMSTranslation and CodeSystran all give "Bn".
            _supportedLanguages.Add("Bengali", new WSLanguage("Bengali", "Bn", null, null, null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Bulgarian", new WSLanguage("Bulgarian", "Bg", null, "bg", null, WSTranslationToolType.FLUENCY));
            // The constructor's title check hides ChineseS and ChineseT from the display list.
            // Chinese shares ChineseS's codes and is the entry shown. NGramLangID maps an input
            // language of "chinese" to "ChineseS".
            _supportedLanguages.Add("ChineseS", new WSLanguage("ChineseS", "ZhS", "Zh", "zh-CHS", "zh", WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("ChineseT", new WSLanguage("ChineseT", "ZhT", "Zh", "zh-CHT", "zh", WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Chinese", new WSLanguage("Chinese", "ZhS", "Zh", "zh-CHS", "zh", WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Czech", new WSLanguage("Czech", "Cz", "Cs", "cs", "cs", WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Danish", new WSLanguage("Danish", "Da", "da", "da", "da", WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Dutch", new WSLanguage("Dutch", "Nl", "nl", "nl", "nl", WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("English", new WSLanguage("English", "En", "en", "en", "en", WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("German", new WSLanguage("German", "De", "de", "de", "de", WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Greek", new WSLanguage("Greek", "El", "el", "el", "el", WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Spanish", new WSLanguage("Spanish", "Es", "es", "es", "es", WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Farsi", new WSLanguage("Farsi", "Fa", "fa", null, null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Finnish", new WSLanguage("Finnish", "Fi", "fi", "fi", null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("French", new WSLanguage("French", "Fr", "fr", "fr", "fr", WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Hebrew", new WSLanguage("Hebrew", "He", "Iw", "he", null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Hindi", new WSLanguage("Hindi", "Hi", "hi", null, null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Croatian", new WSLanguage("Croatian", "Hr", "hr", null, null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Hungarian", new WSLanguage("Hungarian", "Hu", "hu", "hu", null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Indonesian", new WSLanguage("Indonesian", "Id", "id", null, null, WSTranslationToolType.FLUENCY));
            // Italian has no Google code, so CodeGoogle returns the internal code "It" with its
            // capital letter.
            _supportedLanguages.Add("Italian", new WSLanguage("Italian", "It", null, "it", null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Japanese", new WSLanguage("Japanese", "Jp", "Ja", "ja", null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Korean", new WSLanguage("Korean", "Ko", null, "ko", null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Mongolian", new WSLanguage("Mongolian", "Mn", null, null, null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Norwegian", new WSLanguage("Norwegian", "No", null, null, null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Pashto", new WSLanguage("Pashto", "Ps", null, null, null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Polish", new WSLanguage("Polish", "Pl", null, "pl", null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Portuguese", new WSLanguage("Portuguese", "Pt", "pt-PT", "pt", null, WSTranslationToolType.FLUENCY));
            // Romanian and Swahili are the only entries given WSTranslationToolType.GOOGLE; all
            // others use FLUENCY.
            _supportedLanguages.Add("Romanian", new WSLanguage("Romanian", "Ro", null, null, null, WSTranslationToolType.GOOGLE));
            _supportedLanguages.Add("Russian", new WSLanguage("Russian", "Ru", null, "ru", null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Slovak", new WSLanguage("Slovak", "Sk", null, null, null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Swahili", new WSLanguage("Swahili", "Sw", null, null, null, WSTranslationToolType.GOOGLE));
            _supportedLanguages.Add("Swedish", new WSLanguage("Swedish", "Sv", null, "sv", null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Tagalog", new WSLanguage("Tagalog", "Tl", null, null, null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Thai", new WSLanguage("Thai", "Thai", "Th", "th", null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Turkish", new WSLanguage("Turkish", "Tu", "Tr", null, null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Ukranian", new WSLanguage("Ukranian", "Uk", null, null, null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Urdu", new WSLanguage("Urdu", "Ur", null, null, null, WSTranslationToolType.FLUENCY));
            _supportedLanguages.Add("Vietnamese", new WSLanguage("Vietnamese", "Vi", null, null, null, WSTranslationToolType.FLUENCY));

            // Must stay after the last Add, since the display list is a snapshot of the table at
            // this point.
            SetSupportedLanguagesDisplay();
        }

        /// <summary>
        /// Rebuilds the display list from scratch. Of the 40 entries, the two hidden Chinese
        /// variants are skipped, leaving 38 titles.
        /// </summary>
        private static void SetSupportedLanguagesDisplay()
        {
            _supportedLanguagesDisplay = new List<string>();

            // Iterates in the SortedList's key order, so the display list is alphabetical by
            // title, for example Chinese, Croatian, Czech.
            foreach (KeyValuePair<string, WSLanguage> kvp in _supportedLanguages)
            {
                WSLanguage lang = kvp.Value;
                if (lang.Display)
                {
                    _supportedLanguagesDisplay.Add(lang.Title);
                }
            }
        }
    }

    /// <summary>
    /// Holds one language's title, flags, tool and codes. Only the six-argument constructor derives
    /// Display and IsRightToLeft from the title; setting Title later does not change them.
    /// </summary>
    public class WSLanguage
    {
        private string _title;
        private bool _display;
        private bool _isRightToLeft;
        private WSTranslationToolType _translationTool;
        private string _code;
        private string _codeGoogle;
        private string _codeMSTranslation;
        private string _codeSystran;

        #region properties

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public bool Display
        {
            get { return _display; }
            set { _display = value; }
        }

        public bool IsRightToLeft
        {
            get { return _isRightToLeft; }
            set { _isRightToLeft = value; }
        }

        public WSTranslationToolType TranslationTool
        {
            get { return _translationTool; }
            set { _translationTool = value; }
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// Returns the Google code when it is non-empty, and the internal code otherwise. For
        /// example, Hebrew gives "Iw", and Korean, with no Google code set, gives "Ko".
        /// CodeMSTranslation and CodeSystran follow the same rule.
        /// </summary>
        public string CodeGoogle
        {
            get
            {
                if (_codeGoogle != null && _codeGoogle != "")
                {
                    return _codeGoogle;
                }
                else
                {
                    return _code;
                }
            }
            set { _codeGoogle = value; }
        }

        public string CodeMSTranslation
        {
            get
            {
                if (_codeMSTranslation != null && _codeMSTranslation != "")
                {
                    return _codeMSTranslation;
                }
                else
                {
                    return _code;
                }
            }
            set { _codeMSTranslation = value; }
        }

        public string CodeSystran
        {
            get
            {
                if (_codeSystran != null && _codeSystran != "")
                {
                    return _codeSystran;
                }
                else
                {
                    return _code;
                }
            }
            set { _codeSystran = value; }
        }


        #endregion

        #region constructors
        /// <summary>
        /// Leaves every field at its default: Display and IsRightToLeft are false and all codes are
        /// null.
        /// </summary>
        public WSLanguage()
        {
        }



        /// <summary>
        /// Sets Display and IsRightToLeft from exact, case-sensitive title matches, so a title of
        /// "chineses" would stay displayed.
        /// </summary>
        public WSLanguage(string title, string code, string codeGoogle, string codeMSTranslation, string codeSystran, WSTranslationToolType translationTool)
        {
            _title = title;
            _display = true;
            if (_title == "ChineseS" || _title == "ChineseT")
            {
                _display = false;
            }

            _isRightToLeft = false;
            // Only these three titles are flagged right-to-left; every other title leaves the flag
            // false.
            if (_title == "Arabic" || _title == "Farsi" || _title == "Hebrew")
            {
                _isRightToLeft = true;
            }

            _code = code;
            _codeGoogle = codeGoogle;
            _codeMSTranslation = codeMSTranslation;
            _codeSystran = codeSystran;

            _translationTool = translationTool;
        }



        /// <summary>
        /// Reads only the Title column, and the other fields keep their defaults: Display is false
        /// and the code getters return null. A missing column makes the indexer throw.
        /// </summary>
        public WSLanguage(SqlDataReader _reader)
        {
            _title = _reader["Title"].ToString();
        }

        #endregion


    }
}
