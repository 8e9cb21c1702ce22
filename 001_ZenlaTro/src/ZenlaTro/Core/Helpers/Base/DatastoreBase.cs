using System;
using System.Collections.Generic;
using System.Linq;
using ZenlaTro.Core.Abstract;
using SQLite;
using ZenlaTro.Core.Models.Domain;

namespace ZenlaTro.Core.Helpers.Base
{
    /// <summary>
    /// Encrypted SQLite connection that every record store derives from; opened read-write, created
    /// if absent, with full mutex.
    /// </summary>
    public abstract class DatastoreBase : SQLiteConnection
    {
        const string DB_PW = "<DATABASE_KEY>";
        const string cipher_license_key = "<CIPHER_LICENSE_KEY>";
        internal string AppVersion { get; set; }

        public DatastoreBase(string path) : base(new SQLiteConnectionString(path, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex, true, key: DB_PW))
        {
            //Activate cipher 
            ExecuteScalar<int>($"PRAGMA cipher_license = '{cipher_license_key}';");
        }

        /// <summary>
        /// Rebuilds indexes, then compacts the file; failures are logged, not thrown.
        /// </summary>
        public virtual void Reindex()
        {
            try
            {
                base.Execute("REINDEX;");
                base.Execute("VACUUM;");
            }
            catch (Exception ex)
            {
                saveErrorLog(string.Format("{0:d/M/yyyy HH:mm:ss}", DateTime.Now), ex.Message + " " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Does nothing here; derived stores override it to record errors.
        /// </summary>
        public virtual void saveErrorLog(string Date, string Error)
        {

        }


        /// <summary>
        /// gets a list of items matching T
        /// </summary>
        /// <returns>The items.</returns>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public IEnumerable<T> GetItems<T, TKey>() where T : IDataEntity<TKey>, new()
        {
            return GetAllItems<T, TKey>().ToList();
        }

        public long GetItemsCount<T, TKey>() where T : IDataEntity<TKey>, new()
        {
            // The table name comes from the type name, so each entity class must map to a table of
            // the same name.
            return ExecuteScalar<int>($"SELECT COUNT(*) FROM {typeof(T).Name}");
        }

        /// <summary>
        /// Gets an instance of T (must be a valid type in the DB)
        /// </summary>
        /// <returns>The item.</returns>
        /// <param name="id">Identifier.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public T GetItem<T, TKey>(TKey id) where T : IDataEntity<TKey>, new()
        {
            Type idType = typeof(TKey);

            // Dispatches on the key type; any key type other than int, Guid, string, double, long
            // or short is logged and rejected.
            if (idType == typeof(int))
                return GetItemIntKey<T, TKey>(id);
            else if (idType == typeof(Guid))
                return GetItemGuidKey<T, TKey>(id);
            else if (idType == typeof(string))
                return GetItemStringKey<T, TKey>(id);
            else if (idType == typeof(double))
                return GetItemDoubleKey<T, TKey>(id);
            else if (idType == typeof(long))
            return GetItemLongKey<T, TKey>(id);
            else if (idType == typeof(short))
                return GetItemShortKey<T, TKey>(id);

            saveErrorLog(string.Format("{0:d/M/yyyy HH:mm:ss}", DateTime.Now), "This type of primary key is not currently supported");
            throw new NotSupportedException("This type of primary key is not currently supported");
        }

        private T GetItemIntKey<T, TKey>(TKey id) where T : IDataEntity<TKey>, new()
        {
            var item = Convert.ToInt32(id);
            // The key is bound as text; SingleOrDefault throws if more than one row shares the Id.
            return DeferredQuery<T>($"SELECT * FROM {typeof(T).Name} WHERE Id = ?", item.ToString())
               .SingleOrDefault();
        }

        private T GetItemGuidKey<T, TKey>(TKey id) where T : IDataEntity<TKey>, new()
        {
            var item = (Guid)(object)id;

            return DeferredQuery<T>($"SELECT * FROM {typeof(T).Name} WHERE Id = ?", item.ToString())
                .SingleOrDefault();

        }

        private T GetItemStringKey<T, TKey>(TKey id) where T : IDataEntity<TKey>, new()
        {
            var item = (string)(object)id;
            return DeferredQuery<T>($"SELECT * FROM {typeof(T).Name} WHERE Id = ?", item.ToString())
                .SingleOrDefault();
        }

        private T GetItemDoubleKey<T, TKey>(TKey id) where T : IDataEntity<TKey>, new()
        {
            var item = Convert.ToDouble(id);
            return DeferredQuery<T>($"SELECT * FROM {typeof(T).Name} WHERE Id = ?", item.ToString())
                .SingleOrDefault();
        }

        private T GetItemLongKey<T, TKey>(TKey id) where T : IDataEntity<TKey>, new()
        {
            var item = Convert.ToInt64(id);
            return DeferredQuery<T>($"SELECT * FROM {typeof(T).Name} WHERE Id = ?", item.ToString())
                .SingleOrDefault();
        }

        private T GetItemShortKey<T, TKey>(TKey id) where T : IDataEntity<TKey>, new()
        {
            var item = Convert.ToInt16(id);
            return DeferredQuery<T>($"SELECT * FROM {typeof(T).Name} WHERE Id = ?", item.ToString())
                .SingleOrDefault();
        }

        /// <summary>
        /// Inserts or Updates all the items in the enumerable
        /// </summary>
        /// <param name="items">Items.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        internal bool SaveItems<T, TKey>(IEnumerable<T> items, bool HardReplace = true) where T : IDataEntity<TKey>, new()
        {
            lock (locker)
            {
                try
                {
                    base.BeginTransaction();
                    foreach (var item in items)
                    {
                        // The outer lock is already held, so each inner save is told not to take
                        // it again.
                        SaveItem<T, TKey>(item, new ItemSaveConfigs { ShouldLock = false }, HardReplace);
                    }
                    Commit();
                }
                catch (Exception ex)
                {
                    Rollback();
                    saveErrorLog(string.Format("{0:d/M/yyyy HH:mm:ss}", DateTime.Now), ex.Message + " " + ex.StackTrace);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Inserts or Updates the item.
        /// </summary>
        /// <returns>The unique Id.</returns>
        
        /// <param name="item">Item.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public TKey SaveItem<T, TKey>(T item, ItemSaveConfigs Configs, bool HardReplace = true) where T : IDataEntity<TKey>, new()
        {
            
            Type idType = typeof(TKey);
            var savedValue = default(TKey);
            var lockTaken = false;
            // The lock is taken only when Configs asks for it; a null Configs saves without
            // locking.
            if (Configs != null && Configs.ShouldLock)
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
            }
            try
            {
                // HardReplace skips change detection and ModifiedClient stamping, doing a plain
                // update-or-insert.
                if (HardReplace)
                {
                    savedValue = SaveSimple<T, TKey>(item);
                }
                else if (idType == typeof(int))
                    savedValue = SaveItemIntKey<T, TKey>(item);
                else if (idType == typeof(Guid))
                    savedValue = SaveItemGuidKey<T, TKey>(item);
                else if (idType == typeof(string))
                    savedValue = SaveItemStringKey<T, TKey>(item);
                else if (idType == typeof(double))
                    savedValue = SaveItemDoubleKey<T, TKey>(item);
                else if (idType == typeof(long))
                    savedValue = SaveItemLongKey<T, TKey>(item);
                else if (idType == typeof(short))
                    savedValue = SaveItemShortKey<T, TKey>(item);
                else
                    throw new NotSupportedException("This type of primary key is not currently supported");
            }
            finally
            {
                // The lock, if taken, is released even when a save throws.
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }
            return savedValue;
        }

        /// <summary>
        /// Update returns the number of rows changed; zero means no row had this Id, so the item is
        /// inserted instead.
        /// </summary>
        private TKey SaveSimple<T, TKey>(T item) where T : IDataEntity<TKey>, new()
        {
            var result = Update(item);
            if (result == 0)
            {
                Insert(item);
            }
            return item.Id;
        }

        private TKey SaveItemShortKey<T, TKey>(T item) where T : IDataEntity<TKey>, new()
        {
            T existing = default(T);
            // An Id of 0 marks a new item, so no lookup is done and it goes straight to insert.
            if (Convert.ToInt16(item.Id) != 0)
            {
                //In case we are migrating an item over that has is's own Id, check if 
                //it already exisits just in case
                existing = GetItem<T, TKey>(item.Id);
            }

            if (!IsNullOrEmpty(existing))
            {
                //The item has already been saved once before in the data store
                if (item.GetChanges(existing).Any())
                {
                    // ModifiedClient is only stamped when at least one field differs from the
                    // stored copy.
                    item.ModifiedClient = DateTime.Now;
                    base.Update(item);
                }

                return item.Id;
            }
            else
            {
                // Insert returns the row count here, not the rowid, so the lookup uses the last
                // inserted rowid instead.
                var result = Insert(item);

                //get the newly inserted item
                var itemID = CreateCommand($"SELECT Id FROM {typeof(T).Name} WHERE rowid = last_insert_rowid()").ExecuteScalar<short>();

                return (TKey)(object)itemID;
            }
        }

        private TKey SaveItemDoubleKey<T, TKey>(T item) where T : IDataEntity<TKey>, new()
        {
            T existing = default(T);
            if (Convert.ToDouble(item.Id) != 0.00)
            {
                //In case we are migrating an item over that has is's own Id, check if 
                //it already exisits just in case
                existing = GetItem<T, TKey>(item.Id);
            }

            if (!IsNullOrEmpty(existing))
            {
                //The item has already been saved once before in the data store
                if (item.GetChanges(existing).Any())
                {
                    item.ModifiedClient = DateTime.Now;
                    base.Update(item);
                }

                return item.Id;
            }
            else
            {
                var result = Insert(item);

                //get the newly inserted item
                var itemID = CreateCommand($"SELECT Id FROM {typeof(T).Name} WHERE rowid = last_insert_rowid()").ExecuteScalar<double>();

                return (TKey)(object)itemID;
            }
        }

        private TKey SaveItemStringKey<T, TKey>(T item) where T : IDataEntity<TKey>, new()
        {
            T existing = default(T);
            // String keys are never generated, so an empty Id on a new item is rejected below
            // rather than inserted.
            var item_id = (string)(object)item.Id;
            if (!string.IsNullOrEmpty(item_id))
            {
                //In case we are migrating an item over that has is's own Id, check if 
                //it already exisits just in case
                existing = GetItem<T, TKey>(item.Id);
            }

            if (!IsNullOrEmpty(existing))
            {
                //The item has already been saved once before in the data store
                if (item.GetChanges(existing).Any())
                {
                    item.ModifiedClient = DateTime.Now;
                    base.Update(item);
                }

                return item.Id;
            }
            else
            {
                if (string.IsNullOrEmpty(item_id))
                {
                    throw new InvalidOperationException("Id must be assigned before saving entity");
                }

                Insert(item);

                return item.Id;
            }
        }

        private TKey SaveItemGuidKey<T, TKey>(T item) where T : IDataEntity<TKey>, new()
        {
            T existing = default(T);
            var item_id = (Guid)(object)item.Id;
            // Guid.Empty means unsaved; a fresh Guid is assigned before insert so the returned Id
            // is always set.
            if (item_id != Guid.Empty)
            {
                //In case we are migrating an item over that has is's own Id, check if 
                //it already exisits just in case
                existing = GetItem<T, TKey>(item.Id);
            }

            if (!IsNullOrEmpty(existing))
            {
                //The item has already been saved once before in the data store
                if (item.GetChanges(existing).Any())
                {
                    item.ModifiedClient = DateTime.Now;
                    base.Update(item);
                }

                return item.Id;
            }
            else
            {
                if (item_id == Guid.Empty)
                {
                    item.Id = (TKey)(object)Guid.NewGuid();
                }

                Insert(item);
                
                return item.Id;
            }
        }

        private TKey SaveItemIntKey<T, TKey>(T item) where T : IDataEntity<TKey>, new()
        {
            T existing = default(T);
            if (Convert.ToInt32(item.Id) != 0)
            {
                //In case we are migrating an item over that has is's own Id, check if 
                //it already exisits just in case
                existing = GetItem<T, TKey>(item.Id);
            }

            if (!IsNullOrEmpty(existing))
            {
                //The item has already been saved once before in the data store
                if (item.GetChanges(existing).Any())
                {
                    item.ModifiedClient = DateTime.Now;
                    base.Update(item);
                }

                return item.Id;
            }
            else
            {
                var result = Insert(item);

                //get the newly inserted item
                var itemID = CreateCommand($"SELECT Id FROM {typeof(T).Name} WHERE rowid = last_insert_rowid()").ExecuteScalar<int>();

                return (TKey)(object)itemID;
            }
        }

        private TKey SaveItemLongKey<T, TKey>(T item) where T : IDataEntity<TKey>, new()
        {
            T existing = default(T);
            if (Convert.ToInt64(item.Id) != 0)
            {
                //In case we are migrating an item over that has is's own Id, check if 
                //it already exisits just in case
                existing = GetItem<T, TKey>(item.Id);
            }

            if (!IsNullOrEmpty(existing))
            {
                //The item has already been saved once before in the data store
                if (item.GetChanges(existing).Any())
                {
                    item.ModifiedClient = DateTime.Now;
                    base.Update(item);
                }

                return item.Id;
            }
            else
            {
                var result = Insert(item);

                //get the newly inserted item
                var itemID = CreateCommand($"SELECT Id FROM {typeof(T).Name} WHERE rowid = last_insert_rowid()").ExecuteScalar<long>();

                return (TKey)(object)itemID;
            }
        }

        /// <summary>
        /// Deletes all the items in the enumerable from the local store
        /// </summary>
        /// <param name="items">Items to be deleted.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public bool DeleteItems<T, TKey>(IEnumerable<T> items) where T : IDataEntity<TKey>, new()
        {
            // All deletes share one transaction; a failure rolls back every one, and the method
            // returns false.
            lock (locker)
            {
                try
                {
                    base.BeginTransaction();
                    {
                        foreach (var item in items)
                        {
                            var id = item.Id;
                            Delete<T>(id);
                        }

                        Commit();
                    }
                    
                }
                catch (Exception ex)
                {
                    Rollback();
                    saveErrorLog(string.Format("{0:d/M/yyyy HH:mm:ss}", DateTime.Now), ex.Message + " " + ex.StackTrace);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Deletes an Item with the provided Id
        /// </summary>
        /// <returns>The item.</returns>
        /// <param name="id">Identifier.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public int DeleteItem<T, TKey>(TKey id) where T : IDataEntity<TKey>, new()
        {
            return base.Delete<T>(id);
        }

        /// <summary>
        /// Determines if the value is null or empty (or default).
        /// </summary>
        /// <returns><c>true</c> if is null or empty the specified value; otherwise, <c>false</c>.</returns>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        private bool IsNullOrEmpty<T>(T value)
        {
            if (typeof(T) == typeof(string))
                return string.IsNullOrEmpty(value as string);
            else if (value != null)
            {
                var empty = default(T);
                return value.Equals(empty);
            }
            return true;
        }

        /// <summary>
        /// Loads the whole table into memory before filtering, so the predicate runs in memory and
        /// not as SQL.
        /// </summary>
        public T GetSingleOrDefault<T, TKey>(Func<T, bool> predicate) where T : IDataEntity<TKey>, new()
        {
            return GetAllItems<T, TKey>().SingleOrDefault(predicate);
        }

        public IEnumerable<T> GetItemsWhere<T, TKey>(Func<T, bool> predicate) where T : IDataEntity<TKey>, new()
        {
            return GetAllItems<T, TKey>().Where(predicate).ToList();
        }

        public T GetFirstOrDefault<T, TKey>(Func<T, bool> predicate) where T : IDataEntity<TKey>, new()
        {
            return GetAllItems<T, TKey>().FirstOrDefault(predicate);
        }

        public T GetFirstOrDefault<T, TKey>() where T : IDataEntity<TKey>, new()
        {
            return GetAllItems<T, TKey>().FirstOrDefault();
        }

        public IEnumerable<T> GetAllItems<T, TKey>() where T : IDataEntity<TKey>, new()
        {
            return CreateCommand($"SELECT * FROM {typeof(T).Name}")
                .ExecuteDeferredQuery<T>().ToList();
        }

        /// <summary>
        /// Each Id is deleted with its own statement and no shared transaction, so a failure
        /// partway leaves earlier deletes in place.
        /// </summary>
        public void DeleteAllItemsWithId<T, Tkey>(List<Tkey> Ids)
        {
            foreach (Tkey item in Ids)
            {
                DeleteItemWithId<T, Tkey>(item);
            }
        }

        public void DeleteItemWithId<T, Tkey>(Tkey Id)
        {
            CreateCommand($"DELETE FROM {typeof(T).Name} WHERE Id = ?", Id)
                .ExecuteNonQuery();
        }

        /// <summary>
        /// Column names are joined with AND; a null key becomes IS NULL and adds no argument, and
        /// non-null keys are bound as text.
        /// </summary>
        public IEnumerable<T> GetItemsWithIndexedProperty<T, TKey>(string[] ColumnNames, object[] Keys) where T : IDataEntity<TKey>, new()
        {
            string sql = string.Empty;
            var args = new List<object>();
            var index = 0;
            // Keys must hold at least as many entries as ColumnNames, matched by position.
            foreach (var ColName in ColumnNames)
            {
                if (string.IsNullOrEmpty(sql))
                {
                    if (Keys.ElementAt(index) != null)
                    {
                        sql += " WHERE " + ColName + " = ?";
                        args.Add(Keys.ElementAt(index)?.ToString());
                    }
                    else
                    {
                        sql += " WHERE " + ColName + " is NULL";
                    }
                }
                else
                {
                    if (Keys.ElementAt(index) != null)
                    {
                        sql += " AND " + ColName + " = ?";
                        args.Add(Keys.ElementAt(index)?.ToString());
                    }
                    else
                    {
                        sql += " AND " + ColName + " is NULL";
                    }
                    
                }

                index += 1;
            }

            return CreateCommand($"SELECT * FROM {typeof(T).Name}" + sql, args.ToArray())
                .ExecuteDeferredQuery<T>().ToList();
        }

        /// <summary>
        /// Matches any of the keys with OR; non-string keys are bound as empty strings.
        /// </summary>
        public IEnumerable<T> GetItemsWithIndexedProperty<T, TKey>(string ColumnName, object[] Keys) where T : IDataEntity<TKey>, new()
        {
            var sql = $"SELECT * FROM {typeof(T).Name} WHERE ";
            var args = new object[Keys.Length];
            int index = 0;

            // An empty Keys array leaves a trailing WHERE with nothing after it.
            for (var i = 0; i < Keys.Length; i++)
            {
                var item = Keys[i] as string;

                if (i == 0)
                {
                    sql = sql + ColumnName + " = ?";
                }
                else
                {
                    sql = sql + " OR " + ColumnName + " = ?";
                }
                args[i] = item ?? string.Empty;
                
                index += 1;
            }

            return CreateCommand(sql, args).ExecuteDeferredQuery<T>().ToList();
        }

        public T GetItemWithIndexedProperty<T, TKey>(string[] ColumnNames, object[] Keys) where T : IDataEntity<TKey>, new()
        {
            return GetItemsWithIndexedProperty<T, TKey>(ColumnNames, Keys).SingleOrDefault();
        }

        /// <summary>
        /// Static, so the lock is shared by every store instance, not just this connection.
        /// </summary>
        static object locker = new object();
    }
}
