/*
 * Presents an NHibernate ISession whose members touch no database: every query, load, save,
 * delete, flush and transaction call returns a fixed value at once. Reference results are null,
 * generic results are default(T), counts are 0, and the dirty, contains, read-only, open and
 * connected checks report true. Property setters discard what they are given, so a value written
 * to FlushMode or CacheMode reads back as the enum default. Task-returning members hand back tasks
 * that are already complete, so awaiting them never suspends and the cancellation token has no
 * effect. No member depends on another or on call order, and every instance behaves the same
 * whatever it was constructed with.
 */
using NHibernate;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace JalreRex.Dao
{
    public class Session : ISession
    {
        private readonly ISession session;
        private readonly NHibernateDataSessionProvider provider;

        /// <summary>
        /// The body is empty, so neither argument influences any later result, and passing null for
        /// either is accepted without error.
        /// </summary>
        public Session(ISession session, IDataSessionProvider provider)
        {

        }

        /// <summary>
        /// Reads yield the CacheMode default and writes are dropped; setting CacheMode and reading
        /// it back returns default, not the value just set.
        /// </summary>
        public CacheMode CacheMode { get { return default; } set { } }

        /// <summary>
        /// Reports true regardless of what was assigned, so callers that branch on the read-only
        /// default take the read-only path; assigning false changes nothing.
        /// </summary>
        public bool DefaultReadOnly { get { return true; } set { } }

        /// <summary>
        /// Like CacheMode, the getter returns the enum's default and the setter ignores its value,
        /// so a flush mode set here is not retained.
        /// </summary>
        public FlushMode FlushMode { get { return default; } set { } }

        /// <summary>
        /// Both connection checks report true while Connection returns null, so a caller that tests
        /// IsConnected before using Connection still receives null.
        /// </summary>
        public bool IsConnected => true;

        public bool IsOpen => true;

        /// <summary>
        /// Null here and for Statistics and Transaction; dereferencing any of them without a null
        /// check throws NullReferenceException.
        /// </summary>
        public ISessionFactory SessionFactory => null;

        public NHibernate.Stat.ISessionStatistics Statistics => null;

        public ITransaction Transaction => null;

        #region Implementation of ISession

        /// <summary>
        /// Both overloads return null rather than a transaction object; a using block around the
        /// result runs without error, but calling Commit or Rollback on it throws
        /// NullReferenceException.
        /// </summary>
        public ITransaction BeginTransaction() { return null; }

        public ITransaction BeginTransaction(System.Data.IsolationLevel isolationLevel) { return null; }

        public void CancelQuery() { }

        public void Clear() { }

        /// <summary>
        /// Close and Disconnect both return null and release nothing, since Connection never yields
        /// a connection.
        /// </summary>
        public DbConnection Close() { return null; }

        public DbConnection Connection => null;

        /// <summary>
        /// Reports true for any argument, including null, so every object appears attached to this
        /// session.
        /// </summary>
        public bool Contains(object obj) { return true; }

        public ICriteria CreateCriteria(System.Type persistentClass) { return null; }

        public ICriteria CreateCriteria(System.Type persistentClass, string alias) { return null; }

        public IQuery CreateFilter(object collection, string queryString) { return null; }

        /// <summary>
        /// Returns a completed task that yields null. The other Task-returning members below also
        /// return completed tasks.
        /// </summary>
        public Task<IQuery> CreateFilterAsync(object collection, string queryString, CancellationToken cancellationToken = default)
        {
            // Awaiting this continues synchronously, and the token is never inspected, so an
            // already-canceled token still produces a successful result.
            return Task.FromResult<IQuery>(null);
        }

        public IMultiQuery CreateMultiQuery() { return null; }

        public IQuery CreateQuery(string queryString) { return null; }

        public ISQLQuery CreateSQLQuery(string queryString) { return null; }

        /// <summary>
        /// The result is a completed task that yields null.
        /// </summary>
        public Task<object> GetAsync(System.Type clazz, object id, CancellationToken cancellationToken = default)
        {
            return Task.FromResult<object>(null);
        }

        public Task<object> GetAsync(System.Type clazz, object id, LockMode lockMode, CancellationToken cancellationToken = default)
        {
            return Task.FromResult<object>(null);
        }

        public Task<object> GetAsync(string entityName, object id, CancellationToken cancellationToken = default)
        {
            return Task.FromResult<object>(null);
        }

        public Task<T> GetAsync<T>(object id, CancellationToken cancellationToken = default)
        {
            // The result depends on T: GetAsync<int>(7) yields 0, while GetAsync<string>(7) yields
            // null.
            return Task.FromResult(default(T));
        }

        public Task<T> GetAsync<T>(object id, LockMode lockMode, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(default(T));
        }

        public Task<string> GetEntityNameAsync(object obj, CancellationToken cancellationToken = default)
        {
            return Task.FromResult<string>(null);
        }

        /// <summary>
        /// The query-based Delete overloads report 0 rows affected for any query text, including
        /// null or empty; the text is not parsed, so a malformed query raises no error.
        /// </summary>
        public int Delete(string query, object[] values, NHibernate.Type.IType[] types) { return 0; }

        public int Delete(string query, object value, NHibernate.Type.IType type) { return 0; }

        public int Delete(string query) { return 0; }

        /// <summary>
        /// Object and entity-name deletes return without effect, and Contains still reports the
        /// object as attached afterward.
        /// </summary>
        public void Delete(object obj) { }

        public Task DeleteAsync(object obj, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        public Task DeleteAsync(string entityName, object obj, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The async query deletes mirror the synchronous ones: each task carries 0 as the
        /// affected-row count.
        /// </summary>
        public Task<int> DeleteAsync(string query, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(0);
        }

        public Task<int> DeleteAsync(string query, object value, NHibernate.Type.IType type, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(0);
        }

        public Task<int> DeleteAsync(string query, object[] values, NHibernate.Type.IType[] types, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(0);
        }

        public void DisableFilter(string filterName) { }

        public DbConnection Disconnect() { return null; }

        /// <summary>
        /// EnableFilter and GetEnabledFilter return null, so chaining a parameter call onto the
        /// result throws; DisableFilter accepts any name.
        /// </summary>
        public IFilter EnableFilter(string filterName) { return null; }

        public void Evict(object obj) { }

        public Task EvictAsync(object obj, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Flush does not change the dirty state: IsDirty still returns true after it.
        /// </summary>
        public void Flush() { }

        public Task FlushAsync(CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// For a reference type such as a mapped class the result is null; for a value type such as
        /// long it is 0, whatever id is given.
        /// </summary>
        public T Get<T>(object id, LockMode lockMode) { return default; }

        public T Get<T>(object id) { return default; }

        public object Get(System.Type clazz, object id, LockMode lockMode) { return null; }

        public object Get(System.Type clazz, object id) { return null; }

        /// <summary>
        /// LockMode is a class, so this returns no instance at all, and reading a member off the
        /// result throws.
        /// </summary>
        public LockMode GetCurrentLockMode(object obj) { return null; }

        public IFilter GetEnabledFilter(string filterName) { return null; }

        /// <summary>
        /// Null for any object, so an id obtained here cannot serve as a Dictionary key, which
        /// rejects null.
        /// </summary>
        public object GetIdentifier(object obj) { return null; }

        public IQuery GetNamedQuery(string queryName) { return null; }

        public NHibernate.Engine.ISessionImplementor GetSessionImplementation() { return null; }

        /// <summary>
        /// Fixed at true; IsDirtyAsync yields the same value through a completed task.
        /// </summary>
        public bool IsDirty() { return true; }

        public Task<bool> IsDirtyAsync(CancellationToken cancellationToken = default)
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// True for every argument, matching DefaultReadOnly; SetReadOnly does not change this
        /// answer.
        /// </summary>
        public bool IsReadOnly(object entityOrProxy) { return true; }

        public void JoinTransaction() { }

        /// <summary>
        /// The passed object is left untouched, so its properties keep whatever values the caller
        /// set before the call.
        /// </summary>
        public void Load(object obj, object id) { }

        public T Load<T>(object id) { return default; }

        public T Load<T>(object id, LockMode lockMode) { return default; }

        public object Load(System.Type theType, object id) { return null; }

        public object Load(System.Type theType, object id, LockMode lockMode) { return null; }

        /// <summary>
        /// Each LoadAsync overload ends in null, default(T) or a plain completed task, so there is
        /// never a loaded object to read.
        /// </summary>
        public Task<object> LoadAsync(System.Type theType, object id, LockMode lockMode, CancellationToken cancellationToken = default)
        {
            return Task.FromResult<object>(null);
        }

        public Task<object> LoadAsync(string entityName, object id, LockMode lockMode, CancellationToken cancellationToken = default)
        {
            return Task.FromResult<object>(null);
        }

        public Task<object> LoadAsync(System.Type theType, object id, CancellationToken cancellationToken = default)
        {
            return Task.FromResult<object>(null);
        }

        public Task<T> LoadAsync<T>(object id, LockMode lockMode, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(default(T));
        }

        public Task<T> LoadAsync<T>(object id, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(default(T));
        }

        public Task<object> LoadAsync(string entityName, object id, CancellationToken cancellationToken = default)
        {
            return Task.FromResult<object>(null);
        }

        public Task LoadAsync(object obj, object id, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        public void Lock(object obj, LockMode lockMode) { }

        public Task LockAsync(object obj, LockMode lockMode, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        public Task LockAsync(string entityName, object obj, LockMode lockMode, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        public Task<object> MergeAsync(object obj, CancellationToken cancellationToken = default)
        {
            return Task.FromResult<object>(null);
        }

        public Task<object> MergeAsync(string entityName, object obj, CancellationToken cancellationToken = default)
        {
            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// The entity passed in is not handed back; the task yields null.
        /// </summary>
        public Task<T> MergeAsync<T>(T entity, CancellationToken cancellationToken = default) where T : class
        {
            // The caller's instance is unchanged, but reassigning from the result loses it: entity
            // = await MergeAsync(entity) leaves entity null.
            return Task.FromResult<T>(null);
        }

        public Task<T> MergeAsync<T>(string entityName, T entity, CancellationToken cancellationToken = default) where T : class
        {
            return Task.FromResult<T>(null);
        }

        public Task PersistAsync(object obj, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        public Task PersistAsync(string entityName, object obj, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Query and QueryOver return null rather than an empty sequence, so applying a LINQ
        /// operator such as Where to the result throws ArgumentNullException.
        /// </summary>
        public IQueryable<T> Query<T>(string entityName) { return null; }

        public IQueryOver<T, T> QueryOver<T>(string entityName, Expression<Func<T>> alias) where T : class { return null; }

        public Task RefreshAsync(object obj, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        public Task RefreshAsync(object obj, LockMode lockMode, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        public Task ReplicateAsync(object obj, ReplicationMode replicationMode, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        public Task ReplicateAsync(string entityName, object obj, ReplicationMode replicationMode, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// SaveAsync overloads that return an identifier yield null; those taking an explicit id
        /// simply complete.
        /// </summary>
        public Task<object> SaveAsync(object obj, CancellationToken cancellationToken = default)
        {
            return Task.FromResult<object>(null);
        }

        public Task SaveAsync(object obj, object id, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        public Task<object> SaveAsync(string entityName, object obj, CancellationToken cancellationToken = default)
        {
            return Task.FromResult<object>(null);
        }

        public Task SaveAsync(string entityName, object obj, object id, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        public Task SaveOrUpdateAsync(object obj, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        public Task SaveOrUpdateAsync(string entityName, object obj, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        public Task SaveOrUpdateAsync(string entityName, object obj, object id, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Null rather than a builder, so no child session can be opened from this one.
        /// </summary>
        public ISharedSessionBuilder SessionWithOptions() { return null; }

        public void SetReadOnly(object entityOrProxy, bool readOnly) { }

        public Task UpdateAsync(object obj, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        public Task UpdateAsync(object obj, object id, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        public Task UpdateAsync(string entityName, object obj, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        public Task UpdateAsync(string entityName, object obj, object id, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        public void Reconnect(DbConnection connection) { }

        public void Reconnect() { }

        public void Refresh(object obj, LockMode lockMode) { }

        public void Refresh(object obj) { }

        public void Replicate(object obj, ReplicationMode replicationMode) { }

        public void Save(object obj, object id) { }

        /// <summary>
        /// The returned identifier is null, and the object is not given an id by this call.
        /// </summary>
        public object Save(object obj) { return null; }

        public void Save(string entityName, object obj, object id) { }

        public void SaveOrUpdate(object obj) { }

        public void Update(object obj, object id) { }

        public void SaveOrUpdate(string entityName, object obj, object id) { }

        public void Update(object obj) { }

        #endregion


        #region Implementation of ISession

        /// <summary>
        /// Every CreateCriteria form, by type, entity name or generic argument, with or without
        /// alias, returns null.
        /// </summary>
        public ICriteria CreateCriteria(string entityName, string alias) { return null; }

        public IQueryOver<T, T> QueryOver<T>() where T : class { return null; }

        public IQueryOver<T, T> QueryOver<T>(Expression<Func<T>> alias) where T : class { return null; }

        public IQueryOver<T, T> QueryOver<T>(string entityName) where T : class { return null; }

        #endregion


        #region Implementation of ISession

        public ICriteria CreateCriteria(string entityName) { return null; }

        public ICriteria CreateCriteria<T>(string alias) where T : class { return null; }

        public ICriteria CreateCriteria<T>() where T : class { return null; }

        public IMultiCriteria CreateMultiCriteria() { return null; }

        public void Delete(string entityName, object obj) { }

        public object Get(string entityName, object id) { return null; }

        public string GetEntityName(object obj) { return null; }

        /// <summary>
        /// Null for any entity mode, so no alternate session is produced.
        /// </summary>
        public ISession GetSession(EntityMode entityMode) { return null; }

        public IQueryable<T> Query<T>() { return null; }

        public object Load(string entityName, object id) { return null; }

        public object Load(string entityName, object id, LockMode lockMode) { return null; }

        public void Lock(string entityName, object obj, LockMode lockMode) { }

        public object Merge(string entityName, object obj) { return null; }

        /// <summary>
        /// As with MergeAsync&lt;T&gt;, the result is null rather than the entity passed in.
        /// </summary>
        public T Merge<T>(T entity) where T : class { return null; }

        public T Merge<T>(string entityName, T entity) where T : class { return null; }

        public void Update(string entityName, object obj, object id) { }

        public object Merge(object obj) { return null; }

        public void Persist(string entityName, object obj) { }

        public void Persist(object obj) { }

        public void Replicate(string entityName, object obj, ReplicationMode replicationMode) { }

        public object Save(string entityName, object obj) { return null; }

        public void SaveOrUpdate(string entityName, object obj) { }

        /// <summary>
        /// Returns null instead of this session, so fluent chaining such as
        /// SetBatchSize(50).Flush() throws NullReferenceException.
        /// </summary>
        public ISession SetBatchSize(int batchSize) { return null; }

        public void Update(string entityName, object obj) { }

        #endregion
        #region IDisposable implementation

        /// <summary>
        /// The body is empty, so calling Dispose once or many times has no effect, and the instance
        /// keeps answering calls with the same fixed values afterward.
        /// </summary>
        public void Dispose()
        {
        }

        private void Disposing(bool disposing) { }

        #endregion
    }
}
