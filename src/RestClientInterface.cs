using System;
using System.IO;
using System.Net;
using System.Text;

namespace DormeNix
{
    public enum HttpVerb
    {
        GET,
        POST
    }

    /// <summary>
    /// Sends one request to the root server's REST API and returns the body of its reply. A
    /// reply that is not a success throws, so the caller's catch reports it.
    /// </summary>
    public class RestClientInterface
    {
        public string EndPoint { get; set; }
        public HttpVerb Method { get; set; }
        public string PostData { get; set; }

        public RestClientInterface(string endpoint)
        {
            EndPoint = endpoint;
            Method = HttpVerb.GET;
            PostData = "";
        }

        /// <summary>
        /// credentials is "user:password", sent as Basic authorization.
        /// </summary>
        public string MakeRequest(string credentials)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(EndPoint);
            request.Method = Method.ToString();
            request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials));

            if (Method == HttpVerb.POST && !string.IsNullOrEmpty(PostData))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(PostData);
                request.ContentType = "text/xml";
                request.ContentLength = bytes.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }

            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                HttpWebResponse response = (HttpWebResponse)ex.Response;
                string body = new StreamReader(response.GetResponseStream()).ReadToEnd();
                throw new ApplicationException(string.Format("Request failed. Received HTTP {0} {1}", (int)response.StatusCode, body), ex);
            }
        }
    }
}
