using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;
using ZenlaTro.Core;

namespace ZenlaTro.Tests
{
    /// <summary>
    /// The build settings are process-wide statics: tests that change them run in this collection,
    /// one at a time, and put every static field back when they finish.
    /// </summary>
    [CollectionDefinition(Name)]
    public class AppConfigurationsCollection
    {
        public const string Name = "AppConfigurations";
    }

    public abstract class AppConfigurationsState : IDisposable
    {
        readonly Dictionary<FieldInfo, object> saved = new[] { typeof(AppConfigurations), typeof(DBConstants) }
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly)
            .ToDictionary(f => f, f => f.GetValue(null));

        public void Dispose()
        {
            foreach (var field in saved)
                field.Key.SetValue(null, field.Value);
        }
    }
}
