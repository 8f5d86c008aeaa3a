/*
 * Reads a command and a number from the arguments, fills a query template with that number and a
 * chosen field, posts the query over HTTP and prints the trimmed reply. Each Get method only
 * builds a query string and passes it to GetResponse. Every path, argument errors included, ends
 * in one Console.WriteLine.
 */
using System;


namespace RtaInfo
{
    class Program
    {
        
        static string mqlUrl = "http://plm.corp.example/cwi/just_mql.jsp?user=tmp&ignorePasswd=true&input=";
        /// <summary>
        /// [RTANUM] and [SELECT] are swapped by Replace; the number is inserted as given, so "123"
        /// yields R00000123.
        /// </summary>
        static string queryBase = "print bus Rta R00000[RTANUM] '' select [SELECT] dump |";

        public static void Main(string[] args)
        {
            string res = string.Empty;
            if (args.Length > 1)
            {
                // ToUpper makes the match case-insensitive, so "desc" selects DESC.
                switch (args[0].ToUpper())
                {
                    case "DESC":
                        res = GetDescription(args[1]);
                        break;
                    case "ID":
                        res = GetID(args[1]);
                        break;
                    case "COM":
                        res = GetComments(args[1]);
                        break;
                    case "ATTR":
                        // ATTR needs a third argument naming the attribute; without one no request
                        // is sent.
                        if (args.Length < 3 || args[2] == null || args[2] == "")
                        {
                            res = "Invalid arguments";
                        }
                        else { res = GetAttribute(args[1], args[2]); }
                        break;
                    default:
                        res = "Invalid Command";
                        break;

                }
            }
            else
            {
                res = "Invalid Arguments";

            }
            Console.WriteLine(res);
        }

        public static string GetDescription(string RtaNum)
        {

            string query = queryBase.Replace("[RTANUM]", RtaNum).Replace("[SELECT]", "description");

            return GetResponse(query);


        }

        public static string GetID(string RtaNum)
        {

            string query = queryBase.Replace("[RTANUM]", RtaNum).Replace("[SELECT]", "id");

            return GetResponse(query);


        }

        public static string GetComments(string RtaNum)
        {

            string query = queryBase.Replace("[RTANUM]", RtaNum).Replace("[SELECT]", "attribute[Comments]");

            return GetResponse(query);


        }

        public static string GetAttribute(string RtaNum, string attribute)
        {

            // The name is wrapped in brackets, so "Owner" selects attribute[Owner].
            string query = queryBase.Replace("[RTANUM]", RtaNum).Replace("[SELECT]", "attribute["+attribute+"]");

            return GetResponse(query);


        }

        private static string GetResponse(string query)
        {
            MSXML2.XMLHTTP60 req = new MSXML2.XMLHTTP60Class();

            // The whole query is escaped and appended to the URL; false makes the call
            // synchronous, so responseText is ready once send returns.
            req.open("POST", mqlUrl + Uri.EscapeDataString(query), false);
            req.send();

            return req.responseText.Trim();

        }
    }
}
