using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace ZenlaTro.Core
{
    /// <summary>
    /// Stored as an int in IDataEntity.EntityState, so these numeric values are persisted and must
    /// not be renumbered.
    /// </summary>
    public enum ClientEntityState
    {
        New = 1,
        Modified = 2,
        Removed = 3,
        Synchronised = 4,
        Archived = 5,
        SynchronisedWithError = 6
    }
}

namespace ZenlaTro.Core.Abstract
{
    /// <summary>
    /// Defines the interface for domain entities
    /// </summary>
    public interface IDataEntity<TKey> : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the unique identifier
        /// </summary>
        TKey Id { get; set; }

        #region Client Properties
        /// <summary>
        /// Last modified date
        /// </summary>
        DateTime ModifiedClient { get; set; }
        /// <summary>
        /// Must be set to true to be eligable for synchronisation
        /// </summary>
        bool IsActive { get; set; }
        /// <summary>
        /// Record is locked when it has been synchronised
        /// </summary>
        bool IsLocked { get; set; }
        /// <summary>
        /// Last client state
        /// </summary>
        int EntityState { get; set; }

        /// <summary>
        /// Compares this entity against an earlier copy and yields the properties whose values
        /// differ.
        /// </summary>
        IEnumerable<PropertyInfo> GetChanges(IDataEntity<TKey> original);
        /// <summary>
        /// Sets EntityState from the enum; together with GetEntityState it keeps the stored int and
        /// the enum in step.
        /// </summary>
        void SetEntityState(ClientEntityState state);
        ClientEntityState GetEntityState();
        #endregion

    }
}
