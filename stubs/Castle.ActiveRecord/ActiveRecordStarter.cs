// Stands in for Castle ActiveRecord's ActiveRecordStarter: builds NHibernate mappings (hbm XML) from
// the ActiveRecord attributes of the given types, copies the configuration source's settings into
// an NHibernate Configuration and builds the one session factory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Castle.ActiveRecord.Framework;
using Castle.ActiveRecord.Framework.Internal;
using NHibernate;
using NHibernate.Cfg;

namespace Castle.ActiveRecord
{
    public static class ActiveRecordStarter
    {
        internal static SessionFactoryHolder holder;

        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Types without [ActiveRecord] are passed over and a type listed twice is mapped once.
        /// Opens (and closes) one connection, so an unreachable database makes this throw and leaves
        /// ActiveRecord uninitialized.
        /// </summary>
        public static void Initialize(IConfigurationSource source, params Type[] types)
        {
            // A second call throws InvalidOperationException in this stub, whereas Castle
            // ActiveRecord throws ActiveRecordInitializationException.
            if (IsInitialized) throw new InvalidOperationException("ActiveRecord is already initialized.");
            // A missing row throws NHibernate's ObjectNotFoundException in this stub, whereas
            // Castle ActiveRecord throws its own NotFoundException.
            Configuration cfg = new Configuration();
            foreach (KeyValuePair<string, string> p in source.Properties)
            {
                cfg.SetProperty(p.Key, p.Value);
            }
            // Keeps a session's connection (handed out by ISession.Connection) open until the
            // session is closed, rather than after each statement outside a transaction.
            if (!cfg.Properties.ContainsKey(NHibernate.Cfg.Environment.ReleaseConnections))
            {
                cfg.SetProperty(NHibernate.Cfg.Environment.ReleaseConnections, "on_close");
            }
            foreach (Type type in types.Distinct())
            {
                if (type != null && type.IsDefined(typeof(ActiveRecordAttribute), false))
                {
                    cfg.AddXmlString(HbmWriter.Write(type));
                }
            }
            ISessionFactory factory = cfg.BuildSessionFactory();
            try
            {
                using (ISession session = factory.OpenSession())
                {
                    session.Connection.Close();
                }
            }
            catch
            {
                factory.Dispose();
                throw;
            }
            // One session factory serves every type here, whereas Castle ActiveRecord can keep a
            // separate factory for each registered root type and its database.
            holder = new SessionFactoryHolder(factory);
            IsInitialized = true;
        }

        /// <summary>Lets Initialize run again (the next call builds a new session factory).</summary>
        public static void ResetInitializationFlag()
        {
            IsInitialized = false;
        }
    }
}

namespace Castle.ActiveRecord.Framework.Internal
{
    /// <summary>Writes the hbm XML of one ActiveRecord class.</summary>
    internal static class HbmWriter
    {
        private static readonly XNamespace ns = "urn:nhibernate-mapping-2.2";

        /// <summary>
        /// This stub turns only PrimaryKey, Version, Property, BelongsTo and HasMany on properties
        /// into hbm, whereas Castle ActiveRecord also maps fields, many-to-many relations and
        /// nested components, among other attributes.
        /// </summary>
        internal static string Write(Type type)
        {
            ActiveRecordAttribute ar = type.GetCustomAttribute<ActiveRecordAttribute>(false);
            XElement cls = new XElement(ns + "class",
                new XAttribute("name", TypeName(type)),
                new XAttribute("table", ar.Table ?? type.Name),
                new XAttribute("lazy", "false"));

            PropertyInfo[] props = Properties(type);
            foreach (PropertyInfo p in props)
            {
                PrimaryKeyAttribute pk = p.GetCustomAttribute<PrimaryKeyAttribute>();
                if (pk == null) continue;
                XElement id = new XElement(ns + "id",
                    new XAttribute("name", p.Name),
                    new XAttribute("column", pk.Column ?? p.Name));
                if (pk.ColumnType != null) id.Add(new XAttribute("type", pk.ColumnType));
                XElement gen = new XElement(ns + "generator", new XAttribute("class", Generator(pk.Generator)));
                if (pk.Generator == PrimaryKeyType.HiLo)
                {
                    gen.Add(new XElement(ns + "param", new XAttribute("name", "table"), "hibernate_unique_key"));
                    gen.Add(new XElement(ns + "param", new XAttribute("name", "column"), "next_hi"));
                }
                id.Add(gen);
                cls.Add(id);
            }
            foreach (PropertyInfo p in props)
            {
                VersionAttribute v = p.GetCustomAttribute<VersionAttribute>();
                if (v != null)
                    cls.Add(new XElement(ns + "version",
                        new XAttribute("name", p.Name),
                        new XAttribute("column", v.Column ?? p.Name),
                        new XAttribute("type", p.PropertyType.Name)));  // hbm's default would be Int32
            }
            foreach (PropertyInfo p in props)
            {
                PropertyAttribute pa = p.GetCustomAttribute<PropertyAttribute>();
                if (pa != null)
                {
                    XElement e = new XElement(ns + "property",
                        new XAttribute("name", p.Name),
                        new XAttribute("column", pa.Column ?? p.Name));
                    if (pa.ColumnType != null) e.Add(new XAttribute("type", pa.ColumnType));
                    if (pa.Length > 0) e.Add(new XAttribute("length", pa.Length));
                    cls.Add(e);
                }
                BelongsToAttribute bt = p.GetCustomAttribute<BelongsToAttribute>();
                if (bt != null)
                {
                    cls.Add(new XElement(ns + "many-to-one",
                        new XAttribute("name", p.Name),
                        new XAttribute("column", bt.Column ?? p.Name),
                        new XAttribute("class", TypeName(p.PropertyType))));
                }
                HasManyAttribute hm = p.GetCustomAttribute<HasManyAttribute>();
                if (hm != null)
                {
                    XElement bag = new XElement(ns + "bag",
                        new XAttribute("name", p.Name),
                        new XAttribute("lazy", hm.Lazy ? "true" : "false"),
                        new XAttribute("inverse", hm.Inverse ? "true" : "false"),
                        new XAttribute("cascade", hm.Cascade == ManyRelationCascadeEnum.SaveUpdate ? "save-update" : "none"));
                    if (p.PropertyType == typeof(IList))
                        bag.Add(new XAttribute("collection-type", TypeName(typeof(NonGenericBagType))));
                    bag.Add(new XElement(ns + "key", new XAttribute("column", hm.ColumnKey ?? KeyColumn(hm.MapType, type))));
                    bag.Add(new XElement(ns + "one-to-many", new XAttribute("class", TypeName(hm.MapType))));
                    cls.Add(bag);
                }
            }
            return new XDocument(new XElement(ns + "hibernate-mapping", new XAttribute("default-lazy", "false"), cls)).ToString();
        }

        /// <summary>The public and non-public instance properties, each name once.</summary>
        private static PropertyInfo[] Properties(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .GroupBy(p => p.Name).Select(g => g.First()).ToArray();
        }

        /// <summary>The column of the child's BelongsTo that points at the owner type.</summary>
        private static string KeyColumn(Type child, Type owner)
        {
            foreach (PropertyInfo p in Properties(child))
            {
                BelongsToAttribute bt = p.GetCustomAttribute<BelongsToAttribute>();
                if (bt != null && p.PropertyType.IsAssignableFrom(owner)) return bt.Column ?? p.Name;
            }
            return owner.Name;
        }

        private static string Generator(PrimaryKeyType generator)
        {
            switch (generator)
            {
                case PrimaryKeyType.HiLo: return "hilo";
                case PrimaryKeyType.Identity: return "identity";
                case PrimaryKeyType.Native: return "native";
                default: return "assigned";
            }
        }

        private static string TypeName(Type type)
        {
            return type.FullName + ", " + type.Assembly.GetName().Name;
        }
    }
}
