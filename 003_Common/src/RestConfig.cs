/*
 * Serialisable REST service settings: base URL, token, proxy and database name.
 */
using System;

namespace Common
{
    [Serializable]
    public class RestConfig
    {
        public String URL { get; set; }
        public String Token { get; set; }
        public String Proxy { get; set; }
        public String DBName { get; set; }
    }
}
