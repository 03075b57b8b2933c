// Stands in for Castle ActiveRecord's Queries.SimpleQuery<T>: an HQL query with positional
// parameters whose rows are returned as T[].
using System;
using System.Collections;
using NHibernate;

namespace Castle.ActiveRecord.Queries
{
    public class SimpleQuery<T>
    {
        private readonly string hql;
        private readonly object[] parameters;

        /// <summary>targetType is kept for the callers' sake: all types share one session factory.</summary>
        public SimpleQuery(Type targetType, string hql, params object[] positionalParameters)
        {
            this.hql = hql;
            parameters = positionalParameters ?? new object[0];
        }

        /// <summary>
        /// Runs on the current scope's session, or on a session of its own. When T is object[] and the
        /// query selects one value per row, each value comes back as a one-element row.
        /// </summary>
        public T[] Execute()
        {
            return ActiveRecordMediator.Holder.Execute(s =>
            {
                IQuery q = s.CreateQuery(hql);
                for (int i = 0; i < parameters.Length; i++) q.SetParameter(i, parameters[i]);
                IList list = q.List();
                T[] result = new T[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    object row = list[i];
                    if (typeof(T) == typeof(object[]) && !(row is object[])) row = new object[] { row };
                    result[i] = (T)row;
                }
                return result;
            });
        }
    }
}
