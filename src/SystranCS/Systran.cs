using System;
using System.Collections;
using System.Web.Services.Protocols;
using System.Threading;

namespace WSLanguages.SystranCS
{
    /// <summary>
    /// Sends text to the Systran translation web service and returns the translation.
    /// </summary>
    public class Systran
    {
        /// <summary>
        /// Static, so every Systran instance shares one client and one URL; setting the URL or
        /// initializing through any instance affects all of them.
        /// </summary>
        private static SYSTRANApi.SystranTranslationWebService _tws;

        /// <summary>
        /// The URL for the webservice
        /// </summary>
        public static string TranslationWebServiceUrl
        {
            get { return _tws != null ? _tws.Url : null; }
            set
            {
                if (_tws == null)
                    _tws = new SYSTRANApi.SystranTranslationWebService();
                _tws.Url = value;
            }
        }

        public void InitializeSystran(string url)
        {
            _tws = new SYSTRANApi.SystranTranslationWebService(url);
        }

        public string TranslateText(string url, string from, string to, string text)
        {
            // The url argument is used only when no client exists yet; later calls keep the
            // earlier URL.
            if (_tws == null)
                _tws = new SYSTRANApi.SystranTranslationWebService(url);

            // The language pair is sent as "from_to", e.g. "en" and "fr" give "en_fr".
            string lp = from + "_" + to;

            //Prepare the Systran request
            SYSTRANApi.SystranApiRequest req = new SYSTRANApi.SystranApiRequest();
            req.option = new SYSTRANApi.Option[3];

            req.option[0] = new SYSTRANApi.Option();
            req.option[0].name = "lp";
            req.option[0].Value = lp;

            req.option[1] = new SYSTRANApi.Option();
            req.option[1].name = "input_text";
            req.option[1].Value = text;

            req.option[2] = new SYSTRANApi.Option();
            req.option[2].name = "translate_source";
            req.option[2].Value = "string";

            //Tell Systran to queue the translation
            SYSTRANApi.SystranApiResponse ret = _tws.Translate(req);

            //Parse the response

            //status
            string status = null;
            //requestid
            string requestId = null;

            // Only the last "status" and "requestid" values seen are kept, and either stays null
            // if the response omits it.
            foreach (SYSTRANApi.Option option in ret.option)
            {
                if (option.name == "status")
                    status = option.Value;
                else if (option.name == "requestid")
                    requestId = option.Value;
            }

            //Wait for Systran to finish translating the text
            while (status != "100" && !Array.Exists(ret.option, o => o.name == "error"))
            {
                // Polls every two seconds until the job reports "100" or an error.
                Thread.Sleep(TimeSpan.FromSeconds(2));

                //Get the status of the request
                req = new SYSTRANApi.SystranApiRequest();
                req.option = new SYSTRANApi.Option[1];

                req.option[0] = new SYSTRANApi.Option();
                req.option[0].name = "requestid";
                req.option[0].Value = requestId;

                ret = _tws.GetInfo(req);

                //Parse the response
                foreach (SYSTRANApi.Option option in ret.option)
                    if (option.name == "status")
                        status = option.Value;
            }

            //Get the results
            Hashtable htOptions = new Hashtable();
            // Reads the last response, the Translate reply when its status was already "100" or it
            // reported an error, otherwise the last GetInfo reply.
            foreach (SYSTRANApi.Option o in ret.option)
                htOptions[o.name] = o.Value;
                
            // Any "error" entry, whatever its value, makes the result an empty string even when
            // output text is present.
            if (htOptions["error"] != null)
            {
                return "";
            }

            string translatedText;
            try
            {
                // The ToString call throws when "output_text" is absent, and the catch turns that
                // into an empty string.
                translatedText = htOptions["output_text"].ToString();
            }
            catch
            {
                translatedText = "";
            }

            return translatedText;
        }
    }
}
