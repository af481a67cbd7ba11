/*
 * Holds the parts of one request and renders them: the base address with port, the path, the
 * method name and a set of named string parameters. For GET the parameters become an escaped query
 * fragment, and for any other method a JSON object whose values are all strings. NetworkProvider
 * owns one instance per request and hands its URL, parameter text and method to HTTPSender.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BrideTix.util.Net
{
    class HTTPCreater
    {
        private string _defoultURL = string.Empty;
        private string _url = string.Empty;
        private string _method = string.Empty;
        private Dictionary<string,string> _param = new Dictionary<string,string>();

        public HTTPCreater(string defoultURL,int port)
        {
            _defoultURL = defoultURL + ":" + port.ToString();
        }

        public string URL
        {
            get
            {
                return _url;
            }

            set
            {
                // Setting the path starts a new, empty parameter set, so it must come before every
                // AddParametr call; parameters added earlier are lost.
                _param = new Dictionary<string, string>();
                _url = value;
            }
        }

        public string Method
        {
            get
            {
                return _method;
            }

            set
            {
                _method = value;
            }
        }

        public void AddParametr(string param,string value)
        {
            // Dictionary.Add throws ArgumentException on a repeated name and ArgumentNullException
            // on a null name; a null value is allowed and later rendered as empty.
            _param.Add(param, value);
        }

        private string generateParamPOST()
        {
            // JsonConvert.ToString quotes and escapes each name and value, and pairs are joined
            // with commas, e.g. id 5 and name A give {"id": "5","name": "A"} after the opening
            // newline and tab.
            string resultParam = "{\n\t";
            foreach (KeyValuePair<string, string> item in _param)
            {
                resultParam += JsonConvert.ToString(item.Key ?? string.Empty) + ": " + JsonConvert.ToString(item.Value ?? string.Empty) + ",";
            }
            // TrimEnd drops only the comma after the last pair; with no pairs there is none, and
            // the result is an empty object.
            resultParam = resultParam.TrimEnd(',') + "\n}";
            return resultParam;
        }

        private string generateParamGET()
        {
           
            string resultParam = "";
            foreach (KeyValuePair<string, string> item in _param)
            {
                // Every pair starts with &, so id 5 and name A B give &id=5&name=A%20B, and
                // HTTPSender's ? turns the query into ?&id=5&name=A%20B.
                resultParam += "&" + Uri.EscapeDataString(item.Key ?? string.Empty) + "=" + Uri.EscapeDataString(item.Value ?? string.Empty);
            }
            return resultParam;
        }

        public string GetParam()
        {
            // The comparison is exact and case-sensitive, so any method other than GET, including
            // get, gets a JSON body.
            if (_method == "GET")
            {
                return generateParamGET();
            }
            return generateParamPOST();
        }

        public string getResultURL()
        {
            return _defoultURL + URL;
        }

    }
}
