/*
 * Wraps WebClient for one-shot form POSTs and string GETs.
 */
using System;
using System.Collections.Specialized;
using System.Net;


namespace NorviDor.Models
{
    public static class Http
    {
        /// <summary>
        /// Sends the pairs as a form-encoded POST and returns the raw response bytes; errors from
        /// WebClient reach the caller.
        /// </summary>
        public static byte[] Post(string uri, NameValueCollection pairs)
        {
            byte[] response = null;
            
            using (WebClient client = new WebClient())
            {
                response = client.UploadValues(uri, pairs);
            }
            return response;
        }

        /// <summary>
        /// Returns the body as a string, or an empty string after any exception, which is only
        /// written to the console.
        /// </summary>
        public static string Get(string uri)
        {
            string response = "";
            try
            {
                using (WebClient client = new WebClient())
                {
                    response = client.DownloadString(uri);
                }
            }
            catch (Exception ex)
            {
                Console.Write(ex);
            }
            return response;
        }
    }
}
