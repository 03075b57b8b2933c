// Stands in for the non-generic bag support of Castle ActiveRecord's NHibernate: lets a HasMany
// property declared as System.Collections.IList (holding an ArrayList) be mapped as a bag on
// NHibernate 5, whose own bags are generic. The property receives a PersistentGenericBag<object>.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Collection;
using NHibernate.Collection.Generic;
using NHibernate.Engine;
using NHibernate.Persister.Collection;
using NHibernate.UserTypes;

namespace Castle.ActiveRecord.Framework.Internal
{
    internal class NonGenericBagType : IUserCollectionType
    {
        public IPersistentCollection Instantiate(ISessionImplementor session, ICollectionPersister persister)
        {
            return new PersistentGenericBag<object>(session);
        }

        public IPersistentCollection Wrap(ISessionImplementor session, object collection)
        {
            return new PersistentGenericBag<object>(session, ((IEnumerable)collection).Cast<object>().ToList());
        }

        public IEnumerable GetElements(object collection)
        {
            return (IEnumerable)collection;
        }

        public bool Contains(object collection, object entity)
        {
            return ((IList)collection).Contains(entity);
        }

        public object IndexOf(object collection, object entity)
        {
            return ((IList)collection).IndexOf(entity);
        }

        public object ReplaceElements(object original, object target, ICollectionPersister persister, object owner, IDictionary copyCache, ISessionImplementor session)
        {
            IList result = (IList)target;
            result.Clear();
            foreach (object o in (IEnumerable)original) result.Add(o);
            return result;
        }

        /// <summary>The list a PersistentGenericBag&lt;object&gt; keeps its elements in.</summary>
        public object Instantiate(int anticipatedSize)
        {
            return new List<object>();
        }
    }
}
