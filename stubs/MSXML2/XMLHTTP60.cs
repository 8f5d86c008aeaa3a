// Stand-in for MSXML2 (msxml6.dll, the Windows-only MSXML 6.0 COM library): the members of
// XMLHTTP60 that RtaInfo calls, doing the real request, synchronously as RtaInfo opens it, with HttpClient
// (which honours http_proxy).
using System.IO;
using System.Net.Http;

namespace MSXML2
{
    public interface XMLHTTP60
    {
        void open(string method, string url, bool async);
        void send();
        string responseText { get; }
    }

    public class XMLHTTP60Class : XMLHTTP60
    {
        HttpRequestMessage request;

        public string responseText { get; private set; }

        /// <summary>
        /// Ignores async; MSXML's send returns at once when true.
        /// </summary>
        public void open(string method, string url, bool async)
        {
            request = new HttpRequestMessage(new HttpMethod(method), url);
        }

        public void send()
        {
            HttpResponseMessage response = new HttpClient().Send(request);
            responseText = new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
        }
    }
}
