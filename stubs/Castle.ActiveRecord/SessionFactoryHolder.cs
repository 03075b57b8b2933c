// Stands in for Castle ActiveRecord's ActiveRecordMediator.GetSessionFactoryHolder() and the
// ISessionFactoryHolder / IThreadScopeInfo members the NorviDor code calls: one NHibernate session
// factory for all entity types, sessions taken from the current SessionScope when there is one.
using System;
using NHibernate;
using Castle.ActiveRecord.Framework;

namespace Castle.ActiveRecord.Framework
{
    public interface ISessionFactoryHolder
    {
        /// <summary>The current scope's session, or else a new session the caller owns.</summary>
        ISession CreateSession(Type type);
        /// <summary>Closes a session from CreateSession; a scope's session is left open.</summary>
        void ReleaseSession(ISession session);
        ISessionFactory GetSessionFactory(Type type);
        IThreadScopeInfo ThreadScopeInfo { get; }
    }

    public interface IThreadScopeInfo
    {
        /// <summary>The innermost SessionScope of this thread, or null.</summary>
        ISessionScope GetRegisteredScope();
    }
}

namespace Castle.ActiveRecord
{
    public static class ActiveRecordMediator
    {
        public static ISessionFactoryHolder GetSessionFactoryHolder()
        {
            return Holder;
        }

        internal static SessionFactoryHolder Holder
        {
            get
            {
                if (ActiveRecordStarter.holder == null)
                    throw new InvalidOperationException("ActiveRecord is not initialized (ActiveRecordStarter.Initialize).");
                return ActiveRecordStarter.holder;
            }
        }
    }

    internal sealed class SessionFactoryHolder : ISessionFactoryHolder, IThreadScopeInfo
    {
        internal readonly ISessionFactory Factory;

        internal SessionFactoryHolder(ISessionFactory factory)
        {
            Factory = factory;
        }

        public ISession CreateSession(Type type)
        {
            SessionScope scope = SessionScope.Current;
            return scope != null ? scope.Session : Factory.OpenSession();
        }

        public void ReleaseSession(ISession session)
        {
            SessionScope scope = SessionScope.Current;
            if (session == null || (scope != null && scope.Session == session)) return;
            session.Dispose();
        }

        public ISessionFactory GetSessionFactory(Type type)
        {
            return Factory;
        }

        public IThreadScopeInfo ThreadScopeInfo
        {
            get { return this; }
        }

        public ISessionScope GetRegisteredScope()
        {
            return SessionScope.Current;
        }

        /// <summary>
        /// Runs work on the current scope's session; outside a scope on a session and transaction
        /// of its own, committed (and so flushed) when the work is done.
        /// </summary>
        internal T Execute<T>(Func<ISession, T> work)
        {
            SessionScope scope = SessionScope.Current;
            if (scope != null) return work(scope.Session);
            using (ISession session = Factory.OpenSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                T result = work(session);
                tx.Commit();
                return result;
            }
        }
    }
}
