using System;
using System.IO;
using Xunit;
using ZenlaTro.Core;

namespace ZenlaTro.Tests.Core
{
    /// <summary>Each start of the app checks the database's version and upgrades an older one once.</summary>
    public class DatabaseUpgradeTests
    {
        [Fact]
        public void AnUpgradedDatabaseKeepsItsErrorLogOnTheNextStart()
        {
            string path = Path.Combine(Path.GetTempPath(), "zta-" + Guid.NewGuid().ToString("N") + ".db");
            using (var db = new DatabaseManager(path))
            {
                // Version 4: its upgrade rebuilds the error log.
                db.Execute("INSERT INTO DatabaseVersion (VersionNumber) VALUES (4)");
                db.checkDatabaseForUpdate();
                db.saveErrorLog("1/1/2026 10:00:00", "after the upgrade");
            }
            using (var db = new DatabaseManager(path))
            {
                db.checkDatabaseForUpdate();
                Assert.Contains(db.getErrorLogs(), x => x.Data == "after the upgrade");
            }
        }
    }
}
