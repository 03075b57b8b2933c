/*
 * Sends payloads to a REST endpoint using a host/database/collection URL scheme, with an authid
 * header carrying the token and an optional proxy. Create and update compress the payload with
 * ZipHelper and send it through WebAPIHelper.WebAPIPUT, using POST or PUT respectively. Queries go
 * through WebAPIHelper.WebAPIGET without compression.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class MongoRestHelper
    {
        String host;
        String token;
        String proxy;
        String dbName;

        public MongoRestHelper(string _url, string _token, string _proxy, string _dbName)
        {
            host = _url;
            token = _token;
            proxy = _proxy;
            dbName = _dbName;
        }

        public string CreateMongoDocument(string collectionName, string payload) 
        {
            payload = ZipHelper.Compress(payload);
            string method = "POST";
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers.Add("authid", token);

            // The URL is host, dbName and collection joined by slashes, so host api, database d
            // and collection c give api/d/c.
            string url = string.Format("{0}/{1}/{2}", host, dbName, collectionName);
            string response = WebAPIHelper.WebAPIPUT(url, headers, payload, proxy, method);

            return response;
        }

        public string UpdateMongoDocument(string collection, string id, string payload)
        {
            payload = ZipHelper.Compress(payload);
            string method = "PUT";
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers.Add("authid", token);

            string url = string.Format("{0}/{1}/{2}", host, dbName, collection);
            string response = WebAPIHelper.WebAPIPUT(url, headers, payload, proxy, method);

            return response;
        }

        public string QueryMongoDocument(string collection, string payload)
        {
            // Unlike create and update, the query payload is sent uncompressed.
            string method = "GET";
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers.Add("authid", token);

            // The query payload is escaped into the URL and is also passed on as the body
            // argument.
            string url = string.Format("{0}/{1}/{2}?query={3}", host, dbName, collection, Uri.EscapeDataString(payload ?? string.Empty));
            string response = WebAPIHelper.WebAPIGET("", url, headers, payload, proxy, method);

            return response;
        }
    }
}
