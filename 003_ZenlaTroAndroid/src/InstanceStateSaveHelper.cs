#region Imports

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace ZenlaTro.Android
{
    /// <summary>
    /// Holds screen state as key/value pairs so it can be restored later. Values are stored as
    /// object, so readers must ask for the same type that was stored.
    /// </summary>
    public class InstanceStateSaveHelper
    {
        public Dictionary<string, object> StateValues { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public InstanceStateSaveHelper()
        {
            StateValues = new Dictionary<string, object>();
        }

        #region Public Members

        /// <summary>
        /// Unique common method to set a value on a key
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        public void SetValueForKey(string Key, object Value)
        {
            try
            {
                if (StateValues == null)
                {
                    return;
                }

                // An existing key is overwritten, so setting a key twice keeps only the latest
                // value. A null key throws inside the try and is silently ignored.
                if (StateValues.TryGetValue(Key, out var oldVal))
                {
                    StateValues[Key] = Value;
                }
                else
                {
                    // The add is skipped only if the key appeared after the lookup above; the
                    // fallback then overwrites it so the newest value always wins.
                    var added = !StateValues.ContainsKey(Key);
                    if (added) StateValues.Add(Key, Value);

                    if (!added && StateValues.ContainsKey(Key))
                    {
                        StateValues[Key] = Value;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unique common method to get a saved value from a key
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Key"></param>
        /// <param name="DefaultValue"></param>
        /// <returns></returns>
        public T GetValueForKey<T>(string Key, T DefaultValue = default(T))
        {
            // Returns DefaultValue when the key is missing, the key is null, or the stored value
            // cannot be cast to T. A stored null for a value type also falls back to the default.
            try
            {
                if (StateValues != null && StateValues.ContainsKey(Key))
                {
                    if (StateValues.TryGetValue(Key, out object value))
                    {
                        return (T)value;
                    }
                    else
                    {
                        return DefaultValue;
                    }
                }
            }
            catch (Exception)
            {
            }
            return DefaultValue;
        }

        /// <summary>
        /// Unique common method to get all available keys in insatnce state save helper
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetAvailableKeys()
        {
            try
            {
                // Returns a copy of the keys, so callers may change StateValues while iterating
                // the result.
                return StateValues != null && StateValues.Any() ? StateValues.Keys.ToList() : new List<string> { };
            }
            catch (Exception)
            {
            }
            return new List<string> { };
        }

        /// <summary>
        /// Unique common method to get the value type for provided key
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        public Type GetValueType(string Key)
        {
            try
            {
                if (StateValues != null && StateValues.ContainsKey(Key))
                {
                    // A key stored with a null value throws on GetType and ends up returning null,
                    // the same as a missing key.
                    return StateValues.TryGetValue(Key, out object value) ? value.GetType() : null;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        #endregion

    }
}
