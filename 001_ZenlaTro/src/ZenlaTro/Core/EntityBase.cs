/*
 * Base class for stored entities keyed by TKey, which report each property change through
 * INotifyPropertyChanged-style events. Each setter stores its field first and then raises
 * PropertyChanged, named by CallerMemberName. The constructor stamps every new instance as active,
 * in the New state, modified at the current local time. GetChanges uses reflection to compare this
 * entity's readable and writable properties with those of another entity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using SQLite;
using ZenlaTro.Core.Abstract;

namespace ZenlaTro.Core
{
    /// <summary>
    /// Base of every stored row: Id is the SQLite primary key, the client properties track the
    /// row's local state.
    /// </summary>
    public abstract class EntityBase<TKey> : IDataEntity<TKey>
    {
        TKey id;
        DateTime modifiedClient;
        bool isActive;
        bool isLocked;
        int entityState;

        public event PropertyChangedEventHandler PropertyChanged;

        protected EntityBase()
        {
            // The constructor assigns the fields directly, so a freshly built entity raises no
            // PropertyChanged events.
            modifiedClient = DateTime.Now;
            isActive = true;
            // The state is stored as an int; SetEntityState and GetEntityState convert to and from
            // ClientEntityState.
            entityState = (int)ClientEntityState.New;
        }

        [PrimaryKey]
        [XmlIgnore]
        public TKey Id
        {
            get { return id; }
            set { id = value; OnPropertyChanged(); }
        }

        [XmlIgnore]
        public DateTime ModifiedClient
        {
            get { return modifiedClient; }
            set { modifiedClient = value; OnPropertyChanged(); }
        }

        [XmlIgnore]
        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; OnPropertyChanged(); }
        }

        [XmlIgnore]
        public bool IsLocked
        {
            get { return isLocked; }
            set { isLocked = value; OnPropertyChanged(); }
        }

        [XmlIgnore]
        public int EntityState
        {
            get { return entityState; }
            set { entityState = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// The stored properties (not ModifiedClient, which records the change itself) whose values
        /// differ from the original's.
        /// </summary>
        public IEnumerable<PropertyInfo> GetChanges(IDataEntity<TKey> original)
        {
            // The comparison uses object.Equals, so reference-typed values count as changed unless
            // their type overrides Equals. Id is included. For example, two rows that differ only
            // in IsActive (true against false) give just IsActive. GetValue on an original that is
            // null or of another type throws. ToList takes the snapshot now, so later edits do not
            // change the result.
            return GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0
                    && p.Name != nameof(ModifiedClient)
                    && p.GetCustomAttribute<IgnoreAttribute>() == null)
                .Where(p => !Equals(p.GetValue(this), p.GetValue(original)))
                .ToList();
        }

        public void SetEntityState(ClientEntityState state)
        {
            EntityState = (int)state;
        }

        public ClientEntityState GetEntityState()
        {
            return (ClientEntityState)EntityState;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills in the calling property's name, for example "IsLocked" when
            // called from that setter.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
