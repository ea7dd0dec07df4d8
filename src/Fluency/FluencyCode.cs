/*
 * Translates text from many source languages into English by eating the input string from the
 * front and looking pieces up in SQL Server dictionary tables. TranslateText resets the shared
 * _text and _translatedText fields and dispatches on a language-pair code. Space-delimited
 * languages try a phrase of six down to two words, then the single word by exact match, then
 * shorter prefixes by LIKE match. Japanese and Chinese match the longest run of up to ten
 * characters, and Korean splits a word into known pieces and verb endings. Helpers both shorten
 * _text and append to _translatedText, so the order of calls inside each loop decides what is
 * consumed and what is emitted. Words with no exact match are counted in per-language list tables
 * through a separate connection.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;

namespace WSLanguages.Fluency
{
    /// <summary>
    /// Holds the state of one translation. The input being consumed and the output being built live
    /// in fields rather than being passed between methods. Every parsing helper reads and changes
    /// them, so two translations running on one instance at the same time would mix their input and
    /// output.
    /// </summary>
    public class FluencyCode
    {
        /// <summary>
        /// Longest phrase, in words, that the phrase loops try first. Each loop counts down from
        /// this value to two, so with 6 the lookups are 6, 5, 4, 3 and 2 words before a single word
        /// is handled on its own.
        /// </summary>
        private int _parseWordCount = 6;

        /// <summary>
        /// Holds the input that is still unconsumed. Every helper removes what it handled from the
        /// front, and each translation loop ends when the length reaches zero.
        /// </summary>
        private string _text;  //Text to convert
        /// <summary>
        /// Collects the output by appending. TranslateText clears it, and helpers such as
        /// GetSingleWord, WordSymbolRemover and FrenchContractionHandler append spaces, symbols and
        /// glosses to it directly, not only the translator loops.
        /// </summary>
        private string _translatedText;    //Translated Text
        /// <summary>
        /// Receives quote-doubled phrases from ParseEnglishQuery and ParseQuerySwitch. Only
        /// ForeignEnTran creates the list, so it has to exist before either of those methods adds
        /// to it.
        /// </summary>
        private List<string> _queryList;

        /// <summary>
        /// Translates Russian one unit per pass: a phrase of six down to two words, else the next
        /// word by exact match, else its root form from RuSuffixCheck, else shrinking prefixes by
        /// LIKE match, else the word as written. Each pass ends by cutting subPointer characters,
        /// the cleaned word length, from _text. When a phrase matched, ParseSwitch has already cut
        /// it and subPointer stays zero. Empty input ends after one pass, because ParseSwitch
        /// reports true when nothing is left and the end test then finds _text empty.
        /// </summary>
        private void RuEnTran()
        {
            string sub = "";
            // _holder receives each lookup result. _holder2 keeps the cleaned word so it can be
            // restored after RuSuffixCheck rewrites sub, and so it can be written unchanged when
            // every lookup fails.
            string _holder = "";
            string _holder2 = "";
            string dict = "RuEn";
            string leng = "Russian";
            // wordPointer is the length of the prefix handed to the LIKE lookup; it drops by one
            // on each failed attempt. subPointer is how many characters of _text this pass owns.
            int wordPointer = 0;
            int subPointer = 0;
            // Counts LIKE attempts for the current word. Russian allows six attempts, while the
            // other space-delimited translators allow five.
            int failsafe = 0;
            int _j;
            // exit marks the current unit as handled, which skips all later stages of the pass.
            // exit1 ends the whole loop once _text is empty.
            bool exit = false;
            bool exit1 = false;

            // Turns ASCII apostrophes into ´ and removes trailing spaces before any parsing
            // starts. The cleaned value replaces _text.
            _text = SourceCleaner(_text);

            while (!exit1)
            {
                _holder = "";
                subPointer = 0;
                // Tries phrases from _parseWordCount words down to two and stops at the first hit,
                // which ParseSwitch has already written and cut from _text. The loop leaves exit
                // true on a hit, and that skips the word stages below.
                for (_j = _parseWordCount; !exit && _j > 1; _j-- )
                    exit = ParseSwitch(dict, leng, _j);

                if (!exit)
                {
                    // GetSingleWord also writes leading spaces and newlines to the output as
                    // spaces. This keeps the spacing between words even though the word lookup
                    // never sees it.
                    sub = GetSingleWord();
                    // Leading characters found in the SpecialSub table are copied to the output
                    // and removed from both the word and _text. This keeps the two in step before
                    // the word length is measured.
                    sub = WordSymbolRemover(sub);

                    // Trailing SpecialSub characters are taken off the word only. They stay in
                    // _text after the word is cut, so the next pass meets them as leading symbols
                    // and writes them out. The length check keeps the last-character read in
                    // range.
                    if (sub.Length > 0)
                        sub = WordSymbolRemoverEnd(sub);
                    // A word made only of symbols has already been written out character by
                    // character, so the pass ends without a lookup and cuts nothing more.
                    if (sub.Length == 0)
                        exit = true;

                    // The amount cut from _text at the end of the pass is the cleaned word length.
                    // Leading symbols were already removed from _text, and trailing ones are meant
                    // to stay.
                    subPointer = sub.Length;

                    wordPointer = subPointer;
                    // Keeps the cleaned word, because both RuSuffixCheck and the prefix loop
                    // change sub.
                    _holder2 = sub;
                    if (!exit)
                    {
                        // Exact lookup of the whole word in the Russian column of RuEn. An empty
                        // result means no row, so the pass moves on to the suffix rule.
                        _holder = ExactMatch("Gloss", dict, leng, sub);
                        if (_holder != "")
                        {
                            _translatedText += _holder;
                            exit = true;
                        }
                    }
                }
                // Second try: rewrite an inflected ending into a dictionary form and look that
                // form up exactly. For example, читаю is looked up as читать.
                if (!exit)
                {
                    sub = RuSuffixCheck(sub);
                    _holder = ExactMatch("Gloss", dict, leng, sub);
                    if (_holder != "")
                    {
                        _translatedText += _holder;
                        exit = true;
                    }
                }
                if (!exit)
                {
                    // Restores the word as it was typed. The unknown-word record and the prefix
                    // search then work from the real word, not from the guessed root.
                    sub = _holder2;
                    if (sub.Length > 1)
                    {
                        // Records the unmatched word in RuList, either inserting it or raising its
                        // count. It then drops the last character, so the first LIKE attempt is
                        // one character shorter than the form that already failed exactly. A
                        // one-letter word is not recorded and is searched as it is.
                        DictBuilderAdd(sub, "RuList", leng);
                        wordPointer = wordPointer - 1;
                        sub = sub.Substring(0, wordPointer);
                    }
                    // Prefix search in which each miss trims one more character. For an
                    // eight-letter word the prefixes tried have 7, 6, 5, 4, 3 and 2 letters. The
                    // sixth miss sets failsafe to 6, and the original word is then written
                    // unchanged.
                    while (!exit)
                    {
                        _holder = FuzzyMatch("Gloss", dict, leng, sub);
                        failsafe++;
                        if (_holder != "")
                        {
                            _translatedText += _holder;
                            exit = true;
                        }
                        else if (failsafe == 6 || sub.Length < 2)
                        {
                            _translatedText += _holder2;
                            exit = true;
                        }
                        else
                        {
                            wordPointer = wordPointer - 1;
                            sub = sub.Substring(0, wordPointer);
                        }
                    }
                }
                // Resets the per-pass flags. The phrase loop of the next pass only runs while exit
                // is false.
                exit = false;
                failsafe = 0;
                // Cuts the word from the front of _text. After a phrase match or a symbol-only
                // word subPointer is zero, so nothing more is removed.
                _text = _text.Remove(0, subPointer);
                if (_text.Length == 0)
                    exit1 = true;
            }
        }

        /// <summary>
        /// Applies rules to suffixes and attempts to find the root of a word.
        /// </summary>
        /// <param name="_sub">A single word.</param>
        /// <returns>The alternate root of a word.</returns>
        private string RuSuffixCheck(string _sub)
        {
            string sub = _sub;
            string cut;
            bool exit = false;
            int _i;

            // Sets the longest ending to compare: six characters, or one less than the word for
            // shorter words. A short word therefore always keeps at least its first letter as a
            // stem. A one-letter or empty word gives zero or less, the loop never runs, and the
            // word is returned unchanged.
            if (sub.Length < 6)
                _i = sub.Length - 1;
            else
                _i = 6;

            // Compares the last _i characters against the table, longest first. A six-letter
            // ending such as аешься is therefore tested before the shorter ешься. The first match
            // rewrites the word and stops the loop.
            while (!exit && _i > 0)
            {

                // Keeps only the last _i characters. For читаю with _i = 2 this gives аю.
                cut = sub.Remove(0, sub.Length - _i);
                _i = _i - 1;

                // Each case strips part of the matched ending and appends a verb ending in ть or
                // ться, or an adjective ending in ый or ий. Worked case: читаю has five letters,
                // so endings of 4, 3 and 2 letters are tried. итаю and таю match nothing, but аю
                // matches; one letter is removed and ть appended, giving читать.
                switch (cut)
                {
                    case "аюсь":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "аешься":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "ается":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "аетесь":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "аемся":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "аются":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "аю":
                        sub = sub.Remove(sub.Length - 1, 1);
                        sub = sub + "ть";
                        exit = true;
                        break;

                    case "аешь":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ть";
                        exit = true;
                        break;

                    // Several cases remove fewer characters than the ending they matched and keep
                    // its first letter in the stem. For делает, the six-letter whole word, then
                    // елает and лает miss, and ает matches. Two letters are removed and ть
                    // appended, giving делать.
                    case "ает":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ть";
                        exit = true;
                        break;

                    case "аете":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ть";
                        exit = true;
                        break;

                    case "аем":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ть";
                        exit = true;
                        break;

                    case "ают":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ть";
                        exit = true;
                        break;

                    case "яюсь":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "яешься":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "яется":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "яетесь":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "яемся":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "яются":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "яю":
                        sub = sub.Remove(sub.Length - 1, 1);
                        sub = sub + "ть";
                        exit = true;
                        break;

                    case "яешь":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ть";
                        exit = true;
                        break;

                    case "яет":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ть";
                        exit = true;
                        break;

                    case "яете":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ть";
                        exit = true;
                        break;

                    case "яем":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ть";
                        exit = true;
                        break;

                    case "яют":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ть";
                        exit = true;
                        break;

                    case "юсь":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "иться";
                        exit = true;
                        break;

                    case "ишься":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "ится":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ься";
                        exit = true;
                        break;

                    case "итесь":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ься";
                        exit = true;
                        break;

                    case "имся":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "ятся":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "иться";
                        exit = true;
                        break;

                    case "ю":
                        sub = sub.Remove(sub.Length - 1, 1);
                        sub = sub + "ить";
                        exit = true;
                        break;

                    case "ишь":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ть";
                        exit = true;
                        break;

                    case "ит":
                        sub = sub + "ь";
                        exit = true;
                        break;

                    case "ите":
                        sub = sub.Remove(sub.Length - 1, 1);
                        sub = sub + "ь";
                        exit = true;
                        break;

                    case "им":
                        sub = sub.Remove(sub.Length - 1, 1);
                        sub = sub + "ть";
                        exit = true;
                        break;

                    case "ят":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ить";
                        exit = true;
                        break;

                    case "еюсь":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "еешься":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "еется":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "еетесь":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "еемся":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "еются":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "ею":
                        sub = sub.Remove(sub.Length - 1, 1);
                        sub = sub + "ть";
                        exit = true;
                        break;

                    case "еешь":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ть";
                        exit = true;
                        break;

                    case "еет":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ть";
                        exit = true;
                        break;

                    case "еете":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ть";
                        exit = true;
                        break;

                    case "еем":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ть";
                        exit = true;
                        break;

                    case "еют":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ть";
                        exit = true;
                        break;

                    case "оюсь":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "ыться";
                        exit = true;
                        break;

                    case "оешься":
                        sub = sub.Remove(sub.Length - 6, 6);
                        sub = sub + "ыться";
                        exit = true;
                        break;

                    case "оется":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "ыться";
                        exit = true;
                        break;

                    case "оетесь":
                        sub = sub.Remove(sub.Length - 6, 6);
                        sub = sub + "ыться";
                        exit = true;
                        break;

                    case "оемся":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "ыться";
                        exit = true;
                        break;

                    case "оются":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "ыться";
                        exit = true;
                        break;

                    case "ою":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ыть";
                        exit = true;
                        break;

                    case "оешь":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "ыть";
                        exit = true;
                        break;

                    case "оет":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ыть";
                        exit = true;
                        break;

                    case "оете":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "ыть";
                        exit = true;
                        break;

                    case "оем":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ыть";
                        exit = true;
                        break;

                    case "оют":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ыть";
                        exit = true;
                        break;

                    case "уюсь":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "оваться";
                        exit = true;
                        break;

                    case "уешься":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "оваться";
                        exit = true;
                        break;

                    case "уется":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "оваться";
                        exit = true;
                        break;

                    case "уетесь":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "оваться";
                        exit = true;
                        break;

                    case "уемся":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "оваться";
                        exit = true;
                        break;

                    case "уются":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "оваться";
                        exit = true;
                        break;

                    case "уешь":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "овать";
                        exit = true;
                        break;

                    case "ует":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "овать";
                        exit = true;
                        break;

                    case "уете":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "овать";
                        exit = true;
                        break;

                    case "уем":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "овать";
                        exit = true;
                        break;

                    case "уют":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "овать";
                        exit = true;
                        break;

                    case "ешься":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "оться";
                        exit = true;
                        break;

                    case "ется":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "оться";
                        exit = true;
                        break;

                    case "етесь":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "оться";
                        exit = true;
                        break;

                    case "емся":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "оться";
                        exit = true;
                        break;

                    case "ются":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "оться";
                        exit = true;
                        break;

                    case "ешь":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "оть";
                        exit = true;
                        break;

                    case "ет":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "оть";
                        exit = true;
                        break;

                    case "ете":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "оть";
                        exit = true;
                        break;

                    case "ем":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "оть";
                        exit = true;
                        break;

                    case "ют":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "оть";
                        exit = true;
                        break;

                    case "плюсь":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "аться";
                        exit = true;
                        break;

                    case "плешься":
                        sub = sub.Remove(sub.Length - 6, 6);
                        sub = sub + "аться";
                        exit = true;
                        break;

                    case "плется":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "аться";
                        exit = true;
                        break;

                    case "плетесь":
                        sub = sub.Remove(sub.Length - 6, 6);
                        sub = sub + "аться";
                        exit = true;
                        break;

                    case "племся":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "аться";
                        exit = true;
                        break;

                    case "плются":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "аться";
                        exit = true;
                        break;

                    case "плю":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ать/ить";
                        exit = true;
                        break;

                    case "плешь":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "ать";
                        exit = true;
                        break;

                    case "плет":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ать";
                        exit = true;
                        break;

                    case "плете":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "ать";
                        exit = true;
                        break;

                    case "плем":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ать";
                        exit = true;
                        break;

                    case "плют":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ать";
                        exit = true;
                        break;

                    case "млюсь":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "аться";
                        exit = true;
                        break;

                    case "млешься":
                        sub = sub.Remove(sub.Length - 6, 6);
                        sub = sub + "аться";
                        exit = true;
                        break;

                    case "млется":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "аться";
                        exit = true;
                        break;

                    case "млетесь":
                        sub = sub.Remove(sub.Length - 6, 6);
                        sub = sub + "аться";
                        exit = true;
                        break;

                    case "млемся":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "аться";
                        exit = true;
                        break;

                    case "млются":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "аться";
                        exit = true;
                        break;

                    case "млю":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ать/ить";
                        exit = true;
                        break;

                    case "млешь":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "ать";
                        exit = true;
                        break;

                    case "млет":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ать";
                        exit = true;
                        break;

                    case "млете":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "ать";
                        exit = true;
                        break;

                    case "млем":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ать";
                        exit = true;
                        break;

                    case "млют":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ать";
                        exit = true;
                        break;

                    case "блюсь":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "аться";
                        exit = true;
                        break;

                    case "блешься":
                        sub = sub.Remove(sub.Length - 6, 6);
                        sub = sub + "аться";
                        exit = true;
                        break;

                    case "блется":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "аться";
                        exit = true;
                        break;

                    case "блетесь":
                        sub = sub.Remove(sub.Length - 6, 6);
                        sub = sub + "аться";
                        exit = true;
                        break;

                    case "блемся":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "аться";
                        exit = true;
                        break;

                    case "блются":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "аться";
                        exit = true;
                        break;

                    case "блю":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ать/ить";
                        exit = true;
                        break;

                    case "блешь":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "ать";
                        exit = true;
                        break;

                    case "блет":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ать";
                        exit = true;
                        break;

                    case "блете":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "ать";
                        exit = true;
                        break;

                    case "блем":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ать";
                        exit = true;
                        break;

                    case "блют":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ать";
                        exit = true;
                        break;

                    case "ююсь":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "еваться";
                        exit = true;
                        break;

                    case "юешься":
                        sub = sub.Remove(sub.Length - 6, 6);
                        sub = sub + "еваться";
                        exit = true;
                        break;

                    case "юется":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "еваться";
                        exit = true;
                        break;

                    case "юетесь":
                        sub = sub.Remove(sub.Length - 6, 6);
                        sub = sub + "еваться";
                        exit = true;
                        break;

                    case "юемся":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "еваться";
                        exit = true;
                        break;

                    case "юются":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "еваться";
                        exit = true;
                        break;

                    case "юешь":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "евать";
                        exit = true;
                        break;

                    case "юет":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "евать";
                        exit = true;
                        break;

                    case "юете":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "евать";
                        exit = true;
                        break;

                    case "юем":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "евать";
                        exit = true;
                        break;

                    case "юют":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "евать";
                        exit = true;
                        break;

                    case "ьюся":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "иться";
                        exit = true;
                        break;

                    case "ьешься":
                        sub = sub.Remove(sub.Length - 6, 6);
                        sub = sub + "иться";
                        exit = true;
                        break;

                    case "ьется":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "иться";
                        exit = true;
                        break;

                    case "ьетесь":
                        sub = sub.Remove(sub.Length - 6, 6);
                        sub = sub + "иться";
                        exit = true;
                        break;

                    case "ьемся":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "иться";
                        exit = true;
                        break;

                    case "ьются":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "иться";
                        exit = true;
                        break;

                    case "ью":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ить";
                        exit = true;
                        break;

                    case "ьеш":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ить";
                        exit = true;
                        break;

                    case "ьет":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ить";
                        exit = true;
                        break;

                    case "ьете":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "ить";
                        exit = true;
                        break;

                    case "ьем":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ить";
                        exit = true;
                        break;

                    case "ьют":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ить";
                        exit = true;
                        break;

                    case "нусь":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ться";
                        exit = true;
                        break;

                    case "нешься":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "уться";
                        exit = true;
                        break;

                    case "нется":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "уться";
                        exit = true;
                        break;

                    case "немся":
                        sub = sub.Remove(sub.Length - 4, 4);
                        sub = sub + "уться";
                        exit = true;
                        break;

                    case "нетесь":
                        sub = sub.Remove(sub.Length - 5, 5);
                        sub = sub + "уться";
                        exit = true;
                        break;

                    case "нутся":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ься";
                        exit = true;
                        break;

                    case "ну":
                        sub = sub + "ть";
                        exit = true;
                        break;

                    case "нешь":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "уть";
                        exit = true;
                        break;

                    case "нет":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "уть";
                        exit = true;
                        break;

                    case "нем":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "уть";
                        exit = true;
                        break;

                    case "нете":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "уть";
                        exit = true;
                        break;

                    case "нут":
                        sub = sub + "ь";
                        exit = true;
                        break;

                    // From here on, adjective endings are rewritten to the ый form. For новая, the
                    // endings овая and вая miss and ая matches, giving новый.
                    case "ая":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ый";
                        exit = true;
                        break;

                    case "ую":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ый";
                        exit = true;
                        break;

                    case "ой":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ый";
                        exit = true;
                        break;

                    case "ого":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ый";
                        exit = true;
                        break;

                    case "ом":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ый";
                        exit = true;
                        break;

                    case "ым":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ый";
                        exit = true;
                        break;

                    case "ому":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ый";
                        exit = true;
                        break;

                    case "ое":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ый";
                        exit = true;
                        break;

                    case "ые":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ый";
                        exit = true;
                        break;

                    case "ых":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ый";
                        exit = true;
                        break;

                    case "ыми":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ый";
                        exit = true;
                        break;

                    // Soft-stem adjective endings are rewritten to ий instead. For синяя, the
                    // ending яя matches and the result is синий.
                    case "яя":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ий";
                        exit = true;
                        break;

                    case "юю":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ий";
                        exit = true;
                        break;

                    case "ей":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ий";
                        exit = true;
                        break;

                    case "его":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ий";
                        exit = true;
                        break;

                    case "ему":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ий";
                        exit = true;
                        break;

                    case "ее":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ий";
                        exit = true;
                        break;

                    case "ие":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ий";
                        exit = true;
                        break;

                    case "их":
                        sub = sub.Remove(sub.Length - 2, 2);
                        sub = sub + "ий";
                        exit = true;
                        break;

                    case "ими":
                        sub = sub.Remove(sub.Length - 3, 3);
                        sub = sub + "ий";
                        exit = true;
                        break;
                }
            }
            // Returns the rewritten word, or the input unchanged when no ending in the table
            // matched within the lengths tried.
            return sub;
        }

        /// <summary>
        /// Translate a French phrase
        /// </summary>
        private void FrEnTran()
        {
            string sub = "";
            string _holder = "";
            string _holder2 = "";
            string gloss = "Gloss";
            string dict = "FrEn";
            string leng = "French";
            int wordPointer = 0;
            int subPointer = 0;
            int failsafe = 0;
            int _j;
            bool exit = false;
            bool exit1 = false;
            

            _text = SourceCleaner(_text);

            // Uses the same pass structure as RuEnTran, with French contraction handling before
            // the word lookup and five prefix attempts instead of six. The length test lets an
            // empty cleaned input skip the loop entirely.
            while (!exit1 && _text.Length > 0)
            {
                _holder = "";
                subPointer = 0;
                // ParseSwitch runs in the iterator clause of the loop. It is first called after
                // the empty body, with _j still 6, so the lookups are 6, 5, 4, 3 and 2 words,
                // exactly as if the call were in the body.
                for (_j = _parseWordCount; !exit && _j > 1; exit = ParseSwitch(dict, leng, _j), _j--) { }
                if (!exit)
                {
                    sub = GetSingleWord();
                    sub = WordSymbolRemover(sub);

                    if (sub.Length > 0)
                        sub = WordSymbolRemoverEnd(sub);
                    if (sub.Length == 0)
                        exit = true;
                    if (!exit)
                    {
                        // An elided article or pronoun at the start of the word is written as its
                        // English gloss and removed from both the word and _text. The length check
                        // keeps the two-character read in range.
                        if (sub.Length > 1)
                            sub = FrenchContractionHandler(sub);
                        if (sub.Length > 2)
                        {
                            // A leading qu´ or qu’ is written as that and removed. SourceCleaner
                            // has already turned ASCII apostrophes into ´, so qu'il reaches this
                            // test as qu´il and leaves il for the lookup.
                            if (Convert.ToString(sub[0]) + Convert.ToString(sub[1]) + Convert.ToString(sub[2]) == "qu´" || Convert.ToString(sub[0]) + Convert.ToString(sub[1]) + Convert.ToString(sub[2]) == "qu’")
                            {
                                _holder = "that";
                                _translatedText += _holder;
                                sub = sub.Remove(0, 3);
                                // The prefix is removed from _text too, so subPointer, taken below
                                // from the remaining word, still cuts exactly the rest of the
                                // word.
                                _text = _text.Remove(0, 3);
                            }

                        }

                        _holder = "";

                        // _holder2 is the word after contraction removal and is written unchanged
                        // if every lookup fails. subPointer counts only the characters still left
                        // in _text.
                        _holder2 = sub;
                        subPointer = _holder2.Length;
                        wordPointer = subPointer;
                        _holder = ExactMatch(gloss, dict, leng, sub);
                        if (_holder != "")
                        {
                            _translatedText += _holder;
                            exit = true;
                        }
                    }
                }
                if (!exit)
                {
                    // Records the unmatched word in FrList and shortens it by one character before
                    // the prefix search.
                    if (sub.Length > 1)
                    {
                        DictBuilderAdd(sub, "FrList", leng);
                        wordPointer = wordPointer - 1;
                        sub = sub.Substring(0, wordPointer);
                    }
                    // Prefix search with five attempts. A seven-letter word is tried as 6, 5, 4, 3
                    // and 2 letters, and after the fifth miss the word is written unchanged.
                    while (!exit)
                    {
                        _holder = FuzzyMatch(gloss, dict, leng, sub);
                        failsafe++;
                        if (_holder != "")
                        {
                            _translatedText += _holder;
                            exit = true;
                        }
                        else if (failsafe == 5 || sub.Length < 2)
                        {
                            _translatedText += _holder2;
                            exit = true;
                        }
                        else
                        {
                            wordPointer = wordPointer - 1;
                            sub = sub.Substring(0, wordPointer);
                        }
                    }
                }
                exit = false;
                failsafe = 0;
                // Cuts the rest of the word. Contraction and qu´ prefixes were already cut where
                // they were handled, and after a phrase match nothing is cut here.
                _text = _text.Remove(0, subPointer);
                if (_text.Length == 0)
                    exit1 = true;
            }
        }

        /// <summary>
        /// Reads the first two characters, a letter followed by ´ or ’. For the listed elisions it
        /// appends a fixed English gloss and strips those two characters from both the word and
        /// _text. Uppercase and lowercase forms are listed separately, and both apostrophe marks
        /// are covered because SourceCleaner only rewrites the ASCII one. Any other pair falls
        /// through the switch and leaves the word and _text as they were. The caller supplies at
        /// least two characters.
        /// </summary>
        private string FrenchContractionHandler(string _subSentence)
        {
            string contraction = Convert.ToString(_subSentence[0]) + Convert.ToString(_subSentence[1]);
            string gloss;

            switch (contraction)
            {
                // For l´homme, the appends the and returns homme, and _text loses the same two
                // leading characters.
                case "l´":
                    gloss = "the";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "l’":
                    gloss = "the";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "L´":
                    gloss = "the";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "L’":
                    gloss = "the";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "j´":
                    gloss = "I";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "j’":
                    gloss = "I";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "J´":
                    gloss = "I";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "J’":
                    gloss = "I";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "t´":
                    gloss = "yourself";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "t’":
                    gloss = "yourself";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "T´":
                    gloss = "yourself";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "T’":
                    gloss = "yourself";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "m´":
                    gloss = "myself";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "m’":
                    gloss = "myself";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "M´":
                    gloss = "myself";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "M’":
                    gloss = "myself";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "s´":
                    gloss = "himself/herself";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "s’":
                    gloss = "himself/herself";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "S´":
                    gloss = "himself/herself";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "S’":
                    gloss = "himself/herself";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "c´":
                    gloss = "it";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "c’":
                    gloss = "it";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "C´":
                    gloss = "it";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "C’":
                    gloss = "it";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                // This gloss holds three alternatives separated by slashes and is written to the
                // output as one string.
                case "n´":
                    gloss = "no/never/not";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "n’":
                    gloss = "no/never/not";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "N´":
                    gloss = "no/never/not";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "N’":
                    gloss = "no/never/not";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "d´":
                    gloss = "of";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "d’":
                    gloss = "of";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "D´":
                    gloss = "of";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
                case "D’":
                    gloss = "of";
                    _translatedText += gloss;
                    _subSentence = _subSentence.Remove(0, 2);
                    _text = _text.Remove(0, 2);
                    break;
            }
            // Returns the word without its elided prefix, or unchanged when no case matched.
            return _subSentence;
        }

        /// <summary>
        /// Translates Japanese, which is not split at spaces, by longest match from the front of
        /// _text. For the first character it loads every JpEn row whose Japanese column starts with
        /// that character. It then tests the next ten characters, then nine, and so on down to one,
        /// against those rows in memory. A hit writes column 4 of the first matching row and
        /// consumes that many characters. With no hit, the first character is written as it is and
        /// one character is consumed. SourceCleaner is not applied here.
        /// </summary>
        private void JpEnTran()
        {
            // SqlDataAdapter.Fill opens this connection itself when it is closed and closes it
            // again, so the loop never calls Open.
            SqlConnection myConnection = SqlConFluency();
            SqlCommand myCommand = null;
            SqlDataAdapter myAdapter = new SqlDataAdapter();
            string _holder;
            char _holder2;
            int _trySize;
            int _searchSize;
            int _subCount = 0;
            int _inText = 0;
            bool exit = false;
            bool exit1 = false;
            _inText = _text.Length;
            
            // Empty input skips the loop, because _text[0] below needs at least one character.
            if (_inText < 1)
                exit1 = true;
            while (!exit1)
            {
                _holder2 = _text[0];
                _trySize = _text.Length;
                // Narrows the candidates to rows that start with the current character, in one
                // query per position. The exact match is decided in memory below.
                myCommand = new SqlCommand("SELECT * FROM JpEn WHERE Japanese like @term", myConnection);
                myCommand.Parameters.AddWithValue("@term", _holder2 + "%");
                myAdapter.SelectCommand = myCommand;
                DataTable myTable = new DataTable();
                myAdapter.Fill(myTable);
                // No entry starts with this character, so it is copied through and exactly one
                // character is consumed.
                if (myTable.Rows.Count == 0)
                {
                    _searchSize = 1;
                    // Both branches append the same character. A newline is therefore kept here,
                    // unlike in the space-delimited translators, which turn it into a space.
                    if (_holder2 == '\n')
                        _translatedText = _translatedText + "\n";
                    else
                        _translatedText = _translatedText + _holder2;
                }
                else
                {
                    // The longest candidate is ten characters, or whatever remains if that is
                    // fewer. With four characters left, the attempts are 4, 3, 2 and 1.
                    if (_trySize < 10)
                        _searchSize = _trySize;
                    else
                        _searchSize = 10;
                    _holder = _text.Substring(0, _searchSize);
                    while (!exit)
                    {
                        DataRow[] _foundRows;
                        // DataTable.Select takes a filter expression, not SQL parameters, so
                        // single quotes in the text are doubled to keep the string literal intact.
                        _foundRows = myTable.Select("Japanese = '" + _holder.Replace("'", "''") + "'");
                        if (_foundRows.Length > 0)
                        {
                            // Reads column 4 by position, so the output relies on the column order
                            // of the table returned by SELECT *.
                            _translatedText += _foundRows[0][4].ToString();
                            exit = true;
                        }
                        else
                        {
                            // Not even the one-character form has an exact row, so the character
                            // is written as it is and the search ends with _searchSize at 1.
                            if (_searchSize == 1)
                            {
                                exit = true;
                                _translatedText += _holder2;
                            }
                            else
                            {
                                _searchSize = _searchSize - 1;
                                _holder = _holder.Substring(0, _searchSize);

                            }
                        }
                    }
                    // Resets the inner-loop flag so the next character's search runs.
                    exit = false;
                }
                // Consumes exactly the matched length, or one character when nothing matched.
                _text = _text.Remove(0, _searchSize);
                _subCount = _subCount + _searchSize;
                if (_text.Length == 0)
                    exit1 = true;
            }
        }

        /// <summary>
        /// Traditional Chinese version of the longest-match scheme in JpEnTran. It reads ZhTEn
        /// keyed by the Chinese column, and unmatched characters, including newlines, are copied
        /// through unchanged.
        /// </summary>
        private void ZhtEnTran()
        {
            SqlConnection myConnection = SqlConFluency();
            SqlCommand myCommand = null;
            SqlDataAdapter myAdapter = new SqlDataAdapter();
            string _holder;
            char _holder2;
            int _trySize;
            int _searchSize;
            int _subCount = 0;
            int _inText = 0;
            bool exit = false;
            bool exit1 = false;
            _inText = _text.Length;
            
            if (_inText < 1)
                exit1 = true;
            while (!exit1)
            {
                _holder2 = _text[0];
                _trySize = _text.Length;
                // Loads all rows whose Chinese column starts with the current character, and Fill
                // opens and closes the connection itself. The filter below then picks the longest
                // exact entry.
                myCommand = new SqlCommand("SELECT * FROM ZhTEn WHERE Chinese like @term", myConnection);
                myCommand.Parameters.AddWithValue("@term", _holder2 + "%");
                myAdapter.SelectCommand = myCommand;
                DataTable myTable = new DataTable();
                myAdapter.Fill(myTable);
                if (myTable.Rows.Count == 0)
                {
                    _searchSize = 1;
                    _translatedText = _translatedText + _holder2;
                }
                else
                {
                    // Tries at most ten characters. When fewer than ten remain, the search starts
                    // at the full remainder.
                    if (_trySize < 10)
                        _searchSize = _trySize;
                    else
                        _searchSize = 10;
                    _holder = _text.Substring(0, _searchSize);
                    while (!exit)
                    {
                        DataRow[] _foundRows;
                        // Quotes are doubled for the DataTable filter literal. The table's column
                        // at index 4 supplies the English text.
                        _foundRows = myTable.Select("Chinese = '" + _holder.Replace("'", "''") + "'");
                        if (_foundRows.Length > 0)
                        {
                            _translatedText += _foundRows[0][4].ToString();
                            exit = true;
                        }
                        else
                        {
                            if (_searchSize == 1)
                            {
                                exit = true;
                                _translatedText += _holder2;
                            }
                            else
                            {
                                _searchSize = _searchSize - 1;
                                _holder = _holder.Substring(0, _searchSize);

                            }
                        }
                    }
                    exit = false;
                }
                // Advances by the matched length, or by one character on no match, until _text is
                // empty.
                _text = _text.Remove(0, _searchSize);
                _subCount = _subCount + _searchSize;
                if (_text.Length == 0)
                    exit1 = true;
            }
        }

        /// <summary>
        /// Call proper language method to translate text
        /// </summary>
        /// <param name="_language">Language pair code, such as "FrEn".</param>
        /// <param name="_sourceText">Text to translate.</param>
        /// <returns>The translated text.</returns>
        public string TranslateText(string _language, string _sourceText)
        {

            // Both fields are shared with every helper, so they are reset here on each call. An
            // unknown code matches no case, and the method then returns an empty string.
            _translatedText = "";
            _text = _sourceText;

            // Languages with their own routines are called directly. The rest share ForeignEnTran,
            // passing the dictionary table, the column holding the source word, and the table that
            // counts unknown words. The last two are placed into SQL text as written.
            switch (_language)
            {

                case "ArEn":
                    ArEnTran();
                    break;
                case "ZhSEn":
                    ZhsEnTran();
                    break;
                case "ZhTEn":
                    ZhtEnTran();
                    break;
                case "HrEn":
                    ForeignEnTran("HrEn", "Croatian", "HrList");
                    break;
                case "CzEn":
                    ForeignEnTran("CzEn", "Czech", "CzList");
                    break;
                case "DaEn":
                    ForeignEnTran("DaEn", "Danish", "DaList");
                    break;
                case "NlEn":
                    ForeignEnTran("NlEn", "Dutch", "NlList");
                    break;
                case "FaEn":
                    ForeignEnTran("FaEn", "Farsi", "FaList");
                    break;
                case "FiEn":
                    ForeignEnTran("FiEn", "Finnish", "FiList");
                    break;
                case "FrEn":
                    FrEnTran();
                    break;
                case "DeEn":
                    DeEnTran();
                    break;
                case "HeEn":
                    ForeignEnTran("HeEn", "Hebrew", "HeList");
                    break;
                case "HiEn":
                    ForeignEnTran("HiEn", "Hindi", "HiList");
                    break;
                case "HuEn":
                    ForeignEnTran("HuEn", "Hungarian", "HuList");
                    break;
                case "IdEn":
                    ForeignEnTran("IdEn", "Indonesian", "IdList");
                    break;
                case "ItEn":
                    ForeignEnTran("ItEn", "Italian", "ItList");
                    break;
                case "JpEn":
                    JpEnTran();
                    break;
                case "KoEn":
                    KoEnTran();
                    break;
                case "NoEn":
                    ForeignEnTran("NoEn", "Norwegian", "NoList");
                    break;
                case "PlEn":
                    ForeignEnTran("PlEn", "Polish", "PlList");
                    break;
                case "PtEn":
                    ForeignEnTran("PtEn", "Portuguese", "PtList");
                    break;
                case "RoEn":
                    ForeignEnTran("RoEn", "Romanian", "RoList");
                    break;
                case "RuEn":
                    RuEnTran();
                    break;
                case "SkEn":
                    ForeignEnTran("SkEn", "Slovak", "SkList");
                    break;
                case "EsEn":
                    ForeignEnTran("EsEn", "Spanish", "EsList");
                    break;
                case "SwEn":
                    ForeignEnTran("SwEn", "Swahili", "SwList");
                    break;
                case "SvEn":
                    ForeignEnTran("SvEn", "Swedish", "SvList");
                    break;
                case "TlEn":
                    ForeignEnTran("TlEn", "Tagalog", "TlList");
                    break;
                case "ThaiEn":
                    ForeignEnTran("ThaiEn", "Thai", "ThList");
                    break;
                case "TuEn":
                    ForeignEnTran("TuEn", "Turkish", "TuList");
                    break;
                // The second argument is used unchanged as a column name in the UkEn and UkList
                // queries, so it has to match the column as the database spells it.
                case "UkEn":
                    ForeignEnTran("UkEn", "Ukranian", "UkList");
                    break;
            }

            // Returns whatever the routine appended. For empty input this is an empty string,
            // apart from any spaces the helpers emitted.
            return _translatedText;
        }
        #region Data Manipulations
        /// <summary>
        /// Remove any unecessary or incorrect characters from a string that may be
        /// entered by a non-english speaker
        /// </summary>
        /// <param name="_sent">The sentence to "clean".</param>
        /// <returns>Returns the cleaned up string.</returns>
        public string QueryCleaner(string _sent)
        {
            // Replaces _text with the input and trims it in place. Calling this during a
            // translation would therefore replace the remaining input.
            _text = _sent;
            // Removes trailing spaces only; leading spaces, tabs and newlines stay. An all-space
            // string becomes empty, and the length check then stops the loop.
            while (_text.Length > 0 && _text[(_text.Length) - 1] == Convert.ToChar(" "))
                _text = _text.Remove((_text.Length) - 1, 1);
            return _text;
        }

        /// <summary>
        /// Remove any unecessary or incorrect characters from a string that may be
        /// entered by a non-english speaker
        /// </summary>
        /// <param name="_sent">The sentence to "clean".</param>
        /// <returns>Returns the cleaned up string.</returns>
        public string SourceCleaner(string _sent)
        {
            // Rewrites apostrophes before trimming, so FrenchContractionHandler only has to handle
            // the ´ and ’ forms. Like QueryCleaner, it stores the result in _text as well as
            // returning it.
            _text = AppChanger(_sent);
            while (_text.Length > 0 && _text[(_text.Length) - 1] == Convert.ToChar(" "))
                _text = _text.Remove((_text.Length) - 1, 1);
            return _text;
        }

        /// <summary>
        /// Substitues an single quotes with a slanted single 
        /// quote for data normalization in sql
        /// </summary>
        private string AppChanger(string _sente)
        {
            // Replaces every ASCII apostrophe in the string, not only the ones inside
            // contractions.
            _sente = _sente.Replace("'", "´");
            return _sente;
        }
        /// <summary>
        /// Doubles single quotes to be properly stored in the database.
        /// </summary>
        /// <param name="_sente">The word to modify.</param>
        /// <returns>The modified string.</returns>
        private string AppDoubler(string _sente)
        {
            // This doubles quotes, for terms that are kept for the query bridge.
            _sente = _sente.Replace("'", "''");
            return _sente;
        }

        /// <summary>
        /// Cuts comma from Russian queries
        /// </summary>
        /// <param name="_subSent">Substring to be cut.</param>
        private string CutComma(string _subSent)
        {
            // Removes every comma, not only a trailing one. ParseSwitch still cuts the original
            // length from _text, so the commas are consumed together with the matched phrase.
            _subSent = _subSent.Replace(",", "");
            return _subSent;
        }
        /// <summary>
        /// Checks single word characters and removes them as manageable
        /// </summary>
        /// <param name="_sub">The word to edit.</param>
        private string WordSymbolRemover(string _sub)
        {
            // Loops while the first character is listed in SpecialSub. Each such character is
            // written to the output and removed from both the word and _text. Any exception in the
            // lookup, including reading the first character of an empty word, is caught and leaves
            // exit false, so the word is returned as it stands. A word made only of symbols comes
            // back empty.
            string sub = _sub;
            bool exit = true;
            SqlConnection myConnection = SqlConFluency();
            SqlCommand myCommand = null;
            SqlDataReader myReader = null;

            while (exit)
            {
                exit = false;
                try
                {
                    myCommand = new SqlCommand("SELECT DictID FROM SpecialSub WHERE SpecialChar = @specialChar", myConnection);
                    myCommand.Parameters.AddWithValue("@specialChar", sub[0].ToString());
                    // The connection is opened and closed again for every character checked.
                    myConnection.Open();
                    myReader = myCommand.ExecuteReader();
                    if (myReader.Read())
                    {
                        exit = true;
                    }

                    myConnection.Close();
                }
                catch
                {
                }

                if (exit == true)
                {
                    _translatedText = _translatedText + sub[0];
                    sub = sub.Remove(0, 1);
                    _text = _text.Remove(0, 1);
                    // Stops once the word is used up, so sub[0] is not read on an empty word in
                    // the next round.
                    if (sub.Length == 0)
                        exit = false;
                }
            }

            return sub;
        }

        /// <summary>
        /// Strips trailing SpecialSub characters from the word only. _text keeps them, and
        /// WordSymbolRemover emits them on a later pass. There is no exception handling here, so
        /// the word must be non-empty; every caller checks its length before calling.
        /// </summary>
        private string WordSymbolRemoverEnd(string _sub)
        {
            string sub = _sub;
            bool exit = true;
            SqlConnection myConnection = SqlConFluency();
            SqlCommand myCommand = null;
            SqlDataReader myReader = null;

            while (exit)
            {
                exit = false;

                myCommand = new SqlCommand("SELECT DictID FROM SpecialSub WHERE SpecialChar = @specialChar", myConnection);
                // Looks up the last character of the current word; the word shrinks by one each
                // time a match is found.
                myCommand.Parameters.AddWithValue("@specialChar", sub[(sub.Length) - 1].ToString());
                myConnection.Open();
                myReader = myCommand.ExecuteReader();
                if (myReader.Read())
                {
                    exit = true;
                }

                myConnection.Close();

                if (exit == true)
                {
                    sub = sub.Remove((sub.Length) - 1, 1);
                    if (sub.Length == 0)
                    {
                        // When every character was stripped, the whole original word is cut from
                        // _text here, because the caller then takes a length of zero and cuts
                        // nothing.
                        _text = _text.Remove(0, _sub.Length);
                        exit = false;
                    }
                }
            }

            return sub;
        }

        /// <summary>
        /// Removens new lines from a word and white space
        /// </summary>
        /// <param name="_word">Word to remove characters from.</param>
        /// <returns>Removens new lines from a word and white space</returns>
        private string NewLineRemover(string _word)
        {
            // Removes line feeds and carriage returns anywhere in the word, not only at its ends.
            _word = _word.Replace("\n", "");
            _word = _word.Replace("\r", "");
            return _word;
        }

        #endregion

        #region Parsing Methods
        /// <summary>
        /// Takes the next word from _text, passing leading spaces and new lines
        /// on to the translation as spaces.
        /// </summary>
        /// <returns>The next word of _text.</returns>
        private string GetSingleWord()
        {
            // Each leading space or newline is written as one space and removed from _text. The
            // word is the text up to the next space or newline, or all of the remaining text if
            // there is none. _text is not shortened by the word itself; the caller removes it.
            // Tabs and carriage returns count as part of a word.
            string _subSent = "";
            int _i = 0;
            bool exit = false;

            while (_text.Length > 0)
            {
                // A newline is written as a space, so line breaks do not survive in the output of
                // the space-delimited translators.
                if (_text[0] == Convert.ToChar(" ") || _text[0] == Convert.ToChar("\n"))
                {
                    _translatedText = _translatedText + " ";
                    _text = _text.Remove(0, 1);
                }
                else
                    break;
            }

            while ((_i < _text.Length) && exit == false)
            {

                if (_text[_i] == Convert.ToChar(" ") || _text[_i] == Convert.ToChar("\n"))
                {
                    _subSent = _text.Substring(0, _i);
                    exit = true;
                }
                _i = _i + 1;
            }
            if (exit == false)
            {
                _subSent = _text;
            }

            return _subSent;
        }

        /// <summary>
        /// Grabs a string based on the number of spaces passed into by the string.
        /// </summary>
        /// <param name="_wordCount">The number of words to be returned.</param>
        /// <returns>Returns a string with the number of words request.</returns>
        private string GetMultiWords(int _wordCount)
        {
            // Returns the text before the _wordCount-th space, stopping early at a newline. For a
            // b c d with a count of 2, spaces at indexes 1 and 3 give a b. With fewer spaces, the
            // whole remainder comes back, so a six-word attempt on a three-word remainder looks up
            // all three words. Leading spaces are written and removed as in GetSingleWord, which
            // only has an effect on the first attempt of a pass.
            string _subSent = "";
            int _i = 0;
            int _j = 0;
            bool exit = false;

            while (_text.Length > 0)
            {
                if (_text[0] == Convert.ToChar(" ") || _text[0] == Convert.ToChar("\n"))
                {
                    _translatedText = _translatedText + " ";
                    _text = _text.Remove(0, 1);
                }
                else
                    break;
            }

            while ((_i < _text.Length) && exit == false)
            {

                // Every space counts, so two spaces in a row count as two word breaks.
                if (_text[_i] == Convert.ToChar(" "))
                    _j = _j + 1;
                // A newline forces the count to the target, so a phrase never crosses a line
                // break. For a newline-b with a count of 2, only a is returned.
                if (_text[_i] == Convert.ToChar("\n"))
                    _j = _wordCount;
                if (_j == _wordCount)
                {
                    _subSent = _text.Substring(0, _i);
                    exit = true;
                }

                _i = _i + 1;
            }
            if (exit == false)
            {
                _subSent = _text;
            }

            return _subSent;
        }
        #endregion

        #region Translation Scripts
        /// <summary>
        /// Parses, queries, translates, and removes a phrase from _text
        /// </summary>
        /// <param name="_selDict">English dictionary to query</param>
        /// <param name="_wordCount">Number of words to be queried in _subSentence</param>
        /// <returns>True if a matching phrase was found</returns>
        private bool ParseEnglishQuery(string _selDict, int _wordCount)
        {
            // Looks up the next _wordCount words in an English term table. On a hit, the phrase
            // with its quotes doubled goes to _queryList and is cut from _text. On a miss _text
            // keeps the phrase, though any leading spaces were already emitted by GetMultiWords.
            string _subSentence = "";
            string _holder = "";
            bool _e;
            bool exit = false;

            _holder = GetMultiWords(_wordCount);

            _subSentence = _holder;

            _e = EnglishExactMatch(_selDict, _subSentence);
            if (_e == true)
            {
                // Doubles quotes before storing the phrase, so the list holds text ready to be
                // placed inside a quoted SQL literal.
                _subSentence = AppDoubler(_subSentence);
                _queryList.Add(_subSentence);
                exit = true;
            }

            if (exit == true)
            {
                _text = _text.Remove(0, _holder.Length);
            }

            return exit;
        }

        /// <summary>
        /// Checks if a word is in an english dictionary
        /// </summary>
        /// <param name="_dict">Dictionary to be queried</param>
        /// <param name="_subSentence">The phrase to be queried for</param>
        /// <returns>Returns true if a match was found</returns>
        private bool EnglishExactMatch(string _dict, string _subSentence)
        {
            // Uses the QueryBridge connection, not the Fluency one. The table name is joined into
            // the SQL text, while the term is a parameter. Only existence is tested: the first row
            // read returns true, and no row returns false.
            SqlConnection myConnection = SqlConQueryBridge();
            SqlCommand myCommand = null;
            SqlDataReader myReader = null;
            bool exit = false;

            myCommand = new SqlCommand("SELECT ID FROM " + _dict + " WHERE Term = @term", myConnection);
            myCommand.Parameters.AddWithValue("@term", _subSentence);
            myConnection.Open();
            myReader = myCommand.ExecuteReader();
            if (myReader.Read())
            {

                exit = true;
            }
            myConnection.Close();

            return exit;
        }

        /// <summary>
        /// Parses, queries, translates, and removes a phrase from _text
        /// </summary>
        /// <param name="_selDict">Dictionary to query</param>
        /// <param name="_selLang">Language to seek translation from</param>
        /// <param name="_wordCount">Number of words to be queried in _subSentence</param>
        /// <returns>True if a matching phrase was found</returns>
        private bool ParseQuerySwitch(string _selDict, string _selLang, int _wordCount)
        {
            // Works like ParseSwitch but queries the QueryBridge database and stores the
            // quote-doubled gloss in _queryList instead of the output. An empty remainder returns
            // true, so a caller's countdown loop stops.
            string _subSentence = "";
            string _holder = "";
            string _holder2 = "";
            bool exit = false;

            _holder = GetMultiWords(_wordCount);
            if (_holder.Length > 0)
            {
                _subSentence = _holder;

                // Commas are removed for the RuEnDict lookup only. The cut below still uses the
                // original length, so the commas are consumed too.
                if (_selDict == "RuEnDict")
                    _subSentence = CutComma(_holder);

                _holder2 = QueryExactMatch("Gloss", _selDict, _selLang, _subSentence);
                if (_holder2 != "")
                {
                    _holder2 = AppDoubler(_holder2);
                    _queryList.Add(_holder2);
                    exit = true;
                }

                if (exit == true)
                {
                    _text = _text.Remove(0, _holder.Length);
                }
            }
            else
                exit = true;

            return exit;
        }

        /// <summary>
        /// Queries a specific dictioanry for a word
        /// </summary>
        /// <param name="_col">Column of dictioanry to query for word</param>
        /// <param name="_dict">Which dictionary</param>
        /// <param name="_lang">Language to be found</param>
        /// <param name="_subSentence">Word to modify</param>
        /// <returns>The definition of the word based on the column entered.</returns>
        private string QueryExactMatch(string _col, string _dict, string _lang, string _subSentence)
        {
            // Returns the _col value of the first row whose _lang column equals the term, or an
            // empty string. Callers read the empty string as no match, so a stored empty gloss
            // looks the same as a missing row.
            SqlConnection myConnection = SqlConQueryBridge();
            SqlCommand myCommand = null;
            SqlDataReader myReader = null;
            string _def = "";

            myCommand = new SqlCommand("SELECT " + _col + " FROM " + _dict + " WHERE " + _lang + " = @term", myConnection);
            myCommand.Parameters.AddWithValue("@term", _subSentence);
            myConnection.Open();
            myReader = myCommand.ExecuteReader();
            if (myReader.Read())
            {
                _def = myReader[_col].ToString();
            }
            myConnection.Close();

            return _def;
        }

        /// <summary>
        /// Does a like query aginst a dictionary to find a word that fits a pattern.
        /// </summary>
        /// <param name="_col">Column in the dictionary to query against.</param>
        /// <param name="_dict">Dictionary to query.</param>
        /// <param name="_lang">Specific Language to query.</param>
        /// <param name="_subSentence">Phrase to seek for.</param>
        /// <returns>When found found, returns the first row found.</returns>
        private string QueryFuzzyMatch(string _col, string _dict, string _lang, string _subSentence)
        {
            // Prefix match: the term gets a trailing % for LIKE, so abc finds any row starting
            // with abc. Wildcards already in the term, such as _ or %, keep their LIKE meaning.
            // Any error is caught and returns an empty string, the same as no match.
            SqlConnection myConnection = SqlConQueryBridge();
            SqlCommand myCommand = null;
            SqlDataReader myReader = null;
            string _def = "";

            try
            {
                myCommand = new SqlCommand("SELECT " + _col + " FROM " + _dict + " WHERE " + _lang + " like @term", myConnection);
                myCommand.Parameters.AddWithValue("@term", _subSentence + "%");
                myConnection.Open();
                myReader = myCommand.ExecuteReader();
                // Only the first row is read. The query has no ORDER BY, so the server decides
                // which prefix match comes first.
                if (myReader.Read())
                {
                    _def = myReader[_col].ToString();
                }
            }
            catch
            { }

            myConnection.Close();

            return _def;
        }

        /// <summary>
        /// Parses, queries, translates, and removes a phrase from _text
        /// </summary>
        /// <param name="_selDict">Which dictionary to query</param>
        /// <param name="_selLang">Which language to refer to</param>
        /// <param name="_wordCount">Number of words to be queried in _subSentence</param>
        /// <returns>True if a matching phrase was found</returns>
        private bool ParseSwitch(string _selDict, string _selLang, int _wordCount)
        {
            // Phrase step shared by every space-delimited translator. It takes up to _wordCount
            // words and looks them up exactly in the Fluency dictionary. On a hit it appends the
            // gloss and cuts the raw phrase, commas included, from _text. On a miss _text is left
            // as it was, apart from the leading spaces GetMultiWords already emitted.
            string _subSentence = "";
            string _holder = "";
            string _holder2 = "";
            bool exit = false;

            _holder = GetMultiWords(_wordCount);
            if ((_holder.Length) > 0)
            {

                _subSentence = _holder;

                // Only the RuEn dictionary removes commas from the lookup key. For x y, z the key
                // becomes x y z.
                if (_selDict == "RuEn")
                    _subSentence = CutComma(_holder);

                _holder2 = ExactMatch("Gloss", _selDict, _selLang, _subSentence);
                if (_holder2 != "")
                {
                    _translatedText = _translatedText + _holder2;
                    exit = true;
                }

                if (exit == true)
                {
                    // Cuts the length of the uncut phrase. For x y, z all six characters are
                    // removed even though the key had five.
                    _text = _text.Remove(0, _holder.Length);
                }
            }
            else
                exit = true;

            return exit;
        }

        /// <summary>
        /// Grabs the definition of the word being searched for.
        /// </summary>
        /// <param name="_col">The column in which to return from the whose word dictionary.</param>
        /// <param name="_dict">A specific dictionary to query.</param>
        /// <param name="_lang">The specific language that is being searched.</param>
        /// <param name="_subSentence">The word to search for.</param>
        /// <returns>A string of 1 or more definitions in the specific column related 
        /// to the language being queried.</returns>
        private string ExactMatch(string _col, string _dict, string _lang, string _subSentence)
        {
            // Fluency-database counterpart of QueryExactMatch. It returns the first matching row's
            // _col value, or an empty string that callers read as no match. Only the term is a
            // parameter; _col, _dict and _lang come from the fixed strings of the translators and
            // are placed into the SQL text.
            SqlConnection myConnection = SqlConFluency();
            SqlCommand myCommand = null;
            SqlDataReader myReader = null;
            string _def = "";

            myCommand = new SqlCommand("SELECT " + _col + " FROM " + _dict + " WHERE " + _lang + " = @term", myConnection);
            myCommand.Parameters.AddWithValue("@term", _subSentence);
            myConnection.Open();
            myReader = myCommand.ExecuteReader();
            if (myReader.Read())
            {
                _def = myReader[_col].ToString();
            }
            myConnection.Close();

            return _def;
        }

        /// <summary>
        /// Does a like query aginst a dictionary to find a word that fits a pattern.
        /// </summary>
        /// <param name="_col">Column in the dictionary to query against.</param>
        /// <param name="_dict">Dictionary to query.</param>
        /// <param name="_lang">Specific Language to query.</param>
        /// <param name="_subSentence">Phrase to seek for.</param>
        /// <returns>When found found, returns the first row found.</returns>
        private string FuzzyMatch(string _col, string _dict, string _lang, string _subSentence)
        {
            // Unlike QueryFuzzyMatch, errors are not caught and pass out of the translation. The
            // trailing % makes this a prefix search, and the translators shorten the prefix by one
            // character per call until a row is found or they give up.
            SqlConnection myConnection = SqlConFluency();
            SqlCommand myCommand = null;
            SqlDataReader myReader = null;
            string _def = "";

            myCommand = new SqlCommand("SELECT " + _col + " FROM " + _dict + " WHERE " + _lang + " like @term", myConnection);
            myCommand.Parameters.AddWithValue("@term", _subSentence + "%");
            myConnection.Open();
            myReader = myCommand.ExecuteReader();
            if (myReader.Read())
            {
                _def = myReader[_col].ToString();
            }
            myConnection.Close();

            return _def;
        }
        #endregion

        #region Query Connection Objects
        /// <summary>
        /// Connection to database for use only with Fluency QueryBridge.
        /// </summary>
        /// <returns>Connection to Fluency database.</returns>
        private SqlConnection SqlConQueryBridge()
        {
            string _connectionString = "prF29BvUVaQeKwC4aMW4pd5B8dikocIJ5dUuhmit5TkBUET5bW/g3GQowovnlTCWA3JjVSrOw882JDMmU7YBdZq+ISBm24mk5VRaf4KieL36sZ+jLJk8JC5kVds+PDTe7a/LIjR39c41OdjvfxcHVU6v/8x/20HV9f/Esy2MO8s=";
            StringDecryptor dec = new StringDecryptor();
            // The stored string is passed through Decrypt, and the result is used as the connection
            // string.
            _connectionString = dec.Decrypt(_connectionString);
            // A new, closed connection is made on every call, and each caller opens and closes it
            // around its own command.
            SqlConnection myConnection = new SqlConnection(_connectionString);
            return myConnection;
        }
        #endregion

        /// <summary>
        /// Connection to database for use with Fluency.
        /// </summary>
        /// <returns>Connection to Fluency database.</returns>
        private SqlConnection SqlConFluency()
        {
            string _connectionString = "f2lbO7xOsbwN035Bo7fOfIkHZt/B0hX/fXrspjvNgEBtGNrjn1nc0Je8IOgCtN3pQTG7/sLvX+9+4lHpuWPJ8Tdn4c/nPYAunuWapLSe8js=";
            StringDecryptor dec = new StringDecryptor();
            // The stored string is passed through Decrypt before it is used to connect.
            _connectionString = dec.Decrypt(_connectionString);
            // As with the other connection helpers, every call returns a fresh, closed connection,
            // used by the dictionary lookups, the symbol checks and the Asian translators.
            SqlConnection myConnection = new SqlConnection(_connectionString);
            return myConnection;
        }

        /// <summary>
        /// Connection to database for manipulating lists in Fluency.
        /// </summary>
        /// <returns>Connection to database for manipulating lists in Fluency.</returns>
        private SqlConnection SqlConLists()
        {
            string _connectionString = "f2lbO7xOsbwN035Bo7fOfIkHZt/B0hX/fXrspjvNgEBtGNrjn1nc0EKBphhSH3ohNIZ9dfa5YPnZgFLAgBC3xaLTqqhpavjnZyR2WFAbvfJFJJMgcUcV5A==";
            StringDecryptor dec = new StringDecryptor();
            _connectionString = dec.Decrypt(_connectionString);
            // Returns a fresh, closed connection that DictBuilderAdd uses for the unknown-word
            // list tables.
            SqlConnection myConnection = new SqlConnection(_connectionString);
            return myConnection;
        }

        #region Dictionary Builder
        /// <summary>
        /// Counts how often an unmatched word is seen. A new word is inserted into the list table
        /// with the placeholder gloss No Def and FreCount 1. A known word has its FreCount raised
        /// by one, so a word missed three times ends with 3. Words of 31 characters or more are
        /// ignored. The table and column names are placed into the SQL text, while the word is a
        /// parameter.
        /// </summary>
        private void DictBuilderAdd(string _subSentence, string _setDict, string _selLang)
        {
            string _holder = _subSentence;
            string _id = "";
            int _freCount = 0;
            SqlCommand myCommand = null;
            SqlDataReader myReader = null;
            SqlConnection myConnection = SqlConLists();

            if (_subSentence.Length < 31)
            {
                myCommand = new SqlCommand("SELECT * FROM " + _setDict + " WHERE " + _selLang + " = @term", myConnection);
                myCommand.Parameters.AddWithValue("@term", _holder);
                myConnection.Open();
                myReader = myCommand.ExecuteReader();
                // Only the first matching row is read. The break stops the loop even if the word
                // is stored more than once.
                while (myReader.Read())
                {
                    _id = myReader["DictID"].ToString();
                    _freCount = Convert.ToInt32(myReader["FreCount"].ToString());
                    break;
                }
                myConnection.Close();

                // An empty _id means no row was read, so the word is new.
                if (_id == "")
                {
                    // KoList and RuList use an NVarChar parameter and an N-prefixed literal, so
                    // Hangul and Cyrillic are sent as Unicode. The other lists use VarChar.
                    if (_setDict == "KoList")
                    {
                        myCommand = new SqlCommand("INSERT INTO " + _setDict + " (" + _selLang +
                            ", Gloss, FreCount) Values (@term,N'No Def','1')", myConnection);
                        myCommand.Parameters.Add("@term", SqlDbType.NVarChar).Value = _holder;
                    }
                    else if (_setDict == "RuList")
                    {
                        myCommand = new SqlCommand("INSERT INTO " + _setDict + " (" + _selLang +
                            ", Gloss, FreCount) Values (@term,N'No Def','1')", myConnection);
                        myCommand.Parameters.Add("@term", SqlDbType.NVarChar).Value = _holder;
                    }
                    else
                    {
                        myCommand = new SqlCommand("INSERT INTO " + _setDict + " (" + _selLang +
                            ", Gloss, FreCount) Values (@term,'No Def','1')", myConnection);
                        myCommand.Parameters.Add("@term", SqlDbType.VarChar).Value = _holder;
                    }

                    myConnection.Open();
                    myCommand.ExecuteNonQuery();
                    myConnection.Close();
                }
                else
                {
                    // Read-then-update: the count read above is increased and written back by
                    // DictID in a second command.
                    _freCount = _freCount + 1;
                    myConnection.Open();
                    myCommand = new SqlCommand("Update " + _setDict + " Set FreCount = @freCount Where DictID = @dictId", myConnection);
                    myCommand.Parameters.AddWithValue("@freCount", _freCount);
                    myCommand.Parameters.AddWithValue("@dictId", _id);
                    myCommand.ExecuteNonQuery();
                    myConnection.Close();
                }
            }
        }
        #endregion

        /// <summary>
        /// Counts words as one plus the number of runs of spaces, so two words separated by two
        /// spaces count 2, and an empty string counts 0. A leading or trailing space forms a run
        /// too, so a single word with one leading space counts 2.
        /// </summary>
        private int WordCount(string _text)
        {
            bool _spaceFound = false;
            int _j = 0;

            if (_text.Length > 0)
                _j = _j + 1;
            for (int _i = 0; _i < _text.Length; _i++)
            {
                if (_text[_i] == Convert.ToChar(" "))
                {
                    if (_spaceFound == false)
                    {
                        _spaceFound = true;
                        _j = _j + 1;
                    }
                }
                else
                    _spaceFound = false;
            }

            return _j;
        }

        /// <summary>
        /// Generic translator for the languages without a routine of their own. It uses the same
        /// pass structure as FrEnTran without contraction handling. _setDict names the dictionary,
        /// _selLang the source column, and _list the table that counts unknown words. It also
        /// starts a fresh _queryList.
        /// </summary>
        private void ForeignEnTran(string _setDict, string _selLang, string _list)
        {
            SqlConFluency();
            string sub = "";
            string _holder = "";
            string _holder2 = "";
            string gloss = "Gloss";
            int wordPointer = 0;
            int subPointer = 0;
            int failsafe = 0;
            int _j;
            bool exit = false;
            bool exit1 = false;
            _queryList = new List<string>();

            _text = SourceCleaner(_text);

            while (!exit1 && _text.Length > 0)
            {
                _holder = "";
                subPointer = 0;
                // Phrase lookups run from six words down to two, with the call in the iterator
                // clause. The first hit ends the loop with exit true.
                for (_j = _parseWordCount; !exit && _j > 1; exit = ParseSwitch(_setDict, _selLang, _j), _j--) { }
                if (!exit)
                {
                    sub = GetSingleWord();
                    sub = WordSymbolRemover(sub);

                    if (sub.Length > 0)
                        sub = WordSymbolRemoverEnd(sub);
                    if (sub.Length == 0)
                        exit = true;

                    // Keeps the cleaned word as the fallback output and sets the length to cut
                    // from _text.
                    _holder2 = sub;
                    subPointer = _holder2.Length;
                    wordPointer = subPointer;
                    if (!exit)
                    {
                        _holder = ExactMatch(gloss, _setDict, _selLang, sub);
                        if (_holder != "")
                        {
                            _translatedText += _holder;
                            exit = true;
                        }
                    }
                }
                if (!exit)
                {
                    if (sub.Length > 1)
                    {
                        // Records the unmatched word in its language's list, then drops one
                        // character before the prefix search.
                        DictBuilderAdd(sub, _list, _selLang);
                        wordPointer = wordPointer - 1;
                        sub = sub.Substring(0, wordPointer);
                    }
                    // Up to five LIKE attempts, each one character shorter. A one-letter word gets
                    // a single attempt and is then written as it is.
                    while (!exit)
                    {
                        _holder = FuzzyMatch(gloss, _setDict, _selLang, sub);
                        failsafe++;
                        if (_holder != "")
                        {
                            _translatedText += _holder;
                            exit = true;
                        }
                        else if (failsafe == 5 || sub.Length < 2)
                        {
                            _translatedText += _holder2;
                            exit = true;
                        }
                        else
                        {
                            wordPointer = wordPointer - 1;
                            sub = sub.Substring(0, wordPointer);
                        }
                    }
                }
                exit = false;
                failsafe = 0;
                // Cuts the handled word. After a phrase match subPointer is zero, because
                // ParseSwitch already cut the phrase.
                _text = _text.Remove(0, subPointer);
                if (_text.Length == 0)
                    exit1 = true;

            }
        }

        /// <summary>
        /// Translates Korean in three stages per word. First, phrases and the whole word are
        /// matched exactly, as elsewhere. Next, the word is split into the longest prefixes found
        /// in KoEn, and each is written as column 3 of its row. Finally, what is left is scanned
        /// for characters listed in KoSub, whose NewForm replaces the character to rebuild a form
        /// that is looked up again. _holder keeps the whole cleaned word so the final cut from
        /// _text removes all of it, whatever the stages consumed internally.
        /// </summary>
        private void KoEnTran()
        {
            SqlConnection myConnection = SqlConFluency();
            SqlCommand myCommand = null;
            SqlDataReader myReader = null;
            SqlDataAdapter myAdapter = new SqlDataAdapter();
            string sub = "";
            string _holder = "";
            string _holder1 = "";
            string _holder2 = "";
            string dict = "KoEn";
            string leng = "Korean";
            char _trySub;
            int subPointer = 0;
            int _foundCount = 0;
            int _k;
            bool exit = false;
            // handleLast means stage two stopped with an untranslated remainder in _holder1.
            // foundVerbForm means stage three wrote something. foundPreset means a lookup
            // succeeded in the current step.
            bool handleLast = false;
            bool foundVerbForm = false;
            bool exitLoop = false;
            bool exitLoop1 = false;
            bool exitLoop2 = false;
            bool foundPreset = false;
            bool exitLoopYay = false;

            _text = SourceCleaner(_text);

            while (!exitLoop)
            {
                foundVerbForm = false;
                handleLast = false;
                exit = false;
                _holder2 = "";
                _holder = "";

                // Phrase lookups run from six words down to two, as in the other space-delimited
                // translators.
                for (_k = _parseWordCount; !exit && _k > 1; _k--)
                    exit = ParseSwitch(dict, leng, _k);

                if (!exit)
                {
                    sub = GetSingleWord();
                    sub = WordSymbolRemover(sub);

                    if (sub.Length > 0)
                        sub = WordSymbolRemoverEnd(sub);
                    if (sub.Length == 0)
                        exit = true;

                    // The whole cleaned word, whose length is cut from _text at the end of the
                    // pass.
                    _holder = sub;
                    subPointer = _holder.Length;

                    // Exact lookup of the whole word. A hit sets exit and skips both later stages.
                    _holder2 = ExactMatch("Gloss", dict, leng, sub);
                    if (_holder2 != "")
                    {
                        _translatedText += _holder2;
                        exit = true;
                    }
                }

                if (!exit)
                {
                    handleLast = false;
                    exitLoop1 = false;
                    _foundCount = 0;
                    foundPreset = false;
                    _holder1 = sub;
                    // The word is counted in KoList before splitting, whatever the later stages
                    // find.
                    DictBuilderAdd(sub, "KoList", leng);

                    // Stage two starts here. _holder1 tracks the part of the word not yet
                    // translated, and sub is the candidate being shortened.
                    while (sub.Length > 0 && !exitLoop1)
                    {
                        subPointer = sub.Length;
                        // Candidates are every KoEn row starting with the first character. Fill
                        // opens the connection itself, and the explicit Close afterwards leaves it
                        // closed for the next round.
                        _trySub = sub[0];
                        myCommand = new SqlCommand("SELECT * FROM KoEn WHERE Korean like @term", myConnection);
                        myCommand.Parameters.AddWithValue("@term", _trySub + "%");
                        myAdapter.SelectCommand = myCommand;
                        DataTable myTable = new DataTable();
                        myAdapter.Fill(myTable);
                        myConnection.Close();
                        // No entry starts with this character, so splitting stops and the rest of
                        // the word goes to stage three.
                        if (myTable.Rows.Count == 0)
                        {
                            if (_foundCount == 0)
                            {
                                exit = false;
                                handleLast = true;
                                exitLoop1 = true;
                            }
                            else
                            {
                                handleLast = true;
                                exitLoop2 = true;
                                exitLoop1 = true;
                                exit = false;
                            }
                        }
                        else
                        {
                            exitLoop2 = false;
                            // Shrinks the candidate from the whole remainder toward its start.
                            // Worked case: with a five-character remainder whose first three
                            // characters form a KoEn entry, the attempts are 5, 4 and then 3
                            // characters. That entry's gloss is written, and two characters are
                            // left for the next round.
                            while (!exitLoop2)
                            {
                                DataRow[] _foundRows;
                                _foundRows = myTable.Select("Korean = '" + sub.Replace("'", "''") + "'");
                                if (_foundRows.Length > 0)
                                {
                                    // Column 3 holds the gloss in this table's column order. A hit
                                    // counts toward _foundCount and marks the step as successful.
                                    _translatedText += _foundRows[0][3].ToString();
                                    exit = true;
                                    foundPreset = true;
                                    exitLoop2 = true;
                                    _foundCount = _foundCount + 1;
                                    break;
                                }
                                else
                                {
                                    // A single character with candidate rows but no exact row is
                                    // written as it is and counts as consumed.
                                    if (subPointer == 1)
                                    {
                                        _translatedText += sub;
                                        exit = true;
                                        exitLoop2 = true;
                                    }
                                    else
                                    {
                                        // At two characters the search gives up rather than trying
                                        // one. Both branches set the same flags and pass the
                                        // remainder to stage three.
                                        if (subPointer == 2 && foundPreset == false)
                                        {
                                            exitLoop2 = true;
                                            handleLast = true;
                                            exitLoop1 = true;
                                            exit = false;
                                        }
                                        else if (subPointer == 2 && foundPreset != false)
                                        {
                                            handleLast = true;
                                            exitLoop2 = true;
                                            exitLoop1 = true;
                                            exit = false;
                                        }
                                        else
                                        {
                                            subPointer = subPointer - 1;
                                            sub = sub.Substring(0, subPointer);
                                        }
                                    }
                                }
                            }
                            // After a hit, the matched prefix is dropped from the untranslated
                            // remainder and splitting continues on the rest. An empty remainder
                            // ends stage two with exit still true, so stage three is skipped.
                            if (exit)
                            {
                                _holder1 = _holder1.Remove(0, subPointer);
                                sub = _holder1;
                            }
                            if (sub.Length < 1)
                                exitLoop1 = true;
                        }
                    }
                }
           
                // Stage three runs only when stage two left something untranslated. It works on
                // the remainder when handleLast is set, and otherwise on the whole word.
                if (!exit)
                {
                    foundVerbForm = false;
                    exitLoopYay = false;
                    if (handleLast)
                        sub = _holder1;
                    else
                        sub = _holder;
                    subPointer = 0;
                    // Scans the remainder character by character. After each replacement the
                    // pointer returns to 0, because the consumed prefix has been removed.
                    while (subPointer < sub.Length)
                    {
                        foundPreset = false;
                        _trySub = sub[subPointer];
                        // Checks whether this single character is a verb ending listed in KoSub.
                        myCommand = new SqlCommand("SELECT NewForm FROM KoSub WHERE VerbForm = @verbForm", myConnection);
                        myCommand.Parameters.AddWithValue("@verbForm", _trySub.ToString());
                        myConnection.Open();
                        myReader = myCommand.ExecuteReader();
                        if (myReader.Read())
                        {
                            // The candidate is the characters before the matched one plus its
                            // NewForm. With a match at index 2, the first two characters plus
                            // NewForm are looked up.
                            _holder2 = sub.Substring(0, subPointer);
                            _holder2 = _holder2 + myReader["NewForm"].ToString();
                            myConnection.Close();

                            myCommand = new SqlCommand("SELECT Gloss FROM KoEn WHERE Korean = @term", myConnection);
                            myCommand.Parameters.AddWithValue("@term", _holder2);
                            myConnection.Open();
                            myReader = myCommand.ExecuteReader();
                            if (myReader.Read())
                            {
                                string _holder4 = myReader["Gloss"].ToString();
                                _translatedText += _holder4;
                                sub = sub.Remove(0, subPointer + 1);
                                subPointer = 0;
                                foundVerbForm = true;
                                foundPreset = true;
                            }
                            myConnection.Close();
                            // When the rebuilt form has no gloss, the rebuilt form itself is
                            // written, and the prefix and marker are still consumed.
                            if (!foundPreset)
                            {
                                _translatedText += _holder2;
                                foundVerbForm = true;
                                sub = sub.Remove(0, subPointer + 1);
                                subPointer = 0;
                                foundPreset = true;
                            }
                        }
                        myConnection.Close();

                        //Last two
                        if (subPointer == 1 && sub.Length == 2)
                        {
                            // Two characters are left and the first was not a marker. They are
                            // tried together first, then each on its own. Any gloss found sets
                            // foundVerbForm, which keeps the raw remainder from also being written
                            // below.
                            myCommand = new SqlCommand("SELECT Gloss FROM KoEn WHERE Korean = @term", myConnection);
                            myCommand.Parameters.AddWithValue("@term", sub);
                            myConnection.Open();
                            myReader = myCommand.ExecuteReader();
                            if (myReader.Read())
                            {
                                string _holder4 = myReader["Gloss"].ToString();
                                _translatedText += _holder4;
                                exitLoopYay = true;
                                foundVerbForm = true;
                            }
                            myConnection.Close();
                            if (!exitLoopYay)
                            {
                                myCommand = new SqlCommand("SELECT Gloss FROM KoEn WHERE Korean = @term", myConnection);
                                myCommand.Parameters.AddWithValue("@term", sub[0].ToString());
                                myConnection.Open();
                                myReader = myCommand.ExecuteReader();
                                if (myReader.Read())
                                {
                                    string _holder4 = myReader["Gloss"].ToString();
                                    _translatedText += _holder4;
                                    foundVerbForm = true;
                                }
                                myConnection.Close();
                                myCommand = new SqlCommand("SELECT Gloss FROM KoEn WHERE Korean = @term", myConnection);
                                myCommand.Parameters.AddWithValue("@term", sub[1].ToString());
                                myConnection.Open();
                                myReader = myCommand.ExecuteReader();
                                if (myReader.Read())
                                {
                                    string _holder4 = myReader["Gloss"].ToString();
                                    _translatedText += _holder4;
                                    foundVerbForm = true;
                                }
                                myConnection.Close();
                            }
                        }
                        if (sub.Length < 1)
                            exit = true;
                        // Advances only when nothing was replaced; after a replacement the pointer
                        // has already restarted at 0.
                        if (!foundPreset)
                            subPointer = subPointer + 1;
                    }
                }
                // Nothing in stage three produced output, so the remainder is written
                // untranslated.
                if (handleLast && !foundVerbForm)
                    _translatedText += sub;
                // Removes the full cleaned word. After a phrase match _holder is empty and nothing
                // more is cut.
                _text = _text.Remove(0, _holder.Length);
                if (_text.Length == 0)
                    exitLoop = true;
            }
        }

        /// <summary>
        /// Arabic translator with the same pass structure as ForeignEnTran, fixed to the ArEn
        /// dictionary, the Arabic column and the ArList table for unknown words.
        /// </summary>
        private void ArEnTran()
        {
            SqlConFluency();
            string sub = "";
            string _holder = "";
            string _holder2 = "";
            string gloss = "Gloss";
            string dict = "ArEn";
            string leng = "Arabic";
            int wordPointer = 0;
            int subPointer = 0;
            int failsafe = 0;
            int _j;
            bool exit = false;
            bool exit1 = false;

            _text = SourceCleaner(_text);

            while (!exit1)
            {
                _holder = "";
                subPointer = 0;
                // Phrase lookups from six words down to two, each of which may cut a matched
                // phrase from _text.
                for (_j = _parseWordCount; !exit && _j > 1; exit = ParseSwitch(dict, leng, _j), _j--) { }

                if (!exit)
                {
                    sub = GetSingleWord();
                    sub = WordSymbolRemover(sub);

                    if (sub.Length > 0)
                        sub = WordSymbolRemoverEnd(sub);
                    if (sub.Length == 0)
                        exit = true;

                    _holder2 = sub;
                    subPointer = _holder2.Length;
                    wordPointer = subPointer;
                    if (!exit)
                    {
                        _holder = ExactMatch(gloss, dict, leng, sub);
                        if (_holder != "")
                        {
                            _translatedText += _holder;
                            exit = true;
                        }
                    }
                }
                if (!exit)
                {
                    if (sub.Length > 1)
                    {
                        // Counts the unmatched word in ArList, then starts the prefix search one
                        // character shorter than the word.
                        DictBuilderAdd(sub, "ArList", leng);
                        wordPointer = wordPointer - 1;
                        sub = sub.Substring(0, wordPointer);
                    }
                    // Five LIKE attempts. A six-letter word is tried as 5, 4, 3, 2 and then 1
                    // letter before it is written unchanged.
                    while (!exit)
                    {
                        _holder = FuzzyMatch(gloss, dict, leng, sub);
                        failsafe++;
                        if (_holder != "")
                        {
                            _translatedText += _holder;
                            exit = true;
                        }
                        else if (failsafe == 5 || sub.Length < 2)
                        {
                            _translatedText += _holder2;
                            exit = true;
                        }
                        else
                        {
                            wordPointer = wordPointer - 1;
                            sub = sub.Substring(0, wordPointer);
                        }
                    }
                }
                exit = false;
                failsafe = 0;
                // Cuts the handled word, or nothing when a phrase matched or the word was only
                // symbols.
                _text = _text.Remove(0, subPointer);
                if (_text.Length == 0)
                    exit1 = true;
            }
        }

        /// <summary>
        /// Translate a German phrase
        /// </summary>
        private void DeEnTran()
        {
            string sub = "";
            string _holder = "";
            string _holder2 = "";
            string gloss = "Gloss";
            string dict = "DeEn";
            string leng = "German";
            int wordPointer = 0;
            int subPointer = 0;
            int failsafe = 0;
            int _j;
            bool exit = false;
            bool exit1 = false;

            _text = SourceCleaner(_text);

            // German passes follow ForeignEnTran with the DeEn dictionary, the German column and
            // DeList. Empty input ends after one pass through ParseSwitch's empty-remainder
            // result.
            while (!exit1 )
            {
                _holder = "";
                subPointer = 0;
                for (_j = _parseWordCount; !exit && _j > 1; exit = ParseSwitch(dict, leng, _j), _j--) { }
                if (!exit)
                {
                    sub = GetSingleWord();
                    sub = WordSymbolRemover(sub);

                    if (sub.Length > 0)
                        sub = WordSymbolRemoverEnd(sub);
                    if (sub.Length == 0)
                        exit = true;

                    _holder2 = sub;
                    subPointer = _holder2.Length;
                    wordPointer = subPointer;
                    if (!exit)
                    {
                        _holder = ExactMatch(gloss, dict, leng, sub);
                        if (_holder != "")
                        {
                            _translatedText += _holder;
                            exit = true;
                        }
                    }
                }
                if (!exit)
                {
                    if (sub.Length > 1)
                    {
                        // Counts the unmatched word in DeList before the prefix search begins.
                        DictBuilderAdd(sub, "DeList", leng);
                        wordPointer = wordPointer - 1;
                        sub = sub.Substring(0, wordPointer);
                    }
                    // Up to five LIKE attempts on ever shorter prefixes, then the word as written.
                    while (!exit)
                    {
                        _holder = FuzzyMatch(gloss, dict, leng, sub);
                        failsafe++;
                        if (_holder != "")
                        {
                            _translatedText += _holder;
                            exit = true;
                        }
                        else if (failsafe == 5 || sub.Length < 2)
                        {
                            _translatedText += _holder2;
                            exit = true;
                        }
                        else
                        {
                            wordPointer = wordPointer - 1;
                            sub = sub.Substring(0, wordPointer);
                        }
                    }
                }
                exit = false;
                failsafe = 0;
                _text = _text.Remove(0, subPointer);
                if (_text.Length == 0)
                    exit1 = true;
            }
        }

        /// <summary>
        /// Simplified Chinese version of the longest-match scheme, reading ZhSEn. The details are
        /// the same as in ZhtEnTran.
        /// </summary>
        private void ZhsEnTran()
        {
            SqlConnection myConnection = SqlConFluency();
            SqlCommand myCommand = null;
            SqlDataAdapter myAdapter = new SqlDataAdapter();
            string _holder;
            char _holder2;
            int _trySize;
            int _searchSize;
            int _subCount = 0;
            int _inText = 0;
            bool exit = false;
            bool exit1 = false;
            _inText = _text.Length;
            if (_inText < 1)
                exit1 = true;

            while (!exit1)
            {
                _holder2 = _text[0];
                _trySize = _text.Length;
                // Loads the rows whose Chinese column starts with the current character. Fill
                // opens and closes the connection itself.
                myCommand = new SqlCommand("SELECT * FROM ZhSEn WHERE Chinese like @term", myConnection);
                myCommand.Parameters.AddWithValue("@term", _holder2 + "%");
                myAdapter.SelectCommand = myCommand;
                DataTable myTable = new DataTable();
                myAdapter.Fill(myTable);
                if (myTable.Rows.Count == 0)
                {
                    _searchSize = 1;
                    _translatedText = _translatedText + _holder2;
                }
                else
                {
                    // Starts with at most ten characters, or the whole remainder when it is
                    // shorter.
                    if (_trySize < 10)
                        _searchSize = _trySize;
                    else
                        _searchSize = 10;
                    _holder = _text.Substring(0, _searchSize);
                    while (!exit)
                    {
                        DataRow[] _foundRows;
                        // Quotes are doubled for the DataTable filter literal, and the first exact
                        // row wins.
                        _foundRows = myTable.Select("Chinese = '" + _holder.Replace("'", "''") + "'");
                        if (_foundRows.Length > 0)
                        {
                            // The English text is read from column index 4 of the first matching
                            // row.
                            _translatedText += _foundRows[0][4].ToString();
                            exit = true;
                        }
                        else
                        {
                            if (_searchSize == 1)
                            {
                                exit = true;
                                _translatedText += _holder2;
                            }
                            else
                            {
                                _searchSize = _searchSize - 1;
                                _holder = _holder.Substring(0, _searchSize);

                            }
                        }
                    }
                    exit = false;
                }
                // Consumes the matched length, or one character when nothing matched.
                _text = _text.Remove(0, _searchSize);
                _subCount = _subCount + _searchSize;
                if (_text.Length == 0)
                    exit1 = true;
            }
        }

    }
}
