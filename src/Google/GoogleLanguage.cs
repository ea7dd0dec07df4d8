using System;
using System.Text;
using System.Net;
using System.Security.Cryptography;
using System.IO;

namespace WSLanguages.Google
{
    /// <summary>
    /// Translates text through the Google AJAX language service. The inputs of one call are kept in
    /// fields, so one instance handles one translation at a time.
    /// </summary>
    public class GoogleLanguage
    {
        private WebClient wcGoogleAJAX;
        private string _langFrom;
        private string _langTo;
        private string _text = "";

        public GoogleLanguage()
        {
        }

        /// <summary>
        /// Desired method to use when translating stuff
        /// </summary>
        public string TranslateText(string langFrom, string langTo, string text)
        {
            // These fields must be set before TranslateGoogle runs, because the URL builder reads
            // them instead of taking arguments.
            _text = text;
            _langFrom = langFrom;
            _langTo = langTo;
            return TranslateGoogle();
        }

        /// <summary>
        /// Translates the stored text through the Google AJAX API
        /// </summary>
        private string TranslateGoogle()
        {
            string RetVal = "";

            string baseQuery = BuildRequestUrlForGoogleAJAX_API();

            Uri u = new Uri(baseQuery);
            
            RetVal = u.ToString();
            
            System.Net.HttpWebRequest request;
            request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(RetVal);

            string result;
            try
            {
                System.Net.WebResponse response = request.GetResponse();
                System.IO.Stream responseStream = response.GetResponseStream();
                System.IO.StreamReader sr = new System.IO.StreamReader(responseStream);
                result = sr.ReadToEnd();
                response.Close();
            }
            catch (Exception exc)
            {
                // The error text lacks the translatedText key, so the extraction below returns an
                // empty string for a failed request.
                result = "Error - " + exc.Message;
            }

            result = ExtractTranslationFromGoogleJSONResult(result);

            return result.Trim();
        }

        private string TranslateTextGoogleAJAX_API()
        {
            string RetVal = "";

            wcGoogleAJAX = new WebClient();

            wcGoogleAJAX.OpenReadCompleted += new OpenReadCompletedEventHandler(callGoogleAJAX_OpenReadCompleted);
            wcGoogleAJAX.Encoding = Encoding.UTF8;

            string baseQuery = BuildRequestUrlForGoogleAJAX_API();

            System.Uri u = new Uri(baseQuery);

            try
            {
                string result = wcGoogleAJAX.DownloadString(u);
                RetVal = ExtractTranslationFromGoogleJSONResult(result);
            }
            catch (Exception e)
            {
                RetVal = e.ToString();
            }

            return RetVal;
        }

        /// <summary>
        /// This method decrypts a key to pass to the AJAX API and appends that to the URL
        /// This method also replaces the CR (carriage returns) with <br/>
        /// </summary>
        private string BuildRequestUrlForGoogleAJAX_API()
        {
            string RetVal = "";
            //encrypted API key needed to license usage of the AJAX API
            string AJAXKey = "ENCRYPTEDAPIKEYPLACEHOLDER000000";

            StringDecryptor decryptor = new StringDecryptor();
            // The decrypted key is appended directly after the language pair, so it must carry its
            // own '&' parameter prefix.
            AJAXKey = decryptor.Decrypt(AJAXKey);

            //build the URL call
            string reqURLGOOG = "http://ajax.googleapis.com/ajax/services/language/translate?v=1.0&langpair=" + _langFrom +  "|" + _langTo + AJAXKey + "&q=";
            string str = _text;
            EncodeForGoogleAJAX(ref str);
            RetVal = reqURLGOOG + str;
            return RetVal;
        }

        private void EncodeForGoogleAJAX(ref string source)
        {
            //Google translate wants <br/> to have no space in the naming,
            //carriage returns are passed as <br/>
            source = source.Replace("\r\n", "<br/>");
            // This runs after the CR LF pass, so only a lone CR or LF is left and each pair has
            // already become a single <br/>.
            source = source.Replace("\r", "<br/>");
            source = source.Replace("\n", "<br/>");
            // The text is a query parameter, so '&', '#', '+' and the like must not be read as URL syntax.
            source = Uri.EscapeDataString(source);
        }

        private string ExtractTranslationFromGoogleJSONResult(string resultText)
        {
            string retVal = "";

            string keyTrans = "\"translatedText\":\"";
            string keyTransEnd = "\"},";

            int trans = 0;
            int transEnd = 0;
            
            trans = resultText.IndexOf(keyTrans, 0) + keyTrans.Length;
            // The key is 18 characters long. A missing key gives -1 + 18 = 17, and a key at index
            // 0 gives 18. Both fail this test and return an empty string.
            if (trans > keyTrans.Length)
            {
                // The translation ends at the first '"},' after its start. Without that marker the
                // length is negative and Substring throws.
                transEnd = resultText.IndexOf(keyTransEnd, trans);
                retVal = resultText.Substring(trans, transEnd - trans);

                // The translation is a JSON string: \u003c, \", \\ and the other escapes are undone.
                retVal = System.Text.RegularExpressions.Regex.Unescape(retVal);
                retVal = retVal.Replace("<br/>", "\r\n");
            }

            return retVal;
        }

        private void callGoogleAJAX_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
        }
    }
}
