/*
 * Holds the fixed SQL text and app-wide settings for the app's local database, written in SQLite
 * syntax with ? placeholders for bound values. Each table has its own drop, create, insert, select
 * and delete strings, all naming it by the same backticked name, so renaming a table means
 * changing all of them together. Most cache tables keep one BLOB column with no key and take plain
 * inserts. The audit tables declare composite primary keys and use INSERT OR REPLACE, so saving
 * the same key twice keeps one row. Several select and delete strings end in "= " and need the
 * caller to append a value, while AppVersion and AppFlags are mutable static fields shared by the
 * whole app.
 */
using System;
using System.Collections.Generic;


namespace ZenlaTro.Core
{
    public static class DBConstants
    {
        /// <summary>
        /// Its members share names with several tables below (Hierarchy, WardsData, DataCounts,
        /// RandomAreasForTrust, NonScheduled, Domains, Validation, FailedReAudits), though nothing
        /// in this class links them.
        /// </summary>
        public enum SOAP_REQ
        {
            Hierarchy,
            WardsData,
            DataCounts,
            RandomAreasForTrust,
            NonScheduled,
            Domains,
            Validation,
            FailedReAudits
        }

        /// <summary>
        /// Values that can be placed in the AppFlags list below. They are plain enum members
        /// numbered from zero in declaration order, so inserting one in the middle shifts the
        /// number of every member after it.
        /// </summary>
        public enum eCAMAppFlags
        {
            DomesticRectificationsOnly,
            HideNurcingRectifigations,
            ValidationsAuditsOnly,
            HideValidationAudits,
            HideReaudits,
            ShowDomesticActionsCompletedButton,
            HideNonScheduled,
            IncludeEnvironmentalRectifications,
            BigData,
            Generic,
            DalraRenSignOff,
            PelvevexSignOff,
            DortarelSignOff,
            LANRINIXSignOff,
            DRADAVEXSignOff,
            BelsatiaSignOff,
            IxrotroSignOff,
            SortRoomsByCodeName,
            SixRectifications,
            FiveRectifications,
            ReAuditSingleRoom,
            NursingRectificationsOnly,
            ShowNurcingActionsCompletedButton,
            AllowRegistration,
            AllowSignOffReportPreview,
            CymedorSignOff,
            TheZenrolioSignOff,
            SortSectionsByName,
            ShowAdvisoryComments,
            NorthJalberelSignOff,
            WalesSignOff,
            HIDE_NS_AUDITS,
            BetterSortedSections,
            EACH_BED_QUESTIONNAIRE,
            GARNOVIO,
            IHT_SUPPORT_STAFF,
            EnableSignOffPreview,
            BeginAuditClearAdvisoryCommentsForArea
        }


        /// <summary>
        /// Being a const, its value is copied into each compiled caller, so code in another
        /// assembly sees a change only after it is rebuilt. The DatabaseVersion table stores a
        /// VersionNumber of the same integer type.
        /// </summary>
        public const int DBVERSION = 6;
        /// <summary>
        /// Starts empty and can be reassigned by any code, since it is a public static field rather
        /// than a const.
        /// </summary>
        public static string AppVersion = "";

        /// <summary>
        /// A shared list that starts with just Generic; any code holding the class can add or
        /// remove flags for the whole app.
        /// </summary>
        public static List<eCAMAppFlags> AppFlags = new List<eCAMAppFlags>() { eCAMAppFlags.Generic };

        /// <summary>
        /// IF EXISTS makes each drop succeed on a database where the table was never created, so
        /// the whole set can run in any state. Dropping removes the table itself, unlike the DELETE
        /// strings further down.
        /// </summary>
        public const string DROP_TABLE_HIERARCY = "DROP TABLE IF EXISTS `Hierarchy`;";
        public const string DROP_TABLE_WARDSDATA = "DROP TABLE IF EXISTS `WardsData`;";
        public const string DROP_TABLE_WARDSDATA_INDEX = "DROP TABLE IF EXISTS `WardsDataIndex`;";
        public const string DROP_TABLE_RANDOMAREAS = "DROP TABLE IF EXISTS `RandomAreasForTrust`;";
        public const string DROP_TABLE_NONSCHEDULED = "DROP TABLE IF EXISTS `NonScheduled`;";
        public const string DROP_TABLE_VALIDATION = "DROP TABLE IF EXISTS `Validation`;";
        public const string DROP_TABLE_DOMAINS = "DROP TABLE IF EXISTS `Domains`;";
        public const string DROP_TABLE_DATACOUNTS = "DROP TABLE IF EXISTS `DataCounts`;";
        public const string DROP_TABLE_AUDITED_QUESTIONNARIES = "DROP TABLE IF EXISTS `AuditedQuestionnaires`;";
        public const string DROP_TABLE_AUDITED_WARDS = "DROP TABLE IF EXISTS `AuditedWards`;";
        public const string DROP_TABLE_REAUDITED_WARDS = "DROP TABLE IF EXISTS `ReAuditedWards`;";
        public const string DROP_TABLE_DBVERSION = "DROP TABLE IF EXISTS `DatabaseVersion`;";
        public const string DROP_TABLE_QUARANTINE = "DROP TABLE IF EXISTS `Quarantine`;";
        /// <summary>
        /// Every statement in this class calls this table ErroLog, so that spelling must stay the
        /// same across drop, create, insert, select and delete.
        /// </summary>
        public const string DROP_TABLE_ERRORLOG = "DROP TABLE IF EXISTS `ErroLog`;";
        public const string DROP_TABLE_FAILEDREAUDITS = "DROP TABLE IF EXISTS `FailedReAudits`;";
        /// <summary>
        /// A single-column BLOB table with no key, and the same holds for the other one-column Data
        /// tables. The plain INSERT below adds a new row each time, so loading twice without
        /// DELETE_ALL_FROM_HIERARCHY leaves two rows. IF NOT EXISTS lets the create run on an
        /// existing database without error.
        /// </summary>
        public const string CREATE_TABLE_HIERARCY =
                               "CREATE TABLE IF NOT EXISTS `Hierarchy` (\n" +
                                 "\t`Data`\tBLOB\n" +
                               ");";
        public const string CREATE_TABLE_WARDSDATA =
                              "CREATE TABLE IF NOT EXISTS `WardsData` (\n" +
                                "\t`Data`\tBLOB\n" +
                              ");";
        /// <summary>
        /// Index is a reserved word in SQLite, so the backticks are needed for it to act as a
        /// column name. Columns are declared Index then Data, the reverse of the order the insert
        /// uses.
        /// </summary>
        public const string CREATE_TABLE_WARDSDATA_INDEX =
                               "CREATE TABLE IF NOT EXISTS `WardsDataIndex` (\n" +
                               "\t`Index`\tTEXT\n , \n" +
                               "\t`Data`\tBLOB\n" +
                             ");";
        public const string CREATE_TABLE_RANDOMAREAS =
                           "CREATE TABLE IF NOT EXISTS `RandomAreasForTrust` (\n" +
                             "\t`Data`\tBLOB\n" +
                           ");";
        public const string CREATE_TABLE_NONSCHEDULED =
                               "CREATE TABLE IF NOT EXISTS `NonScheduled` (\n" +
                                 "\t`Data`\tBLOB\n" +
                               ");";
        public const string CREATE_TABLE_VALIDATION =
                              "CREATE TABLE IF NOT EXISTS `Validation` (\n" +
                                "\t`Data`\tBLOB\n" +
                              ");";
        public const string CREATE_TABLE_DOMAINS =
                             "CREATE TABLE IF NOT EXISTS `Domains` (\n" +
                               "\t`Data`\tBLOB\n" +
                             ");";
        public const string CREATE_TABLE_DATACOUNTS =
                               "CREATE TABLE IF NOT EXISTS `DataCounts` (\n" +
                                 "\t`Data`\tBLOB\n" +
                               ");";
        /// <summary>
        /// The primary key covers WardAreaID, WardID, AuditType and SlotId, so the other columns,
        /// including the JSON, can change between saves of the same key. bSkiped is INTEGER because
        /// SQLite has no separate boolean type.
        /// </summary>
        public const string CREATE_TABLE_AUDITED_QUESTIONNARIES =
                               "CREATE TABLE IF NOT EXISTS `AuditedQuestionnaires` (\n" +
                                 "\t`WardAreaID`\tTEXT,\n" +
                                 "\t`SlotId`\tINTEGER,\n" +
                                 "\t`WardID`\tTEXT,\n" +
                                 "\t`fkWardAreaFunctionalRiskCategoryId`\tINTEGER,\n" +
                                 "\t`bSkiped`\tINTEGER,\n" +
                                 "\t`AmbulanceReg`\tTEXT,\n" +
                                 "\t`SkippedReason`\tTEXT,\n" +
                                 "\t`AuditType`\tTEXT,\n" +
                                 "\t`AreaName`\tTEXT,\n" +
                                 "\t`AuditDate`\tTEXT,\n" +
                                 "\t`QuestionareDataJSON`\tBLOB,\n" +
                               "\tPRIMARY KEY(WardAreaID,WardID,AuditType,SlotId)\n" +
                               ");";
        /// <summary>
        /// DomainId is outside the key, so two saves for the same ward, type and slot keep a single
        /// row even if their DomainId differs.
        /// </summary>
        public const string CREATE_TABLE_AUDITED_WARDS =
                             "CREATE TABLE IF NOT EXISTS `AuditedWards` (\n" +
                               "\t`WardId`\tTEXT,\n" +
                               "\t`DomainId`\tINTEGER,\n" +
                               "\t`SlotId`\tINTEGER,\n" +
                               "\t`AuditType`\tTEXT,\n" +
                               "\t`AuditedWardData`\tBLOB,\n" +
                               "\tPRIMARY KEY(WardId,AuditType,SlotId)\n" +
                             ");";
        /// <summary>
        /// Keyed on ward and due date, so one ward may hold several rows with different due dates.
        /// </summary>
        public const string CREATE_TABLE_REAUDITED_WARDS =
                               "CREATE TABLE IF NOT EXISTS " +
                               " `ReAuditedWards` (\n" +
                                 "\t`WardID`\tTEXT,\n" +
                                 "\t`DueDate`\tTEXT,\n" +
                                 "\t`WardCode`\tTEXT,\n" +
                                 "\tPRIMARY KEY(WardID,DueDate)\n" +
                               ");";
        /// <summary>
        /// No key, so each insert adds a row and SELECT_VERSION_FROM_DBVERSION returns one row for
        /// every insert made.
        /// </summary>
        public const string CREATE_TABLE_DBVERSION =
                              "CREATE TABLE IF NOT EXISTS `DatabaseVersion` (\n" +
                              "\t`VersionNumber`\tINTEGER);";

        public const string CREATE_TABLE_QUARANTINE =
                            "CREATE TABLE IF NOT EXISTS `Quarantine` (\n" +
                              "\t`Date`\tTEXT,\n" +
                              "\t`Data`\tTEXT\n" +
                            ");";

        /// <summary>
        /// DateTicks is stored as a separate INTEGER beside the TEXT Date.
        /// </summary>
        public const string CREATE_TABLE_ERRORLOG =
                            "CREATE TABLE IF NOT EXISTS `ErroLog` (\n" +
                              "\t`Date`\tTEXT,\n" +
                              "\t`DateTicks`\tINTEGER,\n" +
                              "\t`Data`\tTEXT\n" +
                            ");";

        /// <summary>
        /// pkWardId is the only key column, so the table holds at most one row per ward.
        /// </summary>
        public const string CREATE_TABLE_FAILEDREAUDITS =
                            "CREATE TABLE IF NOT EXISTS `FailedReAudits` (\n" +
                              "\t`pkWardId`\tTEXT,\n" +
                              "\t`Data`\tBLOB,\n" +
                            "\tPRIMARY KEY(pkWardId)\n" +
                            ");";

        public const string INSERT_INTO_HIERARCY =
                             "INSERT INTO `Hierarchy` (\n" +
                               "\t`Data`) VALUES (?);";
        public const string INSERT_INTO_WARDSDATA =
                                "INSERT INTO `WardsData` (\n" +
                                  "\t`Data`) VALUES (?);";
        /// <summary>
        /// Parameters bind by position in this column list, not in table order: the first ? is Data
        /// and the second is Index.
        /// </summary>
        public const string INSERT_INTO_WARDSDATA_INDEX =
                                "INSERT INTO `WardsDataIndex` (\n" +
                                  "\t`Data` , \n" +
                                  "\t`Index`) VALUES (?, ?);";
        public const string INSERT_INTO_RANDOMAREAS =
                                "INSERT INTO `RandomAreasForTrust` (\n" +
                                  "\t`Data`) VALUES (?);";
        public const string INSERT_INTO_DATACOUNTS =
                                "INSERT INTO `DataCounts` (\n" +
                                  "\t`Data`) VALUES (?);";
        public const string INSERT_INTO_NONSCHEDULED =
                                "INSERT INTO `NonScheduled` (\n" +
                                  "\t`Data`) VALUES (?);";
        public const string INSERT_INTO_VALIDATION =
                               "INSERT INTO `Validation` (\n" +
                                 "\t`Data`) VALUES (?);";
        public const string INSERT_INTO_DOMAINS =
                               "INSERT INTO `Domains` (\n" +
                                 "\t`Data`) VALUES (?);";
        /// <summary>
        /// Eleven columns and eleven placeholders, bound in the listed order from WardAreaID to
        /// QuestionareDataJSON, which differs from the key order. OR REPLACE removes any row with
        /// the same four key values before inserting, so a re-save overwrites it rather than
        /// failing.
        /// </summary>
        public const string INSERT_INTO_AUDITED_QUESTIONNARIES =
                              "INSERT OR REPLACE INTO `AuditedQuestionnaires` (\n" +
                                "\t`WardAreaID`,\n" +
                                "\t`SlotId`, \n" +
                                "\t`WardID`, \n" +
                                "\t`fkWardAreaFunctionalRiskCategoryId`,\n" +
                                "\t`bSkiped`,\n" +
                                "\t`AmbulanceReg`,\n" +
                                "\t`SkippedReason`, \n" +
                                "\t`AuditType` ,\n" +
                                "\t`AreaName`,\n" +
                                "\t`AuditDate`, \n" +
                                "\t`QuestionareDataJSON`) VALUES (? , ? , ? , ? , ? , ? , ? , ? , ? , ? , ?);";
        /// <summary>
        /// Five placeholders in the order WardId, DomainId, SlotId, AuditType, AuditedWardData. A
        /// repeat of the same ward, type and slot replaces the stored row.
        /// </summary>
        public const string INSERT_INTO_AUDITED_WARDS =
                              "INSERT OR REPLACE INTO `AuditedWards` (\n" +
                                "\t`WardId`,\n" +
                                "\t`DomainId`,\n" +
                                "\t`SlotId`, \n" +
                                "\t`AuditType`,\n" +
                                "\t`AuditedWardData`) VALUES (? , ? , ? , ? , ?);";
        public const string INSERT_INTO_DBVERSION =
                             "INSERT INTO `DatabaseVersion` (\n" +
                               "\t`VersionNumber`) VALUES (?);";


        public const string INSERT_INTO_QUARANTINE =
                           "INSERT INTO `Quarantine` (\n" +
                             "\t`Date`,\n" +
                             "\t`Data`) VALUES (?, ?);";

        /// <summary>
        /// Three values, bound in the order Date, DateTicks, Data.
        /// </summary>
        public const string INSERT_INTO_ERRORLOG =
                        "INSERT INTO `ErroLog` (\n" +
                            "\t`Date`,\n" +
                            "\t`DateTicks`,\n" +
                          "\t`Data`) VALUES (?, ?,?);";


        /// <summary>
        /// A plain INSERT, unlike the audited tables. A second row for a pkWardId already present
        /// breaks the primary key and is rejected, so the old row has to be removed first, for
        /// example with DELETE_ALL_FAILEDREAUDITS.
        /// </summary>
        public const string INSERT_INTO_FAILEDREAUDITS =
                                    "INSERT INTO `FailedReAudits` (\n" +
                                        "\t`pkWardId`,\n" +
                                        "\t`Data`) VALUES (?, ?);";
        public const string SELECT_ALL_FROM_HIERARCHY = "SELECT * FROM `Hierarchy`";
        public const string SELECT_ALL_FROM_WARDSDATA = "SELECT * FROM `WardsData`";
        public const string SELECT_ALL_FROM_NONSCHEDULED = "SELECT * FROM `NonScheduled`";
        public const string SELECT_ALL_FROM_VALIDATION = "SELECT * FROM `Validation`";
        public const string SELECT_ALL_FROM_DOMAINS = "SELECT * FROM `Domains`";
        /// <summary>
        /// Reads only the Data column, whereas the other cache selects use *.
        /// </summary>
        public const string SELECT_ALL_FROM_WARDSDATA_INDEX = "SELECT `Data` FROM `WardsDataIndex`";
        /// <summary>
        /// Ends in "= " with no placeholder, so the statement is complete only after the caller
        /// appends a value. For a TEXT column such as Index that value must be a quoted SQL
        /// literal; appending 'W1' gives WHERE `Index` = 'W1'.
        /// </summary>
        public const string SELECT_FROM_WARDSDATA_INDEX_WHERE_INDEX =
                              "SELECT `Data` FROM `WardsDataIndex` WHERE `Index` = ";
        public const string SELECT_ALL_FROM_RANDOMAREAS = "SELECT * FROM `RandomAreasForTrust`";
        public const string SELECT_ALL_FROM_DATACOUNTS = "SELECT * FROM `DataCounts`";
        public const string SELECT_All_AUDITED_WARDS = "SELECT * FROM `AuditedWards`";
        public const string SELECT_All_AUDITED_QUESTIONNARIES =
                              "SELECT * FROM `AuditedQuestionnaires`";
        /// <summary>
        /// Like the other "= " selects and deletes below, this needs the caller to append the ward
        /// id as a literal.
        /// </summary>
        public const string SELECT_AUDITED_QUESTIONNARIES_WHERE_WARDID =
                              "SELECT * FROM `AuditedQuestionnaires` WHERE `WardID` = ";
        public const string SELECT_AUDITED_QUESTIONNARIES_WHERE_WARDAREAID =
                             "SELECT * FROM `AuditedQuestionnaires` WHERE `WardAreaID` = ";
        public const string SELECT_AUDITED_QUESTIONNARIES_SKIPEPD_REASON_WHERE_WARDAREAID =
                              "SELECT `SkippedReason` FROM `AuditedQuestionnaires` WHERE `WardAreaID` = ";
        /// <summary>
        /// Counts how many different audit types a ward has saved; rows with types A, A and B give
        /// 2.
        /// </summary>
        public const string SELECT_AUDITED_QUESTIONNARIES_COUNT =
                               "SELECT COUNT(DISTINCT AuditType) FROM `AuditedQuestionnaires` WHERE `WardID` = ";
        /// <summary>
        /// Names the column WardID while the table declares WardId. SQLite matches column names
        /// without regard to case, so both refer to the same column, and the same applies to the
        /// delete below.
        /// </summary>
        public const string SELECT_AUDITED_WARDS_WHERE_WARDID =
                              "SELECT * FROM `AuditedWards` WHERE `WardID` = ";
        public const string SELECT_VERSION_FROM_DBVERSION =
                              "SELECT VersionNumber FROM `DatabaseVersion`";
        public const string SELECT_All_FROM_QUARANTINE = "SELECT * FROM `Quarantine`";
        public const string SELECT_All_FROM_ERRORLOG = "SELECT * FROM `ErroLog`";
        public const string SELECT_All_FROM_FAILEDREAUDITS = "SELECT * FROM `FailedReAudits`";
        public const string SELECT_FAILEDREAUDITS_WHERE_WARDID =
                                   "SELECT * FROM `FailedReAudits` WHERE `pkWardId` = ";
        public const string SELECT_IMAGEEVIDENCE_WHERE_ID =
                               "SELECT * FROM `ImageEvidence` WHERE `Id` = ";
        /// <summary>
        /// DELETE empties a table but keeps its definition, so inserts can follow without another
        /// create.
        /// </summary>
        public const string DELETE_ALL_FROM_HIERARCHY = "DELETE FROM `Hierarchy`;";
        public const string DELETE_ALL_FROM_WARDSDATA = "DELETE FROM `WardsData`;";
        public const string DELETE_ALL_FROM_RANDOMAREAS = "DELETE FROM `RandomAreasForTrust`;";
        public const string DELETE_ALL_FROM_DATACOUNTS = "DELETE FROM `DataCounts`;";
        public const string DELETE_ALL_WARDSDATA_INDEX = "DELETE FROM `WardsDataIndex`;";
        public const string DELETE_ALL_AUDITED_QUESTIONNARIES =
                               "DELETE FROM `AuditedQuestionnaires`;";
        public const string DELETE_ALL_AUDITED_WARDS = "DELETE FROM `AuditedWards`;";
        public const string DELETE_ALL_NONSCHEDULED = "DELETE FROM `NonScheduled`;";
        public const string DELETE_ALL_VALIDATION = "DELETE FROM `Validation`;";
        public const string DELETE_ALL_DOMAINS = "DELETE FROM `Domains`;";
        public const string DELETE_AUDITED_WARDS_WHERE_WARDID =
                               "DELETE FROM `AuditedWards` WHERE `WardID` = ";
        public const string DELETE_AUDITED_QUESTIONNARIES_WHERE_WARDID =
                              "DELETE FROM `AuditedQuestionnaires` WHERE `WardID` = ";
        public const string DELETE_ALL_QUARANTINE = "DELETE FROM `Quarantine`;";
        public const string DELETE_ALL_ERRORLOG = "DELETE FROM `ErroLog`;";
        public const string DELETE_ALL_FAILEDREAUDITS = "DELETE FROM `FailedReAudits`;";
        /// <summary>
        /// LIMIT 1 means it returns at most one row, so it shows whether WardsDataIndex has any
        /// row, not how many.
        /// </summary>
        public const string COUNT_ROWS_WARDS = "SELECT * FROM `WardsDataIndex` LIMIT 1\n";

        /// <summary>
        /// Lists each distinct ward, audit type and slot among saved questionnaires; three area
        /// rows for one ward, type and slot collapse to one result.
        /// </summary>
        public const string SELECT_ALL_AUDITED_ROOMS_WARDID = "SELECT DISTINCT WardID , AuditType , SlotId FROM AuditedQuestionnaires;";
        /// <summary>
        /// Gives distinct pairs across all wards and types, so the same area and slot saved under
        /// two audit types appears once.
        /// </summary>
        public const string SELECT_ALL_AUDITED_ROOMS_WARDAREAID = "SELECT DISTINCT WardAreaID , SlotId FROM AuditedQuestionnaires;";

    }
}
