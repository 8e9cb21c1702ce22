/*
 * Wraps Newtonsoft.Json so callers never see exceptions: a failed serialize yields an empty
 * string, a failed deserialize yields the default of T.
 */
using System;
using Newtonsoft.Json;

namespace ZenlaTro.Core.Helpers
{
    public static class JsonSerializerHelper
    {
        public static string SerializeObject(object obj)
        {
            var serializedvalue = string.Empty;

            try
            {
                serializedvalue = JsonConvert.SerializeObject(obj);
            }
            catch (Exception ex)
            {

            }

            return serializedvalue;
        }

        public static T DeserializeObject<T>(string Jsonvalue)
        {
            T deserialisedobj =  default(T);

            try
            {
                // Malformed or mismatched JSON lands in the catch, returning default(T), such as
                // null or 0.
                deserialisedobj = JsonConvert.DeserializeObject<T>(Jsonvalue);
                return deserialisedobj;
            }
            catch (Exception ex)
            {

            }

            return deserialisedobj;
        }
    }
}
