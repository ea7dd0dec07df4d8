using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.IO;

namespace WSLanguages.MSTranslate
{
    /// <summary>
    /// Calls the Microsoft Translator HTTP Translate method and returns plain text.
    /// </summary>
    public class MSTranslate
    {
        

        public MSTranslate()
        {
        }

        /// <summary>
        /// Desired method from end user
        /// </summary>
        public string TranslateText(string text, string from, string to, bool first)
        {
            string RetVal = "";

            //two app ids, the first flag picks the master one
            string mspAppId_master = "YOUR_MS_APP_ID_MASTER";
            string mspAppId = "YOUR_MS_APP_ID";

            System.Net.HttpWebRequest request;

            // The text is a query parameter, so '&', '#', '=' and spaces must not be read as URL syntax.
            text = Uri.EscapeDataString(text);

            // first selects the master app id. Otherwise the second one is used.
            if (first)
            {
                RetVal = "http://api.microsofttranslator.com/v2/Http.svc/Translate?appId=" + mspAppId_master + "&text=" + text + "&from=" + from + "&to=" + to;

            }
            else
            {
                RetVal = "http://api.microsofttranslator.com/v2/Http.svc/Translate?appId=" + mspAppId + "&text=" + text + "&from=" + from + "&to=" + to;
            }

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
                // A failed request returns this error text, trimmed, in place of a translation, so
                // callers see it as the result.
                result = "Error - " + exc.Message;
            }

            int resultStart = 0;
            int resultFinish = 0;
            // Removes each <...> span from the XML reply, so <string ...>Hola</string> gives Hola.
            while (resultStart > -1)
            {
                resultStart = result.IndexOf("<");
                if (resultStart > -1)
                {
                    resultFinish = result.IndexOf(">", resultStart) + 1;
                    if (resultStart > -1 && resultFinish > resultStart)
                    {
                        result = result.Remove(resultStart, resultFinish - resultStart);
                    }
                    else
                    {
                        // A '<' with no '>' after it starts no tag, and neither does any '<' after it.
                        break;
                    }
                }
                else
                {
                    break;
                }
                
            }

            // The reply is XML, so &amp;, &lt; and the other entities are decoded once the tags are gone.
            return WebUtility.HtmlDecode(result.Trim());
        }

        private string GetTolkenizedAppID(string appId)
        {
            string retVal = "http://api.microsofttranslator.com/v2/Http.svc/GetAppIdToken?appId=" + appId + "&minRatingRead;=5&maxRatingWrite;=3&expireSeconds;=300";

            System.Net.HttpWebRequest request;
            request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(retVal);
            System.Net.WebResponse response = request.GetResponse();
            System.IO.Stream responseStream = response.GetResponseStream();
            System.IO.StreamReader sr = new System.IO.StreamReader(responseStream);
            string result = sr.ReadLine();


            return result;
        }
    }
}
