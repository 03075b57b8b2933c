using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Common
{
    /// <summary>
    /// This class provides the helper methods to issue the GET and POST requests
    /// </summary>
    public static class WebAPIHelper
    {
        /// <summary>
        /// Issues a GET request to the URL 
        /// </summary>
        /// <param name="url">complete URL</param>
        /// <param name="header">request header</param>
        /// <returns>response</returns>
        public static string WebAPIGet(string url, IDictionary<string, string> header, string httpMethod ="GET")
        {
            string result = "";
            WebRequest wR;

            try
            {

                //Create WebRequest 
                wR = WebRequest.Create(url);
                //Get method
                wR.Method = httpMethod;
                //Get header
                foreach (var item in header)
                {
                    wR.Headers.Add(item.Key, item.Value);
                }
                //Issue request
                WebResponse wResp = wR.GetResponse();
                Stream SourceStream = wResp.GetResponseStream();
                using (var SR = new StreamReader(SourceStream, Encoding.UTF8))
                {
                    result = SR.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                var paramsStr = "";
                foreach (var entry in header)
                {
                    paramsStr += "key: " + entry.Key + "; ";
                }

                // The wrapper exception carries the URL and the header names in its message,
                // and the inner exception is not kept.
                throw new Exception("error: " + ex.Message + " | url: " + url + " | header: " + paramsStr);
            }

            return result;
        }


        /// <summary>
        /// Issues a POST request to the URL 
        /// </summary>
        /// <param name="url">complete URL</param>
        /// <param name="header">request header</param>
        /// <param name="body">request body</param>
        /// <returns>response</returns>
        public static string WebAPIPost(string url, IDictionary<string, string> header, IDictionary<string, string> body)
        {
            var result = "";
            WebRequest wR;

            try
            {
                //Create web request
                wR = WebRequest.Create(url);
                //POST always
                wR.Method = "POST";
                //Get header
                wR.ContentType = "application/x-www-form-urlencoded";
                foreach (var item in header)
                {
                    wR.Headers.Add(item.Key, item.Value);
                }
                //Get body
                //Convert body to byte
                var paramBody = "";
                // An empty body sends a POST with no content. Keys and values are URL encoded
                // before being joined.
                if (body.Count > 0)
                {
                    foreach (var entry in body)
                    {
                        paramBody += WebUtility.UrlEncode(entry.Key) + "=" + WebUtility.UrlEncode(entry.Value) + "&";
                    }
                    //remove last char &
                    paramBody = paramBody.Substring(0, paramBody.Length - 1);
                    //Convert to byte
                    var byteVal = Encoding.UTF8.GetBytes(paramBody);
                    wR.ContentLength = byteVal.Length;
                    var stream = wR.GetRequestStream();
                    stream.Write(byteVal, 0, byteVal.Length);
                    stream.Close();
                }

                //Issue request
                WebResponse wResp = wR.GetResponse();
                Stream SourceStream = wResp.GetResponseStream();
                using (var SR = new StreamReader(SourceStream, Encoding.UTF8))
                {
                    result = SR.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                var paramsStr = "";
                foreach (var entry in header)
                {
                    paramsStr += "key: " + entry.Key + "; ";
                }

                throw new Exception("error: " + ex.Message + " | url: " + url + " | header: " + paramsStr);
            }
            return result;
        }

        /// <summary>
        /// Issues a POST request to the URL 
        /// </summary>
        /// <param name="url">complete URL</param>
        /// <param name="header">request header</param>
        /// <param name="body">request body</param>
        /// <param name="proxy">proxy</param>
        /// <param name="httpMethod">http method</param>
        /// <returns>response</returns>
        public static string WebAPIPost(string url, IDictionary<string, string> header, string body, string proxy = "", string httpMethod = "POST")
        {
            string result = "";

            try
            {
                // The body is encoded as UTF-8, and ContentLength is
                // taken from this byte count.
                var byteArray = System.Text.Encoding.UTF8.GetBytes(body);

                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = httpMethod;
                request.ContentType = "application/query+json";
                request.ContentLength = byteArray.Length;
                request.Accept = @"application/json";

                if (proxy != "")
                {
                    request.Proxy = new WebProxy(proxy);
                }

                //Headers
                foreach (var item in header)
                {
                    request.Headers.Add(item.Key, item.Value);
                }

                using (Stream dataStream = request.GetRequestStream())
                {
                    dataStream.Write(byteArray, 0, byteArray.Length);
                }
                using (WebResponse response = request.GetResponse())
                {
                    var reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                    result = reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the stack trace to this method.
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Issues a GET request to the URL 
        /// </summary>
        /// <param name="token">accesstoken</param>
        /// <param name="url">complete URL</param>
        /// <param name="header">request header</param>
        /// <param name="body">request body</param>
        /// <param name="proxy">proxy</param>
        /// <param name="httpMethod">http method</param>
        /// <returns>response</returns>
        public static string WebAPIGET(string token, string url, IDictionary<string, string> header, string body, string proxy = "", string httpMethod = "GET")
        {
            string result = "";

            try
            {
                // The token argument is never used; callers have to pass authorization through the
                // header dictionary instead.
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = httpMethod;
                if (proxy != "")
                {
                    request.Proxy = new WebProxy(proxy);
                }

                //Headers
                foreach (var item in header)
                {
                    request.Headers.Add(item.Key, item.Value);
                }

                using (WebResponse response = request.GetResponse())
                {
                    var reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                    result = reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Issues a PUT request to the URL 
        /// </summary>
        /// <param name="url">complete URL</param>
        /// <param name="header">request header</param>
        /// <param name="body">request body</param>
        /// <param name="proxy">proxy</param>
        /// <param name="httpMethod">http method</param>
        /// <returns>response</returns>
        public static string WebAPIPUT(string url, IDictionary<string, string> header, string body, string proxy = "", string httpMethod = "PUT")
        {
            string result = "";

            try
            {
                // Encoded as UTF-8 like the POST overload, and no content type is set.
                var byteArray = System.Text.Encoding.UTF8.GetBytes(body);

                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = httpMethod;
                request.ContentLength = byteArray.Length;

                if (proxy != "")
                {
                    request.Proxy = new WebProxy(proxy);
                }

                //Headers
                foreach (var item in header)
                {
                    request.Headers.Add(item.Key, item.Value);
                }

                using (Stream dataStream = request.GetRequestStream())
                {
                    dataStream.Write(byteArray, 0, byteArray.Length);
                }
                using (WebResponse response = request.GetResponse())
                {
                    var reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                    result = reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }
    }
}
