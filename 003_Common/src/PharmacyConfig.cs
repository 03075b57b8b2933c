/*
 * Serialisable entry naming one pharmacy, whether it is the default, and its database settings.
 */
using System;

namespace Common
{
    [Serializable]
    public class PharmacyConfig
    {
        public string ID { set; get; }
        public string Name { set; get; }
        public bool IsDefault { set; get; }
        public Database Database { set; get; }
    }
}
