using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Xml.Serialization;

namespace WSLanguages
{
    /// <summary>
    /// Object to hold the language descriptive data
    /// </summary>
    public class LanguageSpecs
    {
        /// <summary>
        /// XmlSerializer maps these public fields to elements by name, so renaming one stops it
        /// being filled from the embedded XML.
        /// </summary>
        public List<string> triGrams;
        public List<double> triFreq;

        public List<string> biGrams;
        public List<double> biFreq;

        public List<string> uniGrams;
        public List<double> uniFreq;
    }

    /// <summary>
    /// Main object to detect language based on NGram information 
    /// </summary>
    public class NGramLangID
    {
        #region fields

        private Assembly _assembly;
        //list Language specs holds char n-grams for dismabiguating different languages
        List<LanguageSpecs> _langLists = new List<LanguageSpecs>();

        /// <summary>
        /// List LangFiles are the names of files that we loaded data from
        /// this correspondes to the same index in langLists
        /// this list just holds the file name, from which we extract the actual language 
        /// </summary>
        List<string> _langFiles = new List<string>();

        #endregion

        #region constructors

        public NGramLangID()
        {
            _assembly = Assembly.GetExecutingAssembly();

            //generate linked list of most common char sequences for different languages
            GetLanguageListsFromXML();
        }

        #endregion

        #region methods

        /// <summary>
        /// Create a language char sequence models from the xmlchar specifications
        /// All xml language character specifications need to be embeded as resources
        /// and reside in the LanguageDetect folder
        /// </summary>
        public void GetLanguageListsFromXML()
        {
            // Every manifest resource whose name contains .xmlchars is loaded in manifest order.
            // _langFiles and _langLists grow together, so index i in one matches index i in the
            // other. Calling this again appends every language a second time.
            string[] resourceNames = this.GetType().Assembly.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; i++)
            {
                if (resourceNames[i].ToLower().Contains(".xmlchars"))
                {
                    // Only the namespace prefix is cut, e.g.
                    // WSLanguages.LanguageDetect.XMLChars.English.xml becomes English.xml.
                    _langFiles.Add(resourceNames[i].Replace("WSLanguages.LanguageDetect.XMLChars.", ""));
                    //we serialize/deserialize from an xml we created from orignial .arff specifications
                    //levering this model allows us to use linked-list create an n-gram hash for one language only

                    XmlSerializer s = new XmlSerializer(typeof(LanguageSpecs));
                    //read data from manifest resource memory stream
                    StreamReader reader = new StreamReader(_assembly.GetManifestResourceStream(resourceNames[i]));

                    LanguageSpecs specs = (LanguageSpecs)s.Deserialize(reader);

                    reader.Close();

                    _langLists.Add(specs);
                    
                }
            }
        }

        /// <summary>
        /// detects the language of the text from its char uni-, bi- and trigrams
        /// </summary>
        /// <param name="trainString"></param>
        /// <returns></returns>
        public string gramLangID(string trainString, string currLanguage)
        {
            // Text is lower-cased first, so the gram lists must hold lower-case grams to match.
            trainString = trainString.ToLower();

            HTMLParser htmlP = new HTMLParser();
            trainString = htmlP.RemoveHTMLTags(trainString);

            // Chinese is mapped to ChineseS so that the prior check below finds ChineseS.xml.
            if (currLanguage.ToLower() == "chinese")
            {
                currLanguage = "ChineseS";
            }

            string RetVal = "Unknown";

            // Text of four characters or fewer after tag removal returns Unknown.
            if (trainString.Length > 4)
            {
                double[] aProbs = new double[_langLists.Count];

                // Each character scores per language: unigram hit +0.5, else -20; bigram hit +5,
                // else -2; trigram hit +10 with no penalty. A fully known character adds 15.5 and
                // a fully unknown one adds -22. The first character always takes the bigram -2.
                for (int i = 0; i < trainString.Length; i++)
                {
                    string currUni = trainString[i].ToString();
                    string currBi = "";
                    String currTri = "";

                    if (i > 0)
                    {
                        currBi = trainString[i - 1].ToString() + trainString[i].ToString();
                    }

                    if (i > 1)
                    {
                        currTri = trainString[i - 2].ToString() + trainString[i - 1].ToString() + trainString[i].ToString();
                    }

                    int j = 0;
                    foreach (LanguageSpecs ll in _langLists)
                    {
                        //unigrams are alone in that it does not exist in bigrams and trigrams
                        //but are not that relevant to detecting languages
                        if (ll.uniGrams.Contains(currUni) && currUni != "")
                        {
                            aProbs[j] += 0.5;
                        }
                        else
                        {
                            aProbs[j] += -20;
                        }

                        //bigrams
                        if (ll.biGrams.Contains(currBi) && currBi != "")
                        {
                            aProbs[j] += 5;
                        }
                        else
                        {
                            aProbs[j] += -2;
                        }

                        //trigrams
                        if (ll.triGrams.Contains(currTri) && currTri != "")
                        {
                            aProbs[j] += 10;
                        }

                        j++;
                    }
                }

                int maxLangIndex = 0;
                // If every score is at or below -10000 (about 455 unknown characters at -22 each),
                // index 0 wins by default. On a tie the earlier language is kept.
                double maxProb = -10000;

                int k = 0;
                foreach (double compareProb in aProbs)
                {
                    if (compareProb > maxProb)
                    {
                        maxLangIndex = k;
                        maxProb = compareProb;
                    }
                    k++;
                }

                // Drops the last four characters, so English.xml gives English. With no resources
                // loaded, index 0 does not exist and this throws.
                RetVal = _langFiles[maxLangIndex].Remove(_langFiles[maxLangIndex].Length - 4);

                //save for chinese languages since it takes these letters as English as well
                //we want to give a slight prior to keeping those searchers with their language preference
                if (_langFiles.IndexOf(currLanguage + ".xml") > -1
                    && aProbs[_langFiles.IndexOf(currLanguage + ".xml")] + 150 > aProbs[maxLangIndex])
                {
                    RetVal = currLanguage;
                }
            }

            return RetVal;
        }

        #endregion

    }

}
