/*
 * Keeps audit data in a local SQLite database through sqlite-net. It mixes hand-written tables
 * that hold opaque payloads or keyed audit rows with tables generated from model classes.
 * Construction creates any missing tables, then copies rows from a leftover ".old" database file
 * through the same save methods used at runtime. Most public methods hold one process-wide static
 * Mutex for their whole body, so calls from different threads run one at a time; the owning thread
 * can re-enter it, so these methods may call each other while holding it. Errors are mostly
 * swallowed: writers report false or nothing, and readers return null, an empty collection or a
 * default.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.IO;
using ZenlaTro.Core.Helpers;
using ZenlaTro;
using ZenlaTro.Core.Models;
using ZenlaTro.Core.Helpers.Base;
using ZenlaTro.Core.Models.Evidence;
using Newtonsoft.Json;

namespace ZenlaTro.Core
{
    public class DatabaseManager : DatastoreBase, IDatabaseManager
    {
        /// <summary>
        /// Unnamed, so it is local to this process, and static, so every DatabaseManager instance
        /// shares one lock. A Mutex belongs to the thread that acquired it and may be acquired
        /// again by that thread. Each WaitOne must be matched by one ReleaseMutex from that same
        /// thread, which is why SaveHospitalItems and checkDatabaseForUpdate can call other locking
        /// methods without deadlocking.
        /// </summary>
        static Mutex mut = new Mutex();
        /// <summary>
        /// Holds a text label that each locking method sets right after it acquires mut, so it
        /// reflects the most recent holder.
        /// </summary>
        static string LastLocked;

        /// <summary>
        /// Tables are created before the migration runs so the copy targets exist. The migration
        /// goes through the public save methods, each taking the lock on its own, since the
        /// constructor holds none.
        /// </summary>
        public DatabaseManager(string path) : base(path)
        {
            createTables();

            MigrateData(path);
        }

        /// <summary>
        /// Looks for a sibling file named after the database path plus ".old"; for "app.db" that is
        /// "app.db.old", and when it is absent nothing happens. Each table is read whole from the
        /// old file and written into this database. A save that returns false is turned into an
        /// exception, so the catch logs it and the old file stays in place. The whole copy is then
        /// attempted again on the next construction.
        /// </summary>
        void MigrateData(string path)
        {
            var oldPath = path + ".old";
            if(File.Exists(oldPath))
            {
                try
                {
                    // The final true asks sqlite-net to store DateTime values as ticks. This
                    // connection is separate from this object's own and is closed just before the
                    // old file is deleted.
                    var Old_db = new SQLiteConnection(
                    new SQLiteConnectionString(
                        oldPath,
                        SQLiteOpenFlags.ReadWrite |
                        SQLiteOpenFlags.Create |
                        SQLiteOpenFlags.SharedCache, true));
                    List<AuditedWards_DBObject> Items;
                    List<AuditedQuestionnaires_DBObject> Items2;
                    List<AreaAuditedIncomplete> Items3;
                    List<ImageEvidence> Items4;
                    List<Quarantine_DBObject> Items5;


                    // AuditedWards rows go through saveWardReport's INSERT OR REPLACE keyed on
                    // WardId, AuditType and SlotId, so a repeated migration overwrites them rather
                    // than duplicating them. DomainId is not passed, so copied rows get the
                    // default 0.
                    Items = Old_db.Query<AuditedWards_DBObject>("SELECT * FROM AuditedWards;", new object[0]);
                    if (Items.Any())
                    {
                        foreach (var io in Items)
                        {
                            if (!saveWardReport(io.WardId, io.AuditType, io.SlotId, io.AuditedWardData))
                                throw new InvalidOperationException("Copying AuditedWards row failed");
                        }
                        Items.Clear();
                        Items = null;
                    }
                    Items2 = Old_db.Query<AuditedQuestionnaires_DBObject>("SELECT * FROM AuditedQuestionnaires;", new object[0]);
                    if (Items2.Any())
                    {
                        foreach (var io in Items2)
                        {
                           
                            // Rows are rebuilt as AreaAudited objects because saveAuditedArea
                            // takes that type. The constructor receives DateTime.Now, but
                            // AuditDate and the functional risk category id are then overwritten
                            // from the old row, so the copy keeps its original values.
                            // Convert.ToBoolean turns the stored skip flag into the bool the
                            // constructor expects.
                            var thing = new AreaAudited(io.QuestionareDataJSON, io.SlotId,io.WardId, io.WardAreaID, Convert.ToBoolean( io.bSkiped), io.AmbulanceReg, io.SkippedReason, DateTime.Now, io.AreaName, io.AuditType);
                            thing.fkWardAreaFunctionalRiskCategoryId = io.fkWardAreaFunctionalRiskCategoryId;
                            thing.AuditDate = io.AuditDate;
                            if (!saveAuditedArea(thing))
                                throw new InvalidOperationException("Copying AuditedQuestionnaires row failed");

                        }
                        Items2.Clear();
                        Items2 = null;
                    }
                    Items3 = Old_db.Query<AreaAuditedIncomplete>("SELECT * FROM AreaAuditedIncomplete;", new object[0]);
                    if (Items3.Any())
                    {
                        foreach (var io in Items3)
                        {
                            // SaveAreaAuditedIncompleteItem wraps each row in its own transaction,
                            // so rows copied before a failing one stay committed.
                            if (!SaveAreaAuditedIncompleteItem(io))
                                throw new InvalidOperationException("Copying AreaAuditedIncomplete row failed");
                        }
                        Items3.Clear();
                        Items3 = null;
                    }
                    Items4 = Old_db.Query<ImageEvidence>("SELECT * FROM ImageEvidence;", new object[0]);
                    if (Items4.Any())
                    {

                        // All image rows are saved in a single transaction, so either every one is
                        // written or none is.
                        if (!SaveImageEvindeceItems(Items4))
                            throw new InvalidOperationException("Copying ImageEvidence rows failed");
                       


                        Items4.Clear();
                        Items4 = null;
                    }
                    Items5 = Old_db.Query<Quarantine_DBObject>("SELECT * FROM Quarantine;", new object[0]);
                    if (Items5.Any())
                    {
                        foreach (var io in Items5)
                        {
                            // Quarantine rows are copied through saveFailedAudit, which appends
                            // with a plain INSERT into a table that has no key.
                            if (!saveFailedAudit(io.Date, io.Data))
                                throw new InvalidOperationException("Copying Quarantine row failed");
                        }
                        Items5.Clear();
                        Items5 = null;
                    }

                    Old_db.Close();
                    // Reached only when every copy above returned without throwing. A save method
                    // that reports failure throws above, which stops this delete.
                    File.Delete(oldPath);


                }
                catch(Exception e)
                {
                    // Reached when a query on the old file or a copy fails. The message and stack
                    // trace go to ErroLog and the exception goes no further, so construction still
                    // completes.
                    saveErrorLog(DateTime.Now.ToString(),e.Message + e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Every statement uses CREATE TABLE IF NOT EXISTS or sqlite-net's CreateTable, so running
        /// this on an existing database leaves its data in place; checkDatabaseForUpdate also calls
        /// it after dropping tables. An exception stops at the failing statement, leaves the later
        /// tables uncreated and is not reported.
        /// </summary>
        void createTables()
        {

		
            // WaitOne(1000) returns false after one second without the lock, and the empty loop
            // retries until it succeeds, so the wait has no upper bound.
            while (!mut.WaitOne(1000)) { }
            LastLocked = "createTables";
            try
            {
                
                // Tables with a single Data BLOB column hold opaque payloads, one per row, written
                // by saveDataByType and read by getDataByType.
                Execute(@"CREATE TABLE IF NOT EXISTS `Hierarchy` (
	`Data`	BLOB
);", new object[0]);
                Execute(@"CREATE TABLE IF NOT EXISTS `WardsData` (
	`Data`	BLOB
);", new object[0]);
                Execute(@"CREATE TABLE IF NOT EXISTS `RandomAreasForTrust` (
	`Data`	BLOB
);", new object[0]);
                Execute(@"CREATE TABLE IF NOT EXISTS `DataCounts` (
	`Data`	BLOB
);", new object[0]);
                // Index holds the ward id passed to saveDataByType, which lets getWardByID find a
                // ward's payload. The table has no key, so the same index can appear on several
                // rows.
                Execute(@"CREATE TABLE IF NOT EXISTS `WardsDataIndex` (
	`Index`	TEXT
 , 
	`Data`	BLOB
);", new object[0]);
                // The primary key over WardAreaID, WardID, AuditType and SlotId lets
                // saveAuditedArea's INSERT OR REPLACE overwrite an area's answers instead of
                // adding a second row.
                Execute(@"CREATE TABLE IF NOT EXISTS `AuditedQuestionnaires` (
	`WardAreaID`	TEXT,
	`SlotId`	INTEGER,
	`WardID`	TEXT,
	`fkWardAreaFunctionalRiskCategoryId`	INTEGER,
	`bSkiped`	INTEGER,
	`AmbulanceReg`	TEXT,
	`SkippedReason`	TEXT,
	`AuditType`	TEXT,
	`AreaName`	TEXT,
	`AuditDate`	TEXT,
	`QuestionareDataJSON`	BLOB,
	PRIMARY KEY(WardAreaID,WardID,AuditType,SlotId)
);", new object[0]);
                // Keyed on WardId, AuditType and SlotId, so saveWardReport keeps at most one
                // report per ward, audit type and slot.
                Execute(@"CREATE TABLE IF NOT EXISTS `AuditedWards` (
	`WardId`	TEXT,
	`DomainId`	INTEGER,
	`SlotId`	INTEGER,
	`AuditType`	TEXT,
	`AuditedWardData`	BLOB,
	PRIMARY KEY(WardId,AuditType,SlotId)
);", new object[0]);
                Execute(@"CREATE TABLE IF NOT EXISTS `NonScheduled` (
	`Data`	BLOB
);", new object[0]);
                Execute(@"CREATE TABLE IF NOT EXISTS `Validation` (
	`Data`	BLOB
);", new object[0]);
                Execute(@"CREATE TABLE IF NOT EXISTS  `ReAuditedWards` (
	`WardID`	TEXT,
	`DueDate`	TEXT,
	`WardCode`	TEXT,
	PRIMARY KEY(WardID,DueDate)
);", new object[0]);
                // checkDatabaseForUpdate reads the first row here as the schema version and
                // rewrites the table as a single row.
                Execute(@"CREATE TABLE IF NOT EXISTS `DatabaseVersion` (
	`VersionNumber`	INTEGER);", new object[0]);
                // Without a key, each saveFailedAudit call appends a new row.
                Execute(@"CREATE TABLE IF NOT EXISTS `Quarantine` (
	`Date`	TEXT,
	`Data`	TEXT
);", new object[0]);
                // saveErrorLog fills DateTicks with the current DateTime ticks, and Reindex
                // compares against it to drop old entries; Date is free text supplied by the
                // caller.
                Execute(@"CREATE TABLE IF NOT EXISTS `ErroLog` (
	`Date`	TEXT,
	`DateTicks`	INTEGER,
	`Data`	TEXT
);", new object[0]);
                // pkWardId is the key, so a second insert for the same ward fails with a
                // constraint error. The inserting methods swallow that error, and the first row
                // stays.
                Execute(@"CREATE TABLE IF NOT EXISTS `FailedReAudits` (
	`pkWardId`	TEXT,
	`Data`	BLOB,
	PRIMARY KEY(pkWardId)
);", new object[0]);
       
                Execute(@"CREATE TABLE IF NOT EXISTS `Domains` (
	`Data`	BLOB
);", new object[0]);



				//Database Classes
				CreateTable<Hospital>();
				// sqlite-net's CreateTable, here and for Hospital above, builds each table from
				// the model class's properties and attributes. On an existing table it adds any
				// columns the class has gained.
				CreateTable<ImageEvidence>();
                CreateTable<AreaAuditedIncomplete>();
				CreateTable<User>();
				CreateTable<UserTrust>();
				CreateTable<UserHospital>();
				CreateTable<UserWard>();
				CreateTable<EntrySlot>();
				CreateTable<Threshold>();
				CreateTable<Trust>();
				CreateTable<AppDataSynch>();
				CreateTable<WardData>();
				CreateTable<LastRandomAreasForTrustData>();
				CreateTable<RandomAreasForTrustData>();
				CreateTable<StarRatingThreshold>();
				CreateTable<Element>();
                CreateTable<FunctionalRiskCategory>();
                CreateTable<FunctionalRiskCategory>();
                CreateTable<SignOffUser>();
                CreateTable<ComplimentaryComments>();
                
				




            }
            catch (Exception e)
            {
                return;
            }
            finally
            {
                mut.ReleaseMutex();
            }
        }
		
        /// <summary>
        /// Removes the raw-SQL tables and the model tables, and DROP TABLE IF EXISTS makes a
        /// missing table harmless. With SkipQuarantine true, the Quarantine table and its records
        /// survive; checkDatabaseForUpdate uses the default, so Quarantine is dropped too. An
        /// exception stops the remaining drops and is swallowed.
        /// </summary>
        void dropTables(bool SkipQuarantine = false)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "dropTables";
            try
            {
                CreateCommand("DROP TABLE IF EXISTS `Hierarchy`;", new object[0]).ExecuteNonQuery();
                CreateCommand("DROP TABLE IF EXISTS `WardsData`;", new object[0]).ExecuteNonQuery();
                CreateCommand("DROP TABLE IF EXISTS `WardsDataIndex`;", new object[0]).ExecuteNonQuery();
                CreateCommand("DROP TABLE IF EXISTS `RandomAreasForTrust`;", new object[0]).ExecuteNonQuery();
                CreateCommand("DROP TABLE IF EXISTS `NonScheduled`;", new object[0]).ExecuteNonQuery();
                CreateCommand("DROP TABLE IF EXISTS `Validation`;", new object[0]).ExecuteNonQuery();
                CreateCommand("DROP TABLE IF EXISTS `DataCounts`;", new object[0]).ExecuteNonQuery();
                CreateCommand("DROP TABLE IF EXISTS `AuditedQuestionnaires`;", new object[0]).ExecuteNonQuery();
                CreateCommand("DROP TABLE IF EXISTS `AuditedWards`;", new object[0]).ExecuteNonQuery();
                CreateCommand("DROP TABLE IF EXISTS `ReAuditedWards`;", new object[0]).ExecuteNonQuery();
                // DatabaseVersion and ErroLog are dropped as well, so after a drop-and-create
                // cycle both start empty.
                CreateCommand("DROP TABLE IF EXISTS `DatabaseVersion`;", new object[0]).ExecuteNonQuery();
                CreateCommand("DROP TABLE IF EXISTS `ErroLog`;", new object[0]).ExecuteNonQuery();
                CreateCommand("DROP TABLE IF EXISTS `FailedReAudits`;", new object[0]).ExecuteNonQuery();
                CreateCommand("DROP TABLE IF EXISTS `Domians`;", new object[0]).ExecuteNonQuery();
                if (!SkipQuarantine)
                {
                    CreateCommand("DROP TABLE IF EXISTS `Quarantine`;", new object[0]).ExecuteNonQuery();
                }
                DropTable<Hospital>();
                DropTable<ImageEvidence>();
                DropTable<AreaAuditedIncomplete>();
                DropTable<User>();

                DropTable<UserTrust>();
                DropTable<UserHospital>();
                DropTable<UserWard>();


                DropTable<EntrySlot>();
                DropTable<Threshold>();
                DropTable<Trust>();
                DropTable<AppDataSynch>();
                DropTable<WardData>();
                DropTable<LastRandomAreasForTrustData>();
                DropTable<RandomAreasForTrustData>();
                DropTable<StarRatingThreshold>();
                DropTable<Element>();
                DropTable<FunctionalRiskCategory>();

                DropTable<SignOffUser>();
                DropTable<ComplimentaryComments>();






            }
            catch (Exception e)
            {
                return;
            }
            finally
            {
                mut.ReleaseMutex();
            }
        }

        /// <summary>
        /// Rebuilds indexes, compacts the file, then trims old log and comment rows. It does not
        /// take mut, and any exception skips the remaining steps and is discarded.
        /// </summary>
        public override void Reindex()
        {
            try
            {

                CreateCommand(@"REINDEX").ExecuteNonQuery();
                // SQLite refuses VACUUM inside an open transaction, so an active transaction is
                // ended, which commits it, before compacting.
                if (IsInTransaction)
                {
                    CreateCommand(@"end transaction; VACUUM;").ExecuteNonQuery();
                }
                else
                {
                    CreateCommand(@"VACUUM;").ExecuteNonQuery();
                }

                // The cutoff is one calendar month before now, in ticks, the same unit
                // saveErrorLog stores in DateTicks. AddMonths clamps the day to the end of a
                // shorter month. Rows logged more than a month ago are deleted.
                Int64 ticksA;
                DateTime a = DateTime.Now;
                a = a.AddMonths(-1);
                ticksA = a.Ticks;
                CreateCommand(string.Format(@"DELETE FROM ErroLog WHERE DateTicks < {0}", ticksA)).ExecuteNonQuery(); //1 month

                Int64 ticksB;
                a = DateTime.Now;
                a = a.AddMonths(-2);
                ticksB = a.Ticks;
                // ModifiedClient is compared with a tick count, so this only removes rows whose
                // ModifiedClient holds ticks older than two months.
                CreateCommand(string.Format(@"DELETE FROM ComplimentaryComments WHERE ModifiedClient < {0}", ticksB)).ExecuteNonQuery(); //2 months


                CleanImagesLeftovers();

            }
            catch (Exception)
            {
            }
        }
		void CleanImagesLeftovers()
		{
		}

        /// <summary>
        /// Removes every row of the model table for T but keeps the table. Exceptions are
        /// swallowed, so a caller cannot tell whether the rows were removed.
        /// </summary>
        public void DeleteTableData<T>()
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "DeleteTableData";
            try
            {
                DeleteAll<T>();
                return;
            }
            catch (Exception e)
            {
                return;
            }
            finally
            {
                mut.ReleaseMutex();
            }
        }


        /// <summary>
        /// Delete&lt;T&gt; removes by primary key inside a transaction. The result is true whenever
        /// no exception occurs, including when no row had that id. On an exception the transaction
        /// is rolled back and false is returned.
        /// </summary>
        public bool DeleteIncompleteAuditWithId(string Id)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "DeleteIncompleteAuditWithId";
            bool result = false;
            try
            {
                BeginTransaction();
                Delete<AreaAuditedIncomplete>(Id);
                Commit();
                result = true;
                return result;
            }
            catch (Exception e)
            {

                Rollback();
                return result;
            }
            finally
            {
                mut.ReleaseMutex();
            }
        }

        /// <summary>
        /// InsertOrReplace replaces the row with the same primary key or adds a new one. The result
        /// is true only when the commit succeeds.
        /// </summary>
        public bool SaveAreaAuditedIncompleteItem(AreaAuditedIncomplete Item)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "SaveAreaAuditedIncompleteItem";
            bool result = false;
            try
            {
                BeginTransaction();
                InsertOrReplace(Item);
                Commit();
                result = true;
                return result;
            }
            catch (Exception e)
            {
                Rollback();
                return result;
            }
            finally
            {
                mut.ReleaseMutex();
            }
        }

        /// <summary>
        /// ToArray runs the query while the lock is held. On an exception the empty array created
        /// first is returned, so callers never get null.
        /// </summary>
        public AreaAuditedIncomplete[] GetAreaAuditedIncompleteItems()
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "GetAreaAuditedIncompleteItems";

            AreaAuditedIncomplete[] results = new AreaAuditedIncomplete[0];
            try
            {
                results = Table<AreaAuditedIncomplete>().ToArray<AreaAuditedIncomplete>();
                return results;
            }
            catch (Exception e)
            {
                // ignored
            }
            finally
            {
                mut.ReleaseMutex();
            }
            return results;
        }

        /// <summary>
        /// Follows the same pattern as GetAreaAuditedIncompleteItems: a failed read gives an empty
        /// array, never null.
        /// </summary>
        public Hospital[] GetHospitalItems()
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "GetHospitalItems";

            Hospital[] results = new Hospital[0];
            try
            {
                results = Table<Hospital>().ToArray<Hospital>();
                return results;
            }
            catch (Exception e)
            {
                // ignored
            }
            finally
            {
                mut.ReleaseMutex();
            }
            return results;
        }
        
        /// <summary>
        /// Replaces the whole hospital table with Items inside one transaction. DeleteTableData
        /// re-acquires mut, which is allowed because this thread already owns it. DeleteTableData
        /// catches its own exceptions, so a failed clear does not stop the inserts. A failed
        /// insert, or a null Items, rolls back everything including the clear and returns false.
        /// </summary>
        public bool SaveHospitalItems(Hospital[] Items)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "SaveHospitalItem";
            bool result = false;
            try
            {

                BeginTransaction();
                DeleteTableData<Hospital>();
                foreach (var i in Items)
                {
                    InsertOrReplace(i);
                }
                Commit();
                result = true;
                return result;
            }
            catch (Exception e)
            {
                Rollback();
                return result;
            }
            finally
            {
                mut.ReleaseMutex();
            }
        }

        /// <summary>
        /// Returns the table query for ImageEvidence. If creating it throws, the caller gets an
        /// empty list instead of null.
        /// </summary>
        public IEnumerable<ImageEvidence> GetImageEvidenceItems()
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "GetHospitalItems";

           
            try
            {
                return Table<ImageEvidence>();
                
            }
            catch (Exception e)
            {
                // ignored
            }
            finally
            {
                mut.ReleaseMutex();
            }
            return new List<ImageEvidence>();
        }

        /// <summary>
        /// The Guid is concatenated into the SQL text in its default hyphenated form, so a row
        /// matches only if Id holds that same text. FirstOrDefault gives null when nothing matches,
        /// and an exception also ends in null.
        /// </summary>
        public ImageEvidence GetImageEvidence(Guid id)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "SaveImageEvindeceItems";

            try
            {
                var results = Query<ImageEvidence>("SELECT * FROM `ImageEvidence` WHERE `Id` = '" + id + "'").FirstOrDefault<ImageEvidence>();
                return results;
            }
            catch (Exception e)
            {
                // ignored
            }
            finally
            {
                mut.ReleaseMutex();
            }
            return null;
        }

        /// <summary>
        /// Removes the image row whose primary key equals Id. As in DeleteIncompleteAuditWithId,
        /// true means no exception occurred, not that a row existed.
        /// </summary>
        public bool DeleteEvidenceWithId(Guid Id)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "SaveImageEvindeceItems";
            bool result = false;
            try
            {
                BeginTransaction();
                Delete<ImageEvidence>(Id);
                Commit();
                result = true;
                return result;
            }
            catch (Exception e)
            {
                Rollback();
                return result;
            }
            finally
            {
                mut.ReleaseMutex();
            }
        }

        /// <summary>
        /// All items go into one transaction, so a failure on any item rolls back the earlier ones
        /// and returns false. An empty sequence commits nothing and returns true.
        /// </summary>
        public bool SaveImageEvindeceItems(IEnumerable<ImageEvidence> Items)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "SaveImageEvindeceItems";
            bool result = false;
            try
            {

                BeginTransaction();
                foreach (var i in Items)
                {
                    InsertOrReplace(i);
                }
                Commit();
                result = true;
                return result;
            }
            catch (Exception e)
            {
                Rollback();
                return result;
            }
            finally
            {
                mut.ReleaseMutex();
            }
        }

        /// <summary>
        /// Clears every row of the table that stores one kind of downloaded data, chosen by
        /// inputType, and leaves the table in place. WardsData clears WardsDataIndex, the table its
        /// payloads are written to. A value with no case leaves the command text empty, and errors
        /// are swallowed.
        /// </summary>
        public void deleteTableByType(DBConstants.SOAP_REQ inputType)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "deleteTableByType";
            try
            {
                var SQLCommand = "";
                switch (inputType)
                {
                    case DBConstants.SOAP_REQ.Hierarchy:
                        SQLCommand = "DELETE FROM `Hierarchy`;";
                        break;
                    case DBConstants.SOAP_REQ.WardsData:
                        SQLCommand = "DELETE FROM `WardsDataIndex`;";
                        break;
                    case DBConstants.SOAP_REQ.RandomAreasForTrust:
                        SQLCommand = "DELETE FROM `RandomAreasForTrust`;";
                        break;
                    case DBConstants.SOAP_REQ.DataCounts:
                        SQLCommand = "DELETE FROM `DataCounts`;";
                        break;
                    case DBConstants.SOAP_REQ.NonScheduled:
                        SQLCommand = "DELETE FROM `NonScheduled`;";
                        break;
                    case DBConstants.SOAP_REQ.Validation:
                        SQLCommand = "DELETE FROM `Validation`;";
                        break;
                    case DBConstants.SOAP_REQ.Domains:
                        SQLCommand = "DELETE FROM `Domains`;";
                        break;

                    case DBConstants.SOAP_REQ.FailedReAudits:
                        SQLCommand = "DELETE FROM `FailedReAudits`;";
                        break;
                }

                var newTable = CreateCommand(SQLCommand, new object[0]).ExecuteNonQuery();
                return;
            }
            catch (Exception e)
            {
                return;
            }
            finally
            {
                mut.ReleaseMutex();
            }
        }

        /// <summary>
        /// Appends one payload for the given kind. Most kinds share the single-column insert at the
        /// end. WardsData and FailedReAudits need a second value, so they run their own command and
        /// return before the shared one.
        /// </summary>
        public void saveDataByType(byte[] input, DBConstants.SOAP_REQ inputType, string index = null)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "saveDataByType";
            try 
            {
			    var SQLCommand = "";
                switch (inputType)
                {
                    case DBConstants.SOAP_REQ.Hierarchy:
                        SQLCommand = @"INSERT INTO `Hierarchy` (
	`Data`) VALUES (?);";
                        break;
                    case DBConstants.SOAP_REQ.WardsData:
                        // input goes to Data and index goes to Index. When index is left null, the
                        // row's Index is NULL, and getWardByID's `Index = ?` can never match it.
                        SQLCommand = @"INSERT INTO `WardsDataIndex` (
	`Data` , 
	`Index`) VALUES (?, ?);";
                        CreateCommand(SQLCommand, input, index).ExecuteNonQuery();
                        return;
                    case DBConstants.SOAP_REQ.RandomAreasForTrust:
                        SQLCommand = @"INSERT INTO `RandomAreasForTrust` (
	`Data`) VALUES (?);";
                        break;
                    case DBConstants.SOAP_REQ.DataCounts:
                        SQLCommand = @"INSERT INTO `DataCounts` (
	`Data`) VALUES (?);";
                        break;
                    case DBConstants.SOAP_REQ.NonScheduled:
                        SQLCommand = @"INSERT INTO `NonScheduled` (
	`Data`) VALUES (?);";
                        break;
                    case DBConstants.SOAP_REQ.Validation:
                        SQLCommand = @"INSERT INTO `Validation` (
	`Data`) VALUES (?);";
                        break;
                    case DBConstants.SOAP_REQ.Domains:
                        SQLCommand = @"INSERT INTO `Domains` (
	`Data`) VALUES (?);";
                        break;
                    case DBConstants.SOAP_REQ.FailedReAudits:
                        SQLCommand = @"INSERT INTO `FailedReAudits` (
	`pkWardId`,
	`Data`) VALUES (?, ?);";
                        CreateCommand(SQLCommand, input, index).ExecuteNonQuery();
                        return;
                }

                // Reached only by the single-column kinds, whose payload is bound to the one
                // placeholder.
                var newTable = CreateCommand(SQLCommand, input).ExecuteNonQuery();
                return;
            }
            catch (Exception e)
            {
                return;
            }
            finally
            {
                mut.ReleaseMutex();
            }
        }
        /// <summary>
        /// Binds index to pkWardId and input to Data. pkWardId is the table's key, so saving the
        /// same ward twice fails on the second insert and the exception is discarded.
        /// </summary>
        public void saveDataFailedReaudit(string input, string index)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "saveDataFailedReaudit";
            try
            {
                var SQLCommand = @"INSERT INTO `FailedReAudits` (
	`pkWardId`,
	`Data`) VALUES (?, ?);";
                var newTable = CreateCommand(SQLCommand, index, input).ExecuteNonQuery();
                return;
            }
            catch (Exception e)
            {
                return;
            }
            finally
            {
                mut.ReleaseMutex();
            }
        }
        /// <summary>
        /// Empties FailedReAudits, and errors are swallowed.
        /// </summary>
        public void deleteAllFailedReaudits()
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "deleteDataFailedReaudit";
            try
            {
                var SQLCommand = @"DELETE FROM `FailedReAudits`;";
                var newTable = CreateCommand(SQLCommand).ExecuteNonQuery();
                return;
            }
            catch (Exception e)
            {
                return;
            }
            finally
            {
                mut.ReleaseMutex();
            }
        }

        /// <summary>
        /// Maps the row for WardID onto FailedWard by column name. The result is null when no row
        /// matches or on an exception.
        /// </summary>
        public FailedWard getFailedWardByWardID(string WardID)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "getFailedWardByWardID";
            try
            {
                var dataResult = Query<FailedWard>("SELECT * FROM `FailedReAudits` WHERE `pkWardId` = ?", WardID).FirstOrDefault<FailedWard>();
                return dataResult;
            }
            catch (Exception e)
            {

            }
            finally
            {
                mut.ReleaseMutex();
            }
            return null;
        }
        
        /// <summary>
        /// Reads all rows of one kind of stored data as RawData, matching columns to properties by
        /// name. WardsData selects only Data, so Index is not returned. On an exception the result
        /// is null, not an empty list, so callers need a null check.
        /// </summary>
        public List<RawData> getDataByType(DBConstants.SOAP_REQ inputType)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "getDataByType";
            List<RawData> dataResult = null;
            try 
            {
                var SQLCommand = "";
                switch (inputType)
                {
                    case DBConstants.SOAP_REQ.Hierarchy:
                        SQLCommand = "SELECT * FROM `Hierarchy`";
                        break;
                    case DBConstants.SOAP_REQ.WardsData:
                        SQLCommand = "SELECT `Data` FROM `WardsDataIndex`";
                        break;
                    case DBConstants.SOAP_REQ.RandomAreasForTrust:
                        SQLCommand = "SELECT * FROM `RandomAreasForTrust`";
                        break;
                    case DBConstants.SOAP_REQ.DataCounts:
                        SQLCommand = "SELECT * FROM `DataCounts`";
                        break;
                    case DBConstants.SOAP_REQ.NonScheduled:
                        SQLCommand = "SELECT * FROM `NonScheduled`";
                        break;
                    case DBConstants.SOAP_REQ.Validation:
                        SQLCommand = "SELECT * FROM `Validation`";
                        break;
                    case DBConstants.SOAP_REQ.Domains:
                        SQLCommand = "SELECT * FROM `Domains`";
                        break;
                    case DBConstants.SOAP_REQ.FailedReAudits:
                        SQLCommand = "SELECT * FROM `FailedReAudits`";
                        break;
                }

                dataResult = Query<RawData>(SQLCommand);
                return dataResult;
            }
            catch (Exception e)
            {

            }
            finally
            {
                mut.ReleaseMutex();
            }
            return dataResult;
        }

        /// <summary>
        /// Returns every WardsDataIndex payload whose Index equals wardID. The table has no key, so
        /// repeated saves with one ward id give several rows. The result is null on error.
        /// </summary>
        public List<RawData> getWardByID(string wardID)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "getWardByID";
            List<RawData> dataResult = null;
            try
            {
             var SQLCommand = "SELECT `Data` FROM `WardsDataIndex` WHERE `Index` = ?";
                dataResult = Query<RawData>(SQLCommand, wardID);
                return dataResult;
            }
            catch (Exception e)
            {
                
            }
            finally
            {
                mut.ReleaseMutex();
            }
            return dataResult;
        }
        
        /// <summary>
        /// Brings the schema to version 6. No version row means a database just made by
        /// createTables, which is already current, so only 6 is recorded. For an older version,
        /// each step below runs when the stored number is under its threshold, and then the version
        /// is rewritten to 6. For example, a stored 4 skips the first two steps, recreates ErroLog,
        /// applies the version-6 step and stores 6. A version of 6 or more changes nothing. An
        /// exception is logged and skips the rewrite, so the steps run again next time.
        /// </summary>
        public void checkDatabaseForUpdate()
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "checkDatabaseForUpdate";
            try
            {

                var dataResult = Query<RawData>("SELECT VersionNumber FROM `DatabaseVersion`");
                if (dataResult.Count <= 0)
                {
                    CreateCommand(@"INSERT INTO `DatabaseVersion` (
	`VersionNumber`) VALUES (?);",6).ExecuteNonQuery();
                }
                else if (dataResult[0].VersionNumber < 6)
                {
                    // Adds two columns that older schemas lack. SQLite rejects adding a column
                    // that already exists, and that error is ignored here; if the first ALTER
                    // fails, the second is skipped.
                    if (dataResult[0].VersionNumber < 3)
                    {
                        try
                        {
                            CreateCommand(@"ALTER TABLE AuditedQuestionnaires ADD COLUMN fkWardAreaFunctionalRiskCategoryId INTEGER").ExecuteNonQuery();
                            CreateCommand(@"ALTER TABLE AuditedWards ADD COLUMN DomainId INTEGER").ExecuteNonQuery();



                        }
                        catch (Exception)
                        {
                            //ignored lines
                        }

                    }
                    // Recreating ErroLog discards every stored error entry and gives the table the
                    // DateTicks column that Reindex filters on.
                    if (dataResult[0].VersionNumber < 4)
                    {
                        CreateCommand(@"DROP TABLE IF EXISTS `ErroLog`;").ExecuteNonQuery();
                        CreateCommand(@"CREATE TABLE IF NOT EXISTS `ErroLog` (
	`Date`	TEXT,
	`DateTicks`	INTEGER,
	`Data`	TEXT
);").ExecuteNonQuery();
                    }
                    // This repeats the previous recreation, so a database below version 4 rebuilds
                    // ErroLog twice.
                    if (dataResult[0].VersionNumber < 5)
                    {
                        CreateCommand(@"DROP TABLE IF EXISTS `ErroLog`;").ExecuteNonQuery();
                        CreateCommand(@"CREATE TABLE IF NOT EXISTS `ErroLog` (
	`Date`	TEXT,
	`DateTicks`	INTEGER,
	`Data`	TEXT
);").ExecuteNonQuery();
                    }
                    if (dataResult[0].VersionNumber < 6)
                    {
                        // Only for this build, every table is dropped, Quarantine included, and
                        // recreated empty. Both calls take mut again, which this thread already
                        // holds. DatabaseVersion is among the dropped tables and createTables
                        // recreates it, so the rewrite below still finds it.
                        if(AppConfigurations.CurrentBuild == AppConfigurations.eCAMBuild.Cymedor)
                        {
                            dropTables();
                            createTables();
                        }

                    }
                    // Old version rows are removed and a single row is written, so the query above
                    // reads the new version on the next run.
                    CreateCommand(@"DELETE FROM `DatabaseVersion`;").ExecuteNonQuery();
                    CreateCommand(@"INSERT INTO `DatabaseVersion` (
	`VersionNumber`) VALUES (?);", 6).ExecuteNonQuery();









                }
            }
            catch (Exception e)
            {
                // The catch runs before the finally, so saveErrorLog is called while this thread
                // still holds mut and re-enters it. The date text has day and month without
                // leading zeros and 24-hour time.
                var now = string.Format("{0:d/M/yyyy HH:mm:ss}",  DateTime.Now);
                var appVersion = DBConstants.AppVersion;
                saveErrorLog(now + " (App Version: "+ appVersion  + " )", e.Message + " "+e.StackTrace );
                return;
            }
            finally
            {
                mut.ReleaseMutex();
            }
        }

        /// <summary>
        /// Replaces the stored answers of one audited area with text from an embedded resource. It
        /// takes no lock itself; the read and the save each take and release mut. If no row
        /// matches, nothing changes. GetManifestResourceStream returns null for a missing resource,
        /// which makes StreamReader throw. That error and any other is discarded, and so is
        /// saveAuditedArea's result.
        /// </summary>
        public void ReplaceAuditDataFromResources(string AreaId, string AuditType, int EntrySlotId)
        {
            try
            {
                AreaAudited CurrentRoom = getAuditedRoomForWardAreaID(AreaId, AuditType, EntrySlotId);
                if (CurrentRoom != null)
                {
                    var WardAreaDataJSON = "";
                    var assembly = typeof(DataManager).GetTypeInfo().Assembly;
                    string resource = "eCAM.Core.Resources.Patch_DB_Version_3.txt";
                    using (System.IO.StreamReader reader = new System.IO.StreamReader(assembly.GetManifestResourceStream(resource)))
                    {
                        var Properties = reader.ReadToEnd();
                        WardAreaDataJSON = Properties;
                    }
                    // WardAreaDataJSON is the value written to QuestionareDataJSON. The loaded row
                    // keeps its key columns, so INSERT OR REPLACE overwrites that same row.
                    CurrentRoom.WardAreaDataJSON = WardAreaDataJSON;
                    saveAuditedArea(CurrentRoom);


                }
            }
            catch (Exception e)
            {


            }
        }
        
        /// <summary>
        /// LIMIT 1 caps the result at 0 or 1 whatever the table size, so it tells whether ward data
        /// exists rather than how much; 500 stored rows still give 1. A failed query also gives 0.
        /// </summary>
        public int getWardsRowCount()
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "getWardsRowCount";
            List<RawData> dataResult = null;
            try
            {
                var SQLCommand = @"SELECT * FROM `WardsDataIndex` LIMIT 1
";
                dataResult = Query<RawData>(SQLCommand);
            }
            catch (Exception e)
            {
                
            }
            finally
            {
                mut.ReleaseMutex();
            }
            if (dataResult == null)
            {
                return 0;
            }
            return dataResult.Count;
        }

        /// <summary>
        /// The eleven placeholders are bound in the order of the column list, and WardAreaDataJSON
        /// goes to QuestionareDataJSON. A row with the same WardAreaID, WardID, AuditType and
        /// SlotId is replaced whole. Returns false if the command throws.
        /// </summary>
        public bool saveAuditedArea(AreaAudited input)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "saveAuditedArea";
            bool result = false;
            try 
            {
                var newTable = CreateCommand(@"INSERT OR REPLACE INTO `AuditedQuestionnaires` (
	`WardAreaID`,
	`SlotId`, 
	`WardID`, 
	`fkWardAreaFunctionalRiskCategoryId`,
	`bSkiped`,
	`AmbulanceReg`,
	`SkippedReason`, 
	`AuditType` ,
	`AreaName`,
	`AuditDate`, 
	`QuestionareDataJSON`) VALUES (? , ? , ? , ? , ? , ? , ? , ? , ? , ? , ?);", input.WardAreaID, input.SlotId, input.WardID , input.fkWardAreaFunctionalRiskCategoryId, input.bSkiped, input.AmbulanceReg, input.SkippedReason, input.AuditType, input.AreaName, input.AuditDate, input.WardAreaDataJSON).ExecuteNonQuery();
                result = true;
            }
            catch (Exception e)
            {
                result = false;
            }
            finally
            {
                mut.ReleaseMutex();
            }
            return result;
        }

        /// <summary>
        /// SlotId is bound as text, but comparing it with the INTEGER column applies numeric
        /// affinity, so slot 3 sent as '3' still matches 3. The result is null on an exception.
        /// </summary>
        public List<AreaAudited> getAuditedAreaForWardID(string WardID,  string AuditType , int SlotId )
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "getAuditedAreaForWardID";
            List<AreaAudited> dataResult = null;
            try 
            {
                dataResult = Query<AreaAudited>("SELECT * FROM `AuditedQuestionnaires` WHERE `WardID` = ? AND `SlotId` = ? AND AuditType = ?", WardID, SlotId.ToString(), AuditType);
                return dataResult;
            }
            catch (Exception e)
            {
                
            }
            finally
            {
                mut.ReleaseMutex();
            }
            return dataResult;
        }

        /// <summary>
        /// Filters by area, slot and audit type but not by ward, so if several wards share a
        /// WardAreaID, the first row returned wins. The result is null both when nothing matches
        /// and on error.
        /// </summary>
        public AreaAudited getAuditedRoomForWardAreaID(string WardAreaID, string AuditType, int SlotId)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "getAuditedAreaForWardID";
            List<AreaAudited> dataResult = null;
            try
            {
                dataResult = Query<AreaAudited>("SELECT * FROM `AuditedQuestionnaires` WHERE `WardAreaID` = ? AND `SlotId` = ? AND AuditType = ?", WardAreaID, SlotId.ToString(), AuditType);
                if (dataResult != null && dataResult.Any())
                {
                    return dataResult.First<AreaAudited>();
                }

            }
            catch (Exception e)
            {

            }
            finally
            {
                mut.ReleaseMutex();
            }
            return null;
        }

        /// <summary>
        /// Only SkippedReason is selected, so the other properties of each returned AreaAudited
        /// keep their defaults. Audit type is not filtered; the first matching row supplies the
        /// reason, and the result is null if there is none.
        /// </summary>
        public string getSkippedReasonForWardAreaID(string inputWardArea, int SlotId)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "getSkippedReasonForWardAreaID";
            List<AreaAudited> dataResult = null;
            try
            {
                dataResult = Query<AreaAudited>("SELECT `SkippedReason` FROM `AuditedQuestionnaires` WHERE `WardAreaID` = ? AND `SlotId` = ?", inputWardArea, SlotId.ToString());
                if (dataResult != null && dataResult.Count > 0)
                {
                    return dataResult[0].SkippedReason;
                }
               
            }
            catch (Exception e)
            {

            }
            finally
            {
                mut.ReleaseMutex();
            }
            return null;
        }
        
        /// <summary>
        /// Counts the questionnaire rows for one ward, audit type and slot. The result is 0 on
        /// error as well as when none exist.
        /// </summary>
        public int getNumberOfAuditedAreasForWardID(string WardID, string AuditType, int SlotId)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "getNumberOfAuditedAreasForWardID";
            List<AreaAudited> dataResult = null;
            try 
            {
                dataResult = Query<AreaAudited>("SELECT * FROM `AuditedQuestionnaires` WHERE `WardID` = ? AND `SlotId` = ? AND AuditType = ?", WardID, SlotId.ToString(), AuditType);
                if (dataResult != null)
                {
                    return dataResult.Count();
                }
                
            }
            catch (Exception e)
            {
                
            }
            finally
            {
                mut.ReleaseMutex();
            }
            return 0;
        }

        /// <summary>
        /// Returns every saved questionnaire row, or null on error.
        /// </summary>
        public List<AreaAudited> getAllAuditedAreas()
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "getAllAuditedAreas";
            List<AreaAudited> dataResult = null;
            try
            {
                dataResult = Query<AreaAudited>("SELECT * FROM `AuditedQuestionnaires`");
                return dataResult;
            }
            catch (Exception e)
            {

            }
            finally
            {
                mut.ReleaseMutex();
            }
            return dataResult;
        }

        /// <summary>
        /// Keeps one report per ward, audit type and slot: a repeat call replaces the earlier row,
        /// including its DomainId. DomainId is not part of the key and is 0 when omitted. Returns
        /// false if the command throws.
        /// </summary>
        public bool saveWardReport(string curWardID, String AuditType, int SlotId, String curReport, int DomainId=0)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "saveWardReport";
            bool result = false;
            try 
            {
                var newTable = CreateCommand(@"INSERT OR REPLACE INTO `AuditedWards` (
	`WardId`,
	`DomainId`,
	`SlotId`, 
	`AuditType`,
	`AuditedWardData`) VALUES (? , ? , ? , ? , ?);", curWardID,DomainId, SlotId , AuditType, curReport).ExecuteNonQuery();
                result = true;
            }
            catch (Exception e)
            {
            }
            finally
            {
                mut.ReleaseMutex();
            }
            return result;
        }
        
        /// <summary>
        /// The table declares WardId while the query says WardID; SQLite column names ignore case,
        /// so they match. Only the first row is deserialized from JSON into a WardReport. The
        /// result is null when none exists, and a deserialization error also ends in null.
        /// </summary>
        public WardReport getWardReportByIDandDate(string WardID,  string AuditType, int SlotId)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "getWardReportByIDandDate";
            List<WardReportsContainer> dataResult = null;
            try 
            {
                dataResult = Query<WardReportsContainer>("SELECT * FROM `AuditedWards` WHERE `WardID` = ? AND `SlotId` = ? AND AuditType = ?", WardID, SlotId.ToString(), AuditType);
                if(dataResult == null || dataResult.Count <= 0)
                {
                    return null;
                }
                return JsonConvert.DeserializeObject<WardReport>(dataResult[0].AuditedWardData);
            }
            catch (Exception e)
            {
                
            }
            finally
            {
                mut.ReleaseMutex();
            }
            return null;
        }
        
        /// <summary>
        /// Each matching row adds its DueDate value to the list. An error returns an empty list.
        /// </summary>
        public List<string> getWardReportsByWardID(string WardID,  String AuditType, int SlotId)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "getWardReportsByWardID";
           
            try 
            {
                var dataResult = Query<WardReportsContainer>("SELECT * FROM `AuditedWards` WHERE `WardID` = ? AND `SlotId` = ? AND AuditType = ?", WardID, SlotId.ToString(), AuditType);
                var returnList = new List<string>();
                foreach (var r in dataResult)
                {
                    returnList.Add(r.DueDate);
                }
                return returnList;
            }
            catch (Exception e)
            {
                
            }
            finally
            {
                mut.ReleaseMutex();
            }

            return new List<string>();
        }

        /// <summary>
        /// Deserializes every stored report. One row that fails to parse ends the loop, and the
        /// caller gets an empty list rather than the rows already parsed.
        /// </summary>
        public List<WardReport> getAllAuditedWards()
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "getAllAuditedWards";
           
            try
            {
                var dataResult = Query<WardReportsContainer>("SELECT * FROM `AuditedWards`");
                List<WardReport> returnList = new List<WardReport>();
                foreach (var r in dataResult)
                {
                    returnList.Add(JsonConvert.DeserializeObject<WardReport>(r.AuditedWardData));
                }
                return returnList;
            }
            catch (Exception e)
            {

            }
            finally
            {
                mut.ReleaseMutex();
            }

            return new List<WardReport>();
        }

        /// <summary>
        /// Removes a ward's report and its questionnaire answers for one audit type and slot. The
        /// two deletes run without a transaction, so if the second throws, the first has already
        /// taken effect.
        /// </summary>
        public void deleteWardsByIDandAuditType(string WardID, String AuditType, int SlotId, int DomainId = 0)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "deleteWardsByIDandAuditType";
            try 
            {
                CreateCommand("DELETE FROM `AuditedWards` WHERE `WardID` = ? AND `SlotId` = ? AND AuditType = ?", WardID, SlotId.ToString(), AuditType).ExecuteNonQuery();
                CreateCommand("DELETE FROM `AuditedQuestionnaires` WHERE `WardID` = ? AND `SlotId` = ? AND AuditType = ?", WardID, SlotId.ToString(), AuditType).ExecuteNonQuery();
                return;
            }
            catch (Exception e)
            {
                return;
            }
            finally
            {
                mut.ReleaseMutex();
            }
        }

        /// <summary>
        /// A row is removed only when ward, slot, audit type, risk category and area id all match.
        /// The numeric values are sent as text and compared numerically against the INTEGER
        /// columns.
        /// </summary>
        public void deleteQuestionnare(string WardID, string QuestionnaireId, String AuditType, int SlotId, int fkWardAreaFunctionalRiskCategoryId)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "deleteWardsByIDandAuditType";
            try
            {
                CreateCommand("DELETE FROM `AuditedQuestionnaires` WHERE `WardID` = ? AND `SlotId` = ? AND AuditType = ? AND fkWardAreaFunctionalRiskCategoryId = ? AND WardAreaID = ?", WardID, SlotId.ToString(), AuditType, fkWardAreaFunctionalRiskCategoryId.ToString(), QuestionnaireId).ExecuteNonQuery();
                return;
            }
            catch (Exception e)
            {
                return;
            }
            finally
            {
                mut.ReleaseMutex();
            }
        }

        /// <summary>
        /// DISTINCT yields one entry per ward, audit type and slot, however many areas were
        /// answered; three areas of one ward in one slot and type give one row. The result is null
        /// on error.
        /// </summary>
        public List<SyncData> getAllAuditedWardID()
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "getAllAuditedWardID";
            List<SyncData> dataResult = null;
            try 
            {
                dataResult = Query<SyncData>("SELECT DISTINCT WardID , AuditType , SlotId FROM AuditedQuestionnaires;");
            }
            catch (Exception e)
            {
                
            }
            finally
            {
                mut.ReleaseMutex();
            }
            return dataResult;
        }
        
        /// <summary>
        /// Returns one entry per combination of area id and slot, or null on error.
        /// </summary>
        public List<SyncData> getAllAuditedWardAreaID()
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "getAllAuditedWardAreaID";
            List<SyncData> dataResult = null;
            try 
            {
                dataResult = Query<SyncData>("SELECT DISTINCT WardAreaID , SlotId FROM AuditedQuestionnaires;");
                return dataResult;
            }
            catch (Exception e)
            {
                
            }
            finally
            {
                mut.ReleaseMutex();
            }
            return dataResult;
        }

        

        /// <summary>
        /// Appends the record with its date text. Returns false if the insert throws, which
        /// MigrateData treats as a failed copy.
        /// </summary>
        public bool saveFailedAudit(string Date, string XML)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "saveFailedAudit";
            try 
            {
                var newTable = CreateCommand(@"INSERT INTO `Quarantine` (
	`Date`,
	`Data`) VALUES (?, ?);",Date,XML).ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
            finally
            {
                mut.ReleaseMutex();
            }
        }

        /// <summary>
        /// Returns every quarantined record mapped onto DBMetaData, or null on error.
        /// </summary>
        public List<DBMetaData> getFailedAudits()
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "getFailedAudits";
            List<DBMetaData> dataResult = null;
            try 
            {
                dataResult = Query<DBMetaData>("SELECT * FROM `Quarantine`");
            }
            catch (Exception e)
            {
                
            }
            finally
            {
                mut.ReleaseMutex();
            }
            return dataResult;
        }
        
        public void deleteAllFailedAudits()
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "deleteAllFailedAudits";
            try 
            {
                var newTable = CreateCommand(@"DELETE FROM `Quarantine`;").ExecuteNonQuery();
                return;
            }
            catch (Exception e)
            {
                return;
            }
            finally
            {
                mut.ReleaseMutex();
            }
        }

        /// <summary>
        /// Overrides the base logger. DateTicks comes from the current time rather than from
        /// parsing Date, so Reindex's age filter works however the caller formats Date. Failures
        /// are discarded, so logging never throws back into a catch block that calls it.
        /// </summary>
        public override void saveErrorLog(string Date, string Error)
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "saveErrorLog";
            try 
            {
                Int64 ticks;
                ticks = DateTime.Now.Ticks;
                var newTable = CreateCommand(@"INSERT INTO `ErroLog` (
	`Date`,
	`DateTicks`,
	`Data`) VALUES (?, ?,?);",Date, ticks, Error).ExecuteNonQuery();
                return;
            }
            catch (Exception e)
            {
                return;
            }
            finally
            {
                mut.ReleaseMutex();
            }
        }

        /// <summary>
        /// Returns all stored error entries, or null on error.
        /// </summary>
        public List<DBMetaData> getErrorLogs()
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "getErrorLogs";
            List<DBMetaData> dataResult = null;
            try 
            {
                dataResult = Query<DBMetaData>("SELECT * FROM `ErroLog`");
            }
            catch (Exception e)
            {
                
            }
            finally
            {
                mut.ReleaseMutex();
            }
            return dataResult;
        }
        
        
        /// <summary>
        /// Empties ErroLog, and errors are discarded.
        /// </summary>
        public void deleteAllErrorLogs()
        {
            while (!mut.WaitOne(1000)) { }
            LastLocked = "deleteAllErrorLogs";
            try 
            {
                var newTable = CreateCommand(@"DELETE FROM `ErroLog`;").ExecuteNonQuery();
                return;
            }
            catch (Exception e)
            {
                return;
            }
            finally
            {
                mut.ReleaseMutex();
            }
        }
    }
}
