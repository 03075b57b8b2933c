// Stands in for Castle ActiveRecord's ActiveRecordBase and ActiveRecordBase<T>: the static finders
// and the instance persistence calls the NorviDor entities use, done through NHibernate sessions.
using System;
using System.Collections;
using NHibernate;
using NHibernate.Criterion;

namespace Castle.ActiveRecord
{
    [Serializable]
    public abstract class ActiveRecordBase
    {
        #region Instance members

        public virtual void Create() { Run(s => s.Save(this), false); }

        public virtual void CreateAndFlush() { Run(s => s.Save(this), true); }

        public virtual void Update() { Run(s => s.Update(this), false); }

        public virtual void UpdateAndFlush() { Run(s => s.Update(this), true); }

        /// <summary>Inserts or updates, as NHibernate's SaveOrUpdate decides.</summary>
        public virtual void Save() { Run(s => s.SaveOrUpdate(this), false); }

        public virtual void Delete() { Run(s => s.Delete(this), false); }

        /// <summary>Reloads the state of this object from the database.</summary>
        public virtual void Refresh() { Run(s => s.Refresh(this), false); }

        private static void Run(Action<ISession> work, bool flush)
        {
            ActiveRecordMediator.Holder.Execute(s =>
            {
                work(s);
                if (flush) s.Flush();
                return true;
            });
        }

        #endregion

        #region Static finders

        /// <summary>All rows of targetType, as an array of targetType.</summary>
        public static Array FindAll(Type targetType)
        {
            return FindAll(targetType, (Order[])null);
        }

        public static Array FindAll(Type targetType, params ICriterion[] criteria)
        {
            return FindAll(targetType, null, criteria);
        }

        public static Array FindAll(Type targetType, Order[] orders, params ICriterion[] criteria)
        {
            return ActiveRecordMediator.Holder.Execute(s =>
                ToArray(targetType, Criteria(s, targetType, orders, criteria).List()));
        }

        public static Array FindAll(Type targetType, DetachedCriteria detachedCriteria, params Order[] orders)
        {
            return ActiveRecordMediator.Holder.Execute(s =>
            {
                ICriteria c = detachedCriteria.GetExecutableCriteria(s);
                if (orders != null) foreach (Order o in orders) c.AddOrder(o);
                return ToArray(targetType, c.List());
            });
        }

        /// <summary>The rows whose property equals value (or is null when value is null).</summary>
        public static Array FindAllByProperty(Type targetType, string property, object value)
        {
            return FindAll(targetType, value == null ? Restrictions.IsNull(property) : Restrictions.Eq(property, value));
        }

        /// <summary>Throws ObjectNotFoundException when there is no such row.</summary>
        public static object FindByPrimaryKey(Type targetType, object id)
        {
            return FindByPrimaryKey(targetType, id, true);
        }

        /// <summary>Null (or, with throwOnNotFound, ObjectNotFoundException) when there is no such row.</summary>
        public static object FindByPrimaryKey(Type targetType, object id, bool throwOnNotFound)
        {
            object found = ActiveRecordMediator.Holder.Execute(s => s.Get(targetType, id));
            if (found == null && throwOnNotFound) throw new ObjectNotFoundException(id, targetType);
            return found;
        }

        /// <summary>The first matching row, or null.</summary>
        public static object FindFirst(Type targetType, params ICriterion[] criteria)
        {
            return FindFirst(targetType, null, criteria);
        }

        public static object FindFirst(Type targetType, Order[] orders, params ICriterion[] criteria)
        {
            return ActiveRecordMediator.Holder.Execute(s =>
            {
                IList list = Criteria(s, targetType, orders, criteria).SetMaxResults(1).List();
                return list.Count > 0 ? list[0] : null;
            });
        }

        public static void DeleteAll(Type targetType)
        {
            DeleteAll(targetType, null);
        }

        /// <summary>Deletes the objects matched by the HQL where text (none given: all of them).</summary>
        public static void DeleteAll(Type targetType, string where)
        {
            string hql = "from " + targetType.FullName;
            if (!string.IsNullOrEmpty(where)) hql += " where " + where;
            ActiveRecordMediator.Holder.Execute(s => s.Delete(hql));
        }

        private static ICriteria Criteria(ISession session, Type targetType, Order[] orders, ICriterion[] criteria)
        {
            ICriteria c = session.CreateCriteria(targetType);
            if (criteria != null) foreach (ICriterion cr in criteria) c.Add(cr);
            if (orders != null) foreach (Order o in orders) c.AddOrder(o);
            return c;
        }

        internal static Array ToArray(Type elementType, IList list)
        {
            Array result = Array.CreateInstance(elementType, list.Count);
            list.CopyTo(result, 0);
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Only FindFirst, FindAllByProperty and DeleteAll have typed forms in this stub, whereas
    /// Castle ActiveRecord's generic base also offers typed FindAll, Find and Exists, among others.
    /// </summary>
    [Serializable]
    public abstract class ActiveRecordBase<T> : ActiveRecordBase where T : class
    {
        public static T FindFirst(params ICriterion[] criteria)
        {
            return (T)FindFirst(typeof(T), criteria);
        }

        public static T[] FindAllByProperty(string property, object value)
        {
            return (T[])FindAllByProperty(typeof(T), property, value);
        }

        public static void DeleteAll()
        {
            DeleteAll(typeof(T));
        }
    }
}
