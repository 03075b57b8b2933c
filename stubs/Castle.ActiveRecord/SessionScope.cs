// Stands in for Castle ActiveRecord's SessionScope, FlushAction and ISessionScope: a thread-static
// stack of scopes sharing one NHibernate session, so that ActiveRecord calls made inside a scope
// use that session.
using System;
using System.Collections.Generic;
using NHibernate;

namespace Castle.ActiveRecord
{
    public enum FlushAction
    {
        /// <summary>NHibernate flushes when it needs to, and the scope flushes when disposed.</summary>
        Auto,
        /// <summary>Nothing is written unless a call flushes (CreateAndFlush, UpdateAndFlush ...).</summary>
        Never
    }

    public interface ISessionScope
    {
        bool IsKeyKnown(object key);
        ISession GetSession(object key);
    }

    /// <summary>
    /// The outermost scope of a thread opens the session (on first use) and closes it when disposed;
    /// nested scopes use the outer scope's session. A scope with FlushAction.Auto flushes the session
    /// when disposed.
    /// </summary>
    public class SessionScope : ISessionScope, IDisposable
    {
        [ThreadStatic]
        private static List<SessionScope> scopes;

        private readonly FlushAction flushAction;
        private readonly SessionScope outer;
        private ISession session;
        private bool disposed;

        public SessionScope() : this(FlushAction.Auto) { }

        public SessionScope(FlushAction flushAction)
        {
            this.flushAction = flushAction;
            if (scopes == null) scopes = new List<SessionScope>();
            outer = scopes.Count > 0 ? scopes[0] : null;
            scopes.Add(this);
        }

        /// <summary>The innermost scope of this thread, or null.</summary>
        internal static SessionScope Current
        {
            get { return scopes != null && scopes.Count > 0 ? scopes[scopes.Count - 1] : null; }
        }

        internal ISession Session
        {
            get
            {
                if (outer != null) return outer.Session;
                if (session == null)
                {
                    session = ActiveRecordMediator.Holder.Factory.OpenSession();
                    session.FlushMode = flushAction == FlushAction.Never ? FlushMode.Manual : FlushMode.Auto;
                }
                return session;
            }
        }

        public bool IsKeyKnown(object key)
        {
            return key != null && key == ActiveRecordMediator.Holder.Factory;
        }

        public ISession GetSession(object key)
        {
            return Session;
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            scopes.Remove(this);
            ISession s = outer != null ? null : session;
            try
            {
                if (flushAction == FlushAction.Auto)
                {
                    ISession used = outer != null ? outer.session : session;
                    if (used != null && used.IsOpen) used.Flush();
                }
            }
            finally
            {
                if (s != null) s.Dispose();
            }
        }
    }
}
