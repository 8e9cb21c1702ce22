/*
 * Acts as a lazily created singleton that ties together a local database (mDBManager), a remote
 * data service, an upload helper and an in-memory cache. Download methods fetch arrays of
 * compressed XML blobs from the service, clear the matching local tables, then deserialize or
 * text-scan each blob and save rows. A blob that fails is logged and the rest continue. Reads
 * follow AppConfigurations.SynchType: in Optimised mode they query typed tables directly,
 * otherwise stored blobs are decoded into cache lists whose entries are matched to types by
 * position. Access checks walk the trust, zone, hospital and ward levels for the cached current
 * user. Captured audits are saved locally and later passed to SynchHelper for upload, and errors
 * are written to a local error-log table stamped with time and app version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenlaTro.Core.Helpers;
using ZenlaTro.Core.Models;
using ZenlaTro.Core.Models.Evidence;
using ZenlaTro.Core.Models.Registration;
using Renralia.WCF.Synapse;

namespace ZenlaTro.Core
{
    public class DataManager : ServiceManager
    {
        private static DataManager instance;

        /// <summary>
        /// Creates the single manager on first access, running the constructor's service resolution
        /// and database setup; later reads return the same object.
        /// </summary>
        public static DataManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DataManager();
                }
                return DataManager.instance;
            }
        }

        /// <summary>
        /// Backing field that InitCache and InvokeCacheExit assign directly, so they can replace
        /// the cache without going through the rebuild in the mCache getter.
        /// </summary>
        private CasheHelper mcache;

        /// <summary>
        /// Reading through this property rebuilds the cache when it is null. InvokeCacheExit loads
        /// the hierarchy collections from the database and picks the current user, and the fresh
        /// cache is returned even if that loading failed partway.
        /// </summary>
        public CasheHelper mCache
        {
            get
            {
                if (mcache != null)
                    return mcache;

                InvokeCacheExit();
                return mcache;

            }
            set
            {
                mcache = value;
            }
        }
        /// <summary>
        /// Upload helper used by startSynch; setNewURLS gives it its sync URL.
        /// </summary>
        public SynchHelper mSynchHelper;
        /// <summary>
        /// Opened once in the constructor on the path supplied by mGenericMethods; every read and
        /// write in this class goes through it.
        /// </summary>
        public readonly DatabaseManager mDBManager;
        /// <summary>
        /// Platform services resolved from ServiceContainer in the constructor: decompression, deep
        /// copy, local DB path, error reporting and the cache-null callback.
        /// </summary>
        public IGenericMethods mGenericMethods;
        /// <summary>
        /// Remote service that the Get* download methods call; setNewURLS sets its hierarchy URL
        /// and app id.
        /// </summary>
        private DataService mDataService;

        /// <summary>
        /// Types used to decode DataCounts blobs. Order matters, because getCollectionByTypeList
        /// pairs stored blobs with these types by position, and getCountsCollectionFromCache then
        /// looks entries up by exact type.
        /// </summary>
        private List<Type> arrDataCaptureObjects = new List<Type>
            {  typeof(DateCollection),
                typeof(ReAuditZoneCollection),
                typeof(ReAuditHospitalCollection),
                typeof(CountsZoneCollection),
                typeof(CountsHospitalCollection),
                typeof(CountsWardCollection),
                typeof(MinimumAreasCountCollection)
            };

        /// <summary>
        /// Types for Hierarchy blobs, in the order the blobs are expected to be stored.
        /// InvokeCacheExit casts entry 0 of the decoded list to UserCollection, so the first type
        /// here must stay UserCollection.
        /// </summary>
        private List<Type> arrHierarchyCollections = new List<Type>
            {  typeof(UserCollection),
                typeof(UserTrustsCollection),
                typeof(HospitalCollection),
                typeof(UserWardCollection),
                typeof(HierarchyCollection),
                typeof(EntrySlotCollection),
                typeof(FunctionalRiskCategoriesCollections),
                typeof(ThresholdsCollection)
            };

        /// <summary>
        /// Single type for RandomAreasForTrust blobs; in the non-optimised mode GetWardEntrySlot
        /// reads the decoded result through mCache.mRandomAreas.
        /// </summary>
        private List<Type> arrRandomAreasForTrust = new List<Type>
            {  typeof(AreasForTrustCollection)
            };

        /// <summary>
        /// Single type for NonScheduled blobs, which getNonScheduledCollectionFromCache looks up by
        /// exact type.
        /// </summary>
        private List<Type> arrNonScheduled = new List<Type>
            {  typeof(NonScheduledCollection)
            };

        /// <summary>
        /// Validation blobs have the same AreasForTrustCollection shape as the random-areas list;
        /// getLastRandomAreasForTrust loads them into mCache.mValidation.
        /// </summary>
        private List<Type> arrValidation = new List<Type>
            {  typeof(AreasForTrustCollection)
            };

        /// <summary>
        /// Types for Domains blobs. getDomains drops entry 2 of the decoded list, and that entry is
        /// QuestionsCollection only when the blobs are stored in this order; getDomainsQuestions
        /// reads questions on demand from the table.
        /// </summary>
        private List<Type> arrDomains = new List<Type>
            {  typeof(Models.DomainsCollection.DomainsCollection),
                typeof(Models.Domain.QuestionnaireCollection),
                typeof(Models.QuestionsCollection),
                typeof(Models.Domain.CompletedWardCollection),
                typeof(Models.Domain.CompletedWardQuestionnaireCollection)                    
            };

        /// <summary>
        /// mGenericMethods must be resolved before anything else, because both the local DB path
        /// and the Synapse initialisation come from it. If resolution or the cast throws, the
        /// assignment in Instance never happens, so the next access tries again.
        /// </summary>
        private DataManager()
        {
            mDataService = new DataService();
            mSynchHelper = new SynchHelper();
            mGenericMethods = (IGenericMethods)ServiceContainer.Resolve(typeof(IGenericMethods));

            mDBManager = new DatabaseManager(mGenericMethods.GetLocalDBPath());
            InitializeSynapse(mGenericMethods);
        }

        /// <summary>
        /// Creates an empty cache without reading the database, unlike InvokeCacheExit, and runs
        /// the same preparation step that InvokeCacheExit runs before it fills the cache.
        /// </summary>
        public void InitCache()
        {
            mcache = new CasheHelper();
            mcache.PreventNullReferenceException();
        }

        /// <summary>
        /// Rebuilds the cache from the stored Hierarchy blobs and sets mUser to the first user of
        /// the first decoded collection. mcache is assigned before the try, so the mCache reads
        /// inside it see a non-null cache and do not loop back here. Failures are reported and
        /// logged, and the platform callback then runs whether or not loading succeeded.
        /// </summary>
        public void InvokeCacheExit()
        {
            //We're accessing the database and we're sure there is no key object in the cache therefore we invoke cache initialization
            mcache = new CasheHelper();
            try
            {
                //Make sure cache is not null before proceeding, this will initialize all the objects in the cache
                mCache.PreventNullReferenceException();
                // Fills mHierarchy from the Hierarchy table through getCollectionByTypeList, in
                // arrHierarchyCollections order.
                getHierarchyCollections();
                // Relies on entry 0 being a UserCollection, as the order of
                // arrHierarchyCollections provides. A null entry, a different type or an empty
                // user array throws into the catch and leaves mUser unset.
                UserCollection seccollection = (UserCollection)mCache.mHierarchy[0];
                mCache.mUser = seccollection.User.First();
            }
            catch (Exception e)
            {
                ReportInsights(e);
                saveErrorLog(e.Message + " " + e.StackTrace);
            }

            if (mGenericMethods != null)
            {
                // Runs after success and failure alike, so the platform callback fires even when
                // mUser could not be set.
                mGenericMethods.InvokeCacheNullAction();
            }
        }

        public void TestDM_NullInstance()
        {
        }

        public object DeepCopy(object obj)
        {
            return mGenericMethods.DeepCopy(obj);
        }

        /// <summary>
        /// Returns one access collection of type T. In Optimised mode it is rebuilt from database
        /// tables on every call. Otherwise the first cached hierarchy entry whose runtime type is
        /// exactly T is returned, so subclasses do not match. A missing cache or entry yields a new
        /// empty T rather than null.
        /// </summary>
        public T getUserAccessCollectionFromCache<T>() where T : new()
        {
            if (AppConfigurations.SynchType == AppConfigurations.eCAMSyncronisation.Optimised)
            {
                return getUserAccessCollectionFromCacheEX<T>();
            }
            else
            {
                // Reading mCache here can itself trigger InvokeCacheExit when the cache is null;
                // mHierarchy can still be null afterwards if that loading failed.
                if (mCache.mHierarchy == null)//handle fatal crashes as a result of no cache available
                {
                    return new T();
                }

                // Null entries are skipped, including slots that getCollectionByTypeList left null
                // when a blob matched no type.
                var v = mCache.mHierarchy.Where(x => x != null && x.GetType() == typeof(T)).FirstOrDefault();
                if (v != null)
                {
                    return (T)v;
                }
                return new T();
            }
        }
        /// <summary>
        /// Builds access collections from typed tables. For the three per-user types, each row
        /// becomes a Profile whose list is decoded from stored JSON. When the table read returns
        /// null for one of those three, control falls through to the end and a new T() is returned;
        /// any other T also gets a new T().
        /// </summary>
        public T getUserAccessCollectionFromCacheEX<T>() where T : new()
        {
            var type = typeof(T);
            if (type == typeof(UserTrustsCollection))
            {
                var data = mDBManager.GetItems<UserTrust, long>();
                var collection = new UserTrustsCollection();
                collection.Profile = new Profile[0];
                if (data != null)
                {
                    var UserCollection = new List<Profile>();
                    foreach (var item in data)
                    {
                        try
                        {
                            var p = new Profile();
                            p.pkUserID = item.pkUserID.ToString();
                            // Each user's trust list is stored as JSON in TrustJSON. A row with
                            // bad JSON is logged and left out, so the collection can hold fewer
                            // profiles than the table has rows.
                            p.Trust = JsonSerializerHelper.DeserializeObject<Trust[]>(item.TrustJSON);
                            UserCollection.Add(p);
                        }
                        catch (Exception e)
                        {
                            saveErrorLog(e.Message + e.StackTrace);
                        }

                    }
                    collection.Profile = UserCollection.ToArray();
                    return (T)(object)collection;
                }
            }
            else if (type == typeof(HospitalCollection))
            {
                var data = mDBManager.GetItems<UserHospital, long>();
                var collection = new HospitalCollection();
                collection.Profile = new Profile[0];
                if (data != null)
                {
                    var UserCollection = new List<Profile>();
                    foreach (var item in data)
                    {
                        try
                        {
                            var p = new Profile();
                            p.pkUserID = item.pkUserID.ToString();
                            p.Hospital = JsonSerializerHelper.DeserializeObject<Hospital[]>(item.HospitalsJSON);
                            UserCollection.Add(p);
                        }
                        catch (Exception e)
                        {
                            saveErrorLog(e.Message + e.StackTrace);
                        }

                    }
                    collection.Profile = UserCollection.ToArray();
                    return (T)(object)collection;
                }
            }
            else if (type == typeof(UserWardCollection))
            {
                var data = mDBManager.GetItems<UserWard, long>();
                var collection = new UserWardCollection();
                collection.Profile = new Profile[0];
                if (data != null)
                {
                    var UserCollection = new List<Profile>();
                    foreach (var item in data)
                    {
                        try
                        {
                            var p = new Profile();
                            p.pkUserID = item.pkUserID.ToString();
                            p.Ward = JsonSerializerHelper.DeserializeObject<Ward[]>(item.WardsJSON);
                            UserCollection.Add(p);
                        }
                        catch (Exception e)
                        {
                            saveErrorLog(e.Message + e.StackTrace);
                        }

                    }
                    collection.Profile = UserCollection.ToArray();
                    return (T)(object)collection;
                }
            }
            else if (type == typeof(HierarchyCollection))
            {
                // Trust rows keep their zones as ZoneJSON, written by GetTrustHierarchy, so each
                // trust's Zone array is restored here before the collection is returned. For
                // example, a trust row whose ZoneJSON holds two zones comes back with Zone.Length
                // equal to 2.
                var data = mDBManager.GetItems<Trust, long>().ToArray();
                var collection = new HierarchyCollection();
                collection.Trust = new Trust[0];
                if (data != null)
                {
                    for (var i = 0; i < data.Count(); i++)
                    {
                        data[i].Zone = JsonSerializerHelper.DeserializeObject<Zone[]>(data[i].ZoneJSON);
                    }
                    collection.Trust = data.ToArray();
                }
                return (T)(object)collection;
            }
            return new T();
        }

        /// <summary>
        /// Looks up a DataCounts collection by exact runtime type. A null list or any other
        /// exception is logged, and an empty T is returned.
        /// </summary>
        public T getCountsCollectionFromCache<T>() where T : new()
        {
            try
            {
                // mObjectCounts is filled by getDataCaptureCollections; if it is null, Where
                // throws and the catch handles it.
                var var = mCache.mObjectCounts.Where(x => x != null && x.GetType() == typeof(T)).FirstOrDefault();
                if (var != null)
                {
                    return (T)var;
                }
            }
            catch (Exception e)
            {
                saveErrorLog(e.Message + e.StackTrace);
            }

            return new T();
        }

        /// <summary>
        /// Same lookup on the domains list, but exceptions are swallowed without logging.
        /// </summary>
        public T getDomainsCollectionFromCache<T>() where T : new()
        {
            try
            {
                var var = mCache.mDomains.Where(x => x != null && x.GetType() == typeof(T)).FirstOrDefault();
                if (var != null)
                    return (T)var;
            }
            catch (Exception)
            {

            }
            return new T();
        }

        /// <summary>
        /// This lookup has no exception handling: if mNonScheduled is null, the LINQ Where call
        /// throws ArgumentNullException to the caller.
        /// </summary>
        public T getNonScheduledCollectionFromCache<T>() where T : new()
        {
            var var = mCache.mNonScheduled.Where(x => x != null && x.GetType() == typeof(T)).FirstOrDefault();
            if (var != null)
            {
                return (T)var;
            }
            return new T();
        }

        /// <summary>
        /// True when the current user's zone profile lists a zone that contains the hospital with
        /// code hospitalId. Every trust and zone is searched, so a hospital listed under several
        /// zones passes if the user holds any of them.
        /// </summary>
        private bool hasZoneAccess(string hospitalId, ZoneCollection UserZones)
        {
            var SystemZones = getUserAccessCollectionFromCache<HierarchyCollection>().Trust;

            foreach (var trust in SystemZones)
            {

                foreach (var curZone in trust.Zone)
                {
                    if (curZone.Hospital.Any(x => x.hospitalCode == hospitalId))
                    {
                        // The profile is matched on the current user's pkUserID from mCache.mUser.
                        // SingleOrDefault throws if UserZones holds two profiles for that id.
                        var userZone = UserZones.Profile.SingleOrDefault(x => x.pkUserID == mCache.mUser.Membership.Profile.pkUserID);
                        if (userZone != null && userZone.Zone.Any(x => x.pkZoneId == curZone.pkZoneId))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True when some hospital that contains ward wardId is in the current user's hospital
        /// list, matched by hospitalCode. The whole trust, zone and hospital tree is searched for
        /// the ward.
        /// </summary>
        private bool hasHospitalAccess(string wardId, HospitalCollection UserHospitals, ZoneCollection UserZones)
        {
            var SystemZones = getUserAccessCollectionFromCache<HierarchyCollection>().Trust;

            foreach (var trust in SystemZones)
            {

                foreach (var zone in trust.Zone)
                {
                    foreach (var curHospital in zone.Hospital)
                    {
                        if (curHospital.Ward.Any(x => x.pkWardId == wardId))
                        {
                            var userHospital = UserHospitals.Profile.SingleOrDefault(x => x.pkUserID == mCache.mUser.Membership.Profile.pkUserID);
                            if (userHospital != null && userHospital.Hospital.Any(x => x.hospitalCode == curHospital.hospitalCode))
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Decides whether the current user may reach hierarchy item hierarchyId at level T (Zone,
        /// Hospital or Ward), checking from the broadest grant downward. First, a trust profile
        /// that includes the current trust id grants access. Next, for Zone or Hospital, the user's
        /// hospital profile is checked by zone id or hospital code. Last, the user's ward profile
        /// is checked, and for Ward a grant on the ward's parent hospital also passes. Any
        /// exception is logged and reported, and the result is false.
        /// </summary>
        public bool hasAccessTolLevel<T>(string hierarchyId)
        {

            Profile hasHierachy = null;

            try
            {
                var SystemTrusts = getUserAccessCollectionFromCache<UserTrustsCollection>();
                if (SystemTrusts != null && SystemTrusts.Profile != null)
                {
                    // The trust profile is looked up only when the table returned profiles;
                    // otherwise hasHierachy stays null and the trust-level grant is skipped.
                    hasHierachy = SystemTrusts.Profile.SingleOrDefault(x => x.pkUserID == mCache.mUser.Membership.Profile.pkUserID);
                }
                var SystemHospitals = getUserAccessCollectionFromCache<HospitalCollection>();


                // Trust-level grant: the current trust id from getTrustID is compared, not
                // hierarchyId, so once the user holds that trust this returns true for every level
                // and id.
                if (hasHierachy != null && hasHierachy.Trust.Any(x => x.pkTrustID == getTrustID()))
                {
                    return true;
                }


                if (typeof(T) == typeof(Zone) || typeof(T) == typeof(Hospital))
                {
                    // A null Profile array, or two profiles with the same user id, throws here.
                    // The outer catch turns that into false without reaching the ward-level
                    // checks.
                    hasHierachy = SystemHospitals.Profile.SingleOrDefault(x => x.pkUserID == mCache.mUser.Membership.Profile.pkUserID);
                    if (hasHierachy != null)
                    {
                        if (typeof(T) == typeof(Zone))
                        {
                            // At hospital level, a zone check passes when any hospital the user
                            // holds belongs to that zone through fkZoneId.
                            if (hasHierachy.Hospital.Any(x => x.fkZoneId == hierarchyId))
                                return true;
                        }
                        else if (typeof(T) == typeof(Hospital))
                        {
                            if (hasHierachy.Hospital.Any(x => x.hospitalCode == hierarchyId))
                                return true;
                        }
                    }
                }

                // Worked case for T = Ward with id "17": the user holds no trust grant and their
                // ward profile lacks ward 17. hasHospitalAccess then searches the hierarchy for
                // the hospital containing ward 17 and returns true if that hospital's code is in
                // the user's hospital list.
                if (typeof(T) == typeof(Zone) || typeof(T) == typeof(Hospital) || typeof(T) == typeof(Ward))
                {
                    var SystemWards = getUserAccessCollectionFromCache<UserWardCollection>();

                    if (SystemWards.Profile != null)
                    {
                        hasHierachy = SystemWards.Profile.SingleOrDefault(x => x.pkUserID == mCache.mUser.Membership.Profile.pkUserID);
                    }
                    else
                        hasHierachy = null;

                    if (hasHierachy != null)
                    {
                        // For a zone, access is granted when any ward under any hospital of that
                        // zone appears in the user's ward list.
                        if (typeof(T) == typeof(Zone))
                        {
                            var SystemZones = getUserAccessCollectionFromCache<HierarchyCollection>().Trust;

                            foreach (var trust in SystemZones)
                            {
                                // A trust without this zone is skipped.
                                var zoneMatch = trust.Zone.SingleOrDefault(x => x.pkZoneId == hierarchyId);
                                if (zoneMatch == null)
                                    continue;
                                foreach (var hospital in zoneMatch.Hospital)
                                {
                                    foreach (var ward in hospital.Ward)
                                    {
                                        if (hasHierachy.Ward.Any(x => x.pkWardId == ward.pkWardId))
                                            return true;
                                    }
                                }
                            }
                        }
                        else if (typeof(T) == typeof(Hospital))
                        {
                            // Ward entries carry their hospital code, so holding any ward of a
                            // hospital grants hospital-level access.
                            if (hasHierachy.Ward.Any(x => x.hospitalCode == hierarchyId))
                                return true;
                        }
                        else if (typeof(T) == typeof(Ward))
                        {
                            // Direct ward grant; if it fails, the parent-hospital grant on the
                            // next check is tried.
                            if (hasHierachy.Ward.Any(x => x.pkWardId == hierarchyId))
                                return true;

                            if (hasHospitalAccess(hierarchyId, SystemHospitals, null))
                                return true;
                        }
                    }
                    else
                    {
                        // With no ward profile for the user, a Ward check can still pass through
                        // the parent-hospital grant.
                        if (typeof(T) == typeof(Ward))
                            if (hasHospitalAccess(hierarchyId, SystemHospitals, null))
                                return true;
                    }
                }
            }
            catch (Exception e)
            {
                // The message and stack trace are separated by a blank line in the log entry.
                saveErrorLog(e.Message + System.Environment.NewLine + System.Environment.NewLine + e.StackTrace);
                ReportInsights(e);
            }

            return false;
        }

        /// <summary>
        /// Forwards exceptions to the platform reporting service; most catch blocks here call it
        /// alongside saveErrorLog.
        /// </summary>
        public void ReportInsights(Exception e)
        {
            mGenericMethods.ReportInsights(e);
        }

        internal void ReindexDB()
        {
            mDBManager.Reindex();
        }

        /// <summary>
        /// The URLs applied are read from AppConfigurations after setCurrentBuildConfigData
        /// refreshes it for the current build. The platform hierarchy and sync references are reset
        /// before the two helpers receive their URLs and the app id.
        /// </summary>
        public void setNewURLS(string HierarchyURL, string SynchURL)
        {
            AppConfigurations.setCurrentBuildConfigData();

            mGenericMethods.SetHierarchy2Reference();
            mGenericMethods.SetSynch2Reference();

            mSynchHelper.setNewURL(AppConfigurations.SynchURL);
            mDataService.setNewURL(AppConfigurations.HierarchyURL);
            mDataService.SetAppId(AppConfigurations.AppID);
        }

        /// <summary>
        /// Returns the data service's trust id as text; hasAccessTolLevel compares it with each
        /// trust's pkTrustID.
        /// </summary>
        public string getTrustID()
        {
            return mDataService.getTrustID().ToString();
        }

        /// <summary>
        /// Decompresses a blob to an XML string and deserializes it as tClass. A failed
        /// deserialization returns null, which callers treat as "this blob is not of this type",
        /// and SkipLog suppresses logging for such probes. Decompression runs outside the try, so a
        /// decompression error reaches the caller instead of returning null.
        /// </summary>
        private object DeserializeByteArray(byte[] input, Type tClass, bool ShouldPrint = false, bool SkipLog = false)
        {
            var xmlString = mGenericMethods.decompressByteArray(input);
            var serializer = new System.Xml.Serialization.XmlSerializer(tClass);
            var reader = new System.IO.StringReader(xmlString);
            object _Object = new object();

            try
            {
                _Object = serializer.Deserialize(reader);
            }
            catch (Exception e)
            {
                if (!SkipLog)
                {
                    ReportInsights(e);
                    saveErrorLog(e.Message + e.StackTrace);
                }

                return null;
            }
            return _Object;
        }

        /// <summary>
        /// Generic form of the decoder. Unlike the overload above, it always logs and reports a
        /// failed deserialization, so probing one blob against several types writes one log entry
        /// per wrong guess.
        /// </summary>
        private object DeserializeByteArray<T>(byte[] input)
        {
            string xmlString = mGenericMethods.decompressByteArray(input);

            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
            var reader = new System.IO.StringReader(xmlString);

            object _Object = new object();

            try
            {
                _Object = serializer.Deserialize(reader);
            }
            catch (Exception e)
            {
                ReportInsights(e);
                saveErrorLog(e.Message + e.StackTrace);
                return null;
            }


            return _Object;

        }

        /// <summary>
        /// Replaces the stored failed re-audits with the child nodes of the received XML. The table
        /// is cleared before the empty check, so an empty payload leaves no failed re-audits
        /// stored. Each node's raw XML is saved keyed by its ward id, and nodes that deserialize to
        /// null are skipped. getFailedWardByWardID later turns the stored text back into a
        /// FailedWard.
        /// </summary>
        private void saveFailedReAudits(byte[] data)
        {
            mDBManager.deleteAllFailedReaudits();
            var xmlString = mGenericMethods.decompressByteArray(data);

            //Sanity check is incase something goes awfully wrong on the server side we dont corrupt the database
            if (string.IsNullOrEmpty(xmlString)) return;

            // XElement.Parse throws on malformed XML. Nothing here catches it, so the exception
            // reaches the caller after the table has already been cleared.
            var xml = System.Xml.Linq.XElement.Parse(xmlString);
            var list = xml.Nodes();
            foreach (var x in list)
            {
                var str = x.ToString();
                var p = XmlSerializerHelper.XmlDeserialize<FailedWard>(str) as FailedWard;
                if (p != null && !string.IsNullOrEmpty(str))
                    mDBManager.saveDataFailedReaudit(str, p.pkWardId);
            }
        }

        /// <summary>
        /// Replaces the table for exportType with the received blobs. Each blob is probed as a Ward
        /// until one succeeds. From then on isWard stays true and every later blob is handled as a
        /// ward without probing. The first ward also clears the WardsData table once. For
        /// Hierarchy, wards go to saveWard and other blobs to the Hierarchy table; for other types,
        /// every blob is stored under exportType.
        /// </summary>
        private void saveResponceObjects(ArrayOfBase64Binary rawItems, DBConstants.SOAP_REQ exportType)
        {
            saveErrorLog("Inside saveResponceObjects (DataManager)");
            var i = 0;

            switch (exportType)
            {
                case DBConstants.SOAP_REQ.Hierarchy:
                    var SoapHierarchyArrayCount = arrHierarchyCollections.Count();
                    break;

                case DBConstants.SOAP_REQ.RandomAreasForTrust:
                    break;

                case DBConstants.SOAP_REQ.NonScheduled:
                    break;

                case DBConstants.SOAP_REQ.Validation:
                    break;

                case DBConstants.SOAP_REQ.Domains:
                    break;

                case DBConstants.SOAP_REQ.DataCounts:
                    var xSoapDataCaptureArrayCount = arrDataCaptureObjects.Count();
                    break;
            }

            //Remove the current collection
            mDBManager.deleteTableByType(exportType);

            bool isWard = false;
            bool deleted = false;

            foreach (var currItem in rawItems)
            {
                // Null or empty blobs are skipped before probing, so they neither switch on ward
                // handling nor get stored.
                if (currItem == null || currItem.Length == 0)
                {
                    i++;
                    continue;
                }

                try
                {
                    Ward w = null;
                    if (!isWard)
                        w = DeserializeByteArray(currItem, typeof(Ward), false, true) as Ward;

                    if (w != null || isWard)
                    {
                        if (!isWard && !deleted)
                        {
                            // WardsData is cleared at the first ward only, so wards from an
                            // earlier download are removed only when the new payload contains
                            // wards.
                            mDBManager.deleteTableByType(DBConstants.SOAP_REQ.WardsData);
                            deleted = true;
                        }
                        isWard = true;
                    }
                    else
                        isWard = false;
                }
                catch (Exception e)
                {
                    ReportInsights(e);
                    saveErrorLog(e.Message + " " + e.StackTrace);
                }

                //Save the expected object type on mDB
                if (exportType == DBConstants.SOAP_REQ.Hierarchy)
                {
                    // Example: Hierarchy blobs [users, trusts, ward 5, ward 9] put the first two
                    // in the Hierarchy table, clear WardsData at ward 5, then store ward 5 and
                    // ward 9 through saveWard.
                    if (isWard)
                        saveWard(currItem);
                    else
                        mDBManager.saveDataByType(currItem, exportType);
                }
                else
                {
                    mDBManager.saveDataByType(currItem, exportType);
                }

                i++;
            }
            saveErrorLog("Finished saveResponceObjects (DataManager)");
        }

        /// <summary>
        /// Reads the ward id straight from the XML text: the characters between the text pkWardId="
        /// and the next occurrence of the text " wardName=. For &lt;Ward pkWardId="42"
        /// wardName="A"&gt;, index1 lands on the 4 and index2 on the quote after the 2, giving
        /// "42". If the attribute is not followed by wardName, the length can go negative and
        /// Substring throws.
        /// </summary>
        private void saveWard(byte[] currItem)
        {
            if (currItem.Length == 0)
                return;

            var xml = mGenericMethods.decompressByteArray(currItem);
            int index1 = xml.IndexOf("pkWardId=\"") + "pkWardId=\"".Length;
            int index2 = xml.IndexOf("\" wardName=");
            var id = xml.Substring(index1, index2 - index1);

            if (currItem.Length != 0)
                mDBManager.saveDataByType(currItem, DBConstants.SOAP_REQ.WardsData, id);
        }

        /// <summary>
        /// Stores each blob as a ward through saveWard. Empty blobs are skipped there, while a null
        /// blob throws on its Length check.
        /// </summary>
        private void saveSegmentWard(ArrayOfBase64Binary rawItems)
        {
            foreach (var currItem in rawItems)
            {
                saveWard(currItem);
            }
        }

        /// <summary>
        /// Fetches the DataCounts blobs and replaces the DataCounts table through
        /// saveResponceObjects; getDataCaptureCollections later decodes them into the cache.
        /// </summary>
        public void GetDataCaptureCountsForTrust()
        {
            var rawData = mDataService.GetDataCaptureCountsForTrust();

            saveResponceObjects(rawData, DBConstants.SOAP_REQ.DataCounts);
        }

        /// <summary>
        /// Rebuilds the RandomAreasForTrustData table. The service is called before the table is
        /// cleared, so a request that throws leaves the old rows in place. Ward and ward-type ids
        /// are pulled from the decompressed XML by text scan, and the compressed blob is stored
        /// unchanged. An id that scans to an empty string makes Convert.ToInt64 throw, and that
        /// blob is logged and skipped.
        /// </summary>
        public bool GetRandomAreasForTrust()
        {
            var rawData = mDataService.GetRandomAreasForTrust();

            mDBManager.DeleteAll<RandomAreasForTrustData>();

            var list = new List<RandomAreasForTrustData>();
            foreach (var _Result in rawData)
            {
                if (_Result == null)
                    continue;

                try
                {
                    var wardLots = mGenericMethods.decompressByteArray(_Result);

                    if (string.IsNullOrEmpty(wardLots))
                        continue;

                    var pkWardId = GetIntValueFromXML("pkWardId", wardLots);
                    var fkWardTypeId = GetIntValueFromXML("fkWardTypeId", wardLots);
                    var pkTrustID = GetIntValueFromXML("pkTrustID", wardLots);

                    var item = new RandomAreasForTrustData();
                    item.CompressedWardData = _Result;
                    item.pkWardId = Convert.ToInt64(pkWardId);
                    item.fkWardTypeId = Convert.ToInt64(fkWardTypeId);

                    // The row key comes from GenerateId over both scanned ids. GetWardEntrySlotEX
                    // finds rows by the indexed pkWardId and uses the first match.
                    item.Id = RandomAreasForTrustData.GenerateId(pkWardId, fkWardTypeId);

                    list.Add(item);
                }
                catch (Exception e)
                {
                    saveErrorLog(e.Message + " " + e.StackTrace);
                }
            }

            // All rows are saved in one call after the loop; blobs that failed are simply absent.
            mDBManager.SaveItems<RandomAreasForTrustData, string>(list, true);

            return true;
        }

        /// <summary>
        /// Same rebuild as GetRandomAreasForTrust, but into LastRandomAreasForTrustData, which
        /// GetWardEntrySlotEX reads for validation lookups.
        /// </summary>
        public bool GetLastRandomAreasForTrust()
        {
            var rawData = mDataService.GetLastRandomAreasForTrust();

            mDBManager.DeleteAll<LastRandomAreasForTrustData>();

            var list = new List<LastRandomAreasForTrustData>();
            foreach (var _Result in rawData)
            {
                if (_Result == null)
                    continue;

                try
                {
                    var wardLots = mGenericMethods.decompressByteArray(_Result);

                    if (string.IsNullOrEmpty(wardLots))
                        continue;

                    var pkWardId = GetIntValueFromXML("pkWardId", wardLots);
                    var fkWardTypeId = GetIntValueFromXML("fkWardTypeId", wardLots);
                    var pkTrustID = GetIntValueFromXML("pkTrustID", wardLots);

                    var item = new LastRandomAreasForTrustData();
                    item.CompressedWardData = _Result;
                    item.pkWardId = Convert.ToInt64(pkWardId);
                    item.fkWardTypeId = Convert.ToInt64(fkWardTypeId);

                    item.Id = LastRandomAreasForTrustData.GenerateId(pkWardId, fkWardTypeId);

                    list.Add(item);
                }
                catch (Exception e)
                {
                    saveErrorLog(e.Message + " " + e.StackTrace);
                }
            }

            mDBManager.SaveItems<LastRandomAreasForTrustData, string>(list, true);

            return true;
        }

        public void requestSOAPCreateLastRandomAreasForTrust()
        {
            System.Diagnostics.Debugger.Break();
        }

        /// <summary>
        /// Returns the digits that follow the first occurrence of Key, scanning until the first
        /// space. For the text pkWardId="123" wardName=, it passes over the equals sign and quotes
        /// and returns "123". Non-digit characters before the space are dropped rather than ending
        /// the scan, and the result is empty when there are no digits. If Key is absent, IndexOf
        /// gives -1, so the scan starts at index Key.Length - 1.
        /// </summary>
        public string GetIntValueFromXML(string Key, string xmlDoc)
        {
            string retVal = "";

            try
            {
                for (int i = xmlDoc.IndexOf(Key) + Key.Length; i < xmlDoc.Length; i++)
                {
                    var c = xmlDoc[i];

                    if (c == ' ') break;

                    int x = 0;

                    if (int.TryParse(c.ToString(), out x))
                        retVal += x.ToString();

                }

            }
            catch (Exception e)
            {
                ReportInsights(e);
            }

            return retVal;
        }

        /// <summary>
        /// Like GetIntValueFromXML, but keeps every character up to the first space. For the text
        /// pkWardId="123" wardName= it returns ="123", with the equals sign and quotes included.
        /// </summary>
        public string GetValueFromXML(string Key, string xmlDoc)
        {
            string retVal = "";

            try
            {
                for (int i = xmlDoc.IndexOf(Key) + Key.Length; i < xmlDoc.Length; i++)
                {
                    var c = xmlDoc[i];

                    if (c == ' ') break;

                    retVal += c.ToString();
                }
            }
            catch (Exception e)
            {
                ReportInsights(e);
            }


            return retVal;
        }

        /// <summary>
        /// Rebuilds WardData. Each blob is stored compressed and keyed by the numeric ward id
        /// scanned from its XML text, so getWardByID_EX can fetch one ward without decoding the
        /// rest. A blob without a readable id throws in Convert.ToInt64 and is logged and skipped.
        /// </summary>
        public bool GetWardHierarchy()
        {
            var rawData = mDataService.GetWardHierarchy();

            mDBManager.DeleteAll<WardData>();

            var list = new List<WardData>();
            foreach (var currItem in rawData)
            {
                if (currItem == null)
                    continue;

                try
                {
                    var wardLots = mGenericMethods.decompressByteArray(currItem);

                    if (string.IsNullOrEmpty(wardLots))
                        continue;

                    var pkWardId = GetIntValueFromXML("pkWardId", wardLots);

                    var item = new WardData();
                    item.CompressedWardData = currItem;
                    item.pkWardId = pkWardId;
                    // Id and pkWardId hold the same scanned digits, as a long and as text. A blob
                    // whose XML begins with pkWardId="42" gets row key 42 and pkWardId "42".
                    item.Id = Convert.ToInt64(pkWardId);
                    list.Add(item);
                }
                catch (Exception e)
                {
                    saveErrorLog(e.Message + " " + e.StackTrace);
                }
            }


            mDBManager.SaveItems<WardData, long>(list, true);

            return true;
        }

        /// <summary>
        /// Rebuilds the user tables from the hierarchy blobs. Each blob is probed in turn as
        /// UserCollection, UserTrustsCollection, HospitalCollection and UserWardCollection, and the
        /// first type that decodes wins; the generic decoder logs each failed probe. The service is
        /// called before the tables are cleared.
        /// </summary>
        public bool GetUserHierarchy()
        {
            var rawData = mDataService.GetUserHierarchy();

            var users = new List<User>();
            // In the ZenlaTroDev build, the existing users are read before the wipe so that each
            // re-downloaded user keeps its local IsActive flag. Other builds keep whatever
            // IsActive the blob carries.
            if (AppConfigurations.CurrentBuild == AppConfigurations.eCAMBuild.ZenlaTroDev)
                users = mDBManager.GetItems<User, long>().ToList();

            // The four user tables are cleared before the loop, so a table whose blob fails to
            // decode ends up empty.
            mDBManager.DeleteAll<User>();
            mDBManager.DeleteAll<UserTrust>();
            mDBManager.DeleteAll<UserHospital>();
            mDBManager.DeleteAll<UserWard>();

            foreach (var currItem in rawData)
            {
                if (currItem == null)
                    continue;

                try
                {
                    var UserCollectionDeserialized = this.DeserializeByteArray<UserCollection>(currItem) as UserCollection;
                    if (UserCollectionDeserialized != null)
                    {
                        for (int i = 0; i < UserCollectionDeserialized.User.Length; i++)
                        {
                            // Membership is kept as JSON, the row key is the numeric pkUserID, and
                            // usernames are lowercased before saving. A non-numeric pkUserID or a
                            // null Membership throws and skips the whole blob.
                            UserCollectionDeserialized.User[i].MembershipJSON = JsonSerializerHelper.SerializeObject(UserCollectionDeserialized.User[i].Membership);
                            UserCollectionDeserialized.User[i].Id = Convert.ToInt64(UserCollectionDeserialized.User[i].Membership.Profile.pkUserID);
                            UserCollectionDeserialized.User[i].UserName = UserCollectionDeserialized.User[i].UserName.ToLower();

                            if (AppConfigurations.CurrentBuild == AppConfigurations.eCAMBuild.ZenlaTroDev && users != null)
                            {
                                var u = users.SingleOrDefault(x => x.Id == UserCollectionDeserialized.User[i].Id);
                                if (u != null)
                                {
                                    UserCollectionDeserialized.User[i].IsActive = u.IsActive;
                                }
                            }
                        }


                        mDBManager.SaveItems<User, long>(UserCollectionDeserialized.User, true);
                        // continue skips the remaining probes once a type has matched, which
                        // avoids further failed-probe log entries.
                        continue;
                    }

                    var UserTrustsCollectionDeserialized = this.DeserializeByteArray<UserTrustsCollection>(currItem) as UserTrustsCollection;
                    if (UserTrustsCollectionDeserialized != null)
                    {
                        var list = new List<UserTrust>();
                        for (var i = 0; i < UserTrustsCollectionDeserialized.Profile.Length; i++)
                        {
                            list.Add(new UserTrust(UserTrustsCollectionDeserialized.Profile[i]));
                        }
                        mDBManager.SaveItems<UserTrust, long>(list, true);
                        continue;
                    }

                    var HospitalCollectionDeserialized = this.DeserializeByteArray<HospitalCollection>(currItem) as HospitalCollection;
                    if (HospitalCollectionDeserialized != null)
                    {
                        var list = new List<UserHospital>();
                        for (var i = 0; i < HospitalCollectionDeserialized.Profile.Length; i++)
                        {
                            list.Add(new UserHospital(HospitalCollectionDeserialized.Profile[i]));
                        }
                        mDBManager.SaveItems<UserHospital, long>(list, true);
                        continue;
                    }

                    var UserWardCollectionDeserialized = this.DeserializeByteArray<UserWardCollection>(currItem) as UserWardCollection;
                    if (UserWardCollectionDeserialized != null)
                    {
                        var list = new List<UserWard>();
                        for (var i = 0; i < UserWardCollectionDeserialized.Profile.Length; i++)
                        {
                            list.Add(new UserWard(UserWardCollectionDeserialized.Profile[i]));
                        }
                        mDBManager.SaveItems<UserWard, long>(list, true);
                    }
                }
                catch (Exception e)
                {
                    saveErrorLog(e.Message + " " + e.StackTrace);
                }
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the data-capture reference tables. Each blob is probed in order as entry slots,
        /// functional risk categories, star-rating thresholds, thresholds, elements and sign-off
        /// users, stopping at the first that decodes. Only the EntrySlot, FunctionalRiskCategory,
        /// Threshold and Element tables are cleared first; star-rating thresholds and sign-off
        /// users are saved without a clear in this method.
        /// </summary>
        public bool GetDataCaptureDetails()
        {
            var rawData = mDataService.GetDataCaptureDetails();

            mDBManager.DeleteAll<EntrySlot>();
            mDBManager.DeleteAll<FunctionalRiskCategory>();
            mDBManager.DeleteAll<Threshold>();
            mDBManager.DeleteAll<Element>();

            foreach (var currItem in rawData)
            {
                if (currItem == null)
                    continue;

                try
                {
                    var EntrySlot = this.DeserializeByteArray<EntrySlotCollection>(currItem) as EntrySlotCollection;
                    if (EntrySlot != null)
                    {
                        for (var i = 0; i < EntrySlot.EntrySlot.Length; i++)
                        {
                            // Rows are keyed by the numeric slot id; a non-numeric pkSlotId throws
                            // and the whole blob is skipped.
                            EntrySlot.EntrySlot[i].Id = Convert.ToInt64(EntrySlot.EntrySlot[i].pkSlotId);
                        }
                        mDBManager.SaveItems<EntrySlot, long>(EntrySlot.EntrySlot, true);
                        continue;
                    }

                    var xmlString = mGenericMethods.decompressByteArray(currItem);

                    var FRCColection = this.DeserializeByteArray<FunctionalRiskCategoriesCollections>(currItem) as FunctionalRiskCategoriesCollections;
                    if (FRCColection != null)
                    {
                        for (var i = 0; i < FRCColection.FunctionalRiskCategory.Length; i++)
                        {
                            FRCColection.FunctionalRiskCategory[i].Id = FRCColection.FunctionalRiskCategory[i].pkFunctionalRiskCategoryId;
                        }
                        mDBManager.SaveItems<FunctionalRiskCategory, long>(FRCColection.FunctionalRiskCategory, true);
                        continue;
                    }

                    var ThresholdsColl = this.DeserializeByteArray<StarRatingThresholdCollections>(currItem) as StarRatingThresholdCollections;
                    if (ThresholdsColl != null)
                    {
                        for (var i = 0; i < ThresholdsColl.StarRatingThresholds.Length; i++)
                        {
                            // SetId derives each threshold's key on the model itself, so no key is
                            // built here.
                            ThresholdsColl.StarRatingThresholds[i].SetId();
                        }
                        mDBManager.SaveItems<StarRatingThreshold, long>(ThresholdsColl.StarRatingThresholds, true);
                        continue;
                    }

                    var ThresholdsCollection = this.DeserializeByteArray<ThresholdsCollection>(currItem) as ThresholdsCollection;
                    if (ThresholdsCollection != null)
                    {
                        for (var i = 0; i < ThresholdsCollection.Threshold.Length; i++)
                        {
                            ThresholdsCollection.Threshold[i].SetId();
                        }
                        mDBManager.SaveItems<Threshold, string>(ThresholdsCollection.Threshold, true);
                        continue;
                    }

                    var ElementsCollection = this.DeserializeByteArray<Models.ElementsCollection>(currItem) as Models.ElementsCollection;
                    if (ElementsCollection != null)
                    {
                        for (var i = 0; i < ElementsCollection.Elements.Length; i++)
                        {
                            ElementsCollection.Elements[i].Id = Convert.ToInt64(ElementsCollection.Elements[i].pkElementId);
                            // Element actions are stored as ActionJSON; getWardByID_EX decodes
                            // them back onto ward elements when LoadQuestionActions is set.
                            ElementsCollection.Elements[i].ActionJSON = JsonSerializerHelper.SerializeObject(ElementsCollection.Elements[i].Action);
                        }
                        mDBManager.SaveItems<Element, long>(ElementsCollection.Elements, true);
                        continue;
                    }

                    var SignOffUsersCollection = this.DeserializeByteArray<SignOffUsersCollection>(currItem) as SignOffUsersCollection;
                    if (SignOffUsersCollection != null)
                    {
                        foreach (var item in SignOffUsersCollection.Users)
                        {
                            item.SetId();
                        }
                        mDBManager.SaveItems<SignOffUser, int>(SignOffUsersCollection.Users, true);
                    }


                }
                catch (Exception e)
                {
                    saveErrorLog(e.Message + " " + e.StackTrace);
                }
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the Trust table. Zones are stored as ZoneJSON next to each trust, so
        /// getUserAccessCollectionFromCacheEX can rebuild the trust, zone, hospital and ward tree
        /// for access checks.
        /// </summary>
        public bool GetTrustHierarchy()
        {
            var rawData = mDataService.GetTrustHierarchy();

            mDBManager.DeleteAll<Trust>();

            foreach (var currItem in rawData)
            {
                if (currItem == null)
                    continue;

                try
                {
                    var TrustCollection = this.DeserializeByteArray<TrustsCollection>(currItem) as TrustsCollection;
                    if (TrustCollection != null)
                    {
                        for (var i = 0; i < TrustCollection.Trusts.Length; i++)
                        {
                            // Trust rows are keyed by the numeric pkTrustID; a non-numeric id
                            // throws and skips that blob.
                            TrustCollection.Trusts[i].Id = Convert.ToInt64(TrustCollection.Trusts[i].pkTrustID);
                            TrustCollection.Trusts[i].ZoneJSON = JsonSerializerHelper.SerializeObject(TrustCollection.Trusts[i].Zone);
                        }
                        mDBManager.SaveItems<Trust, long>(TrustCollection.Trusts, true);
                    }
                }
                catch (Exception e)
                {
                    saveErrorLog(e.Message + " " + e.StackTrace);
                }
            }
            return true;
        }

        public AreaAuditedIncomplete[] GetAreaAuditedIncompleteItems()
        {
            return mDBManager.GetAreaAuditedIncompleteItems();
        }

        public ImageEvidence GetImageEvidence(Guid id)
        {
           return mDBManager.GetImageEvidence(id);
        }

        public bool SaveAreaAuditedIncompleteItem(AreaAuditedIncomplete Item)
        {
            return mDBManager.SaveAreaAuditedIncompleteItem(Item);
        }

        public Hospital[] GetHospitalItems()
        {
            return mDBManager.GetHospitalItems();
        }




        public IEnumerable<ImageEvidence> GetImageEvidenceItems()
        {
            return mDBManager.GetImageEvidenceItems();
        }

        public bool SaveImageEvindeceItems(IEnumerable<ImageEvidence> items)
        {
            return mDBManager.SaveImageEvindeceItems(items);
        }

        public bool DeleteEvidenceWithId(Guid Id)
        {
            return mDBManager.DeleteEvidenceWithId(Id);
        }

        public bool DeleteIncompleteAuditWithId(string Id)
        {
            return mDBManager.DeleteIncompleteAuditWithId(Id);
        }

        /// <summary>
        /// Each loader replaces one cache list with one table's blobs decoded against a type list.
        /// The list is passed by out, so the cache field is overwritten even when the table is
        /// empty.
        /// </summary>
        public void getHierarchyCollections()
        {
            getCollectionByTypeList(arrHierarchyCollections, DBConstants.SOAP_REQ.Hierarchy, out mCache.mHierarchy);
        }

        public void getRandomAreasForTrustCollection()
        {
            getCollectionByTypeList(arrRandomAreasForTrust, DBConstants.SOAP_REQ.RandomAreasForTrust, out mCache.mRandomAreas);
        }

        public void getDataCaptureCollections()
        {
            getCollectionByTypeList(arrDataCaptureObjects, DBConstants.SOAP_REQ.DataCounts, out mCache.mObjectCounts);
        }

        public void getNonScheduledCollections()
        {
            getCollectionByTypeList(arrNonScheduled, DBConstants.SOAP_REQ.NonScheduled, out mCache.mNonScheduled);
        }

        public void getLastRandomAreasForTrust()
        {
            getCollectionByTypeList(arrValidation, DBConstants.SOAP_REQ.Validation, out mCache.mValidation);
        }

        /// <summary>
        /// After decoding, entry 2 is removed from the domains list. This throws
        /// ArgumentOutOfRangeException when fewer than three entries were decoded, and the removal
        /// shifts later entries down by one.
        /// </summary>
        public void getDomains()
        {
            getCollectionByTypeList(arrDomains, DBConstants.SOAP_REQ.Domains, out mCache.mDomains);
            mCache.mDomains[2] = null;
            mCache.mDomains.RemoveAt(2);
        }

        /// <summary>
        /// Finds the first stored Domains blob whose decompressed XML contains the text
        /// &lt;Question&gt; and decodes it. A matching blob is decompressed once for the test and
        /// again for decoding. Returns null when nothing matches or decoding fails.
        /// </summary>
        public QuestionsCollection getDomainsQuestions()
        {
            var rawData = mDBManager.getDataByType(DBConstants.SOAP_REQ.Domains);
            var retList = new List<object>();
            foreach (var item in rawData)
            {
                if (mGenericMethods.decompressByteArray(item.Data).Contains("<Question>"))
                {
                    return this.DeserializeByteArray<Models.QuestionsCollection>(item.Data) as Models.QuestionsCollection;
                }
            }

            return null;
        }

        /// <summary>
        /// Same search, keyed on the text &lt;DefaultActions&gt;.
        /// </summary>
        public DefaultActionsCollections getDomainsQuestionsDefaultActions()
        {
            var rawData = mDBManager.getDataByType(DBConstants.SOAP_REQ.Domains);
            var retList = new List<object>();
            foreach (var item in rawData)
            {
                if (mGenericMethods.decompressByteArray(item.Data).Contains("<DefaultActions>"))
                {
                    return this.DeserializeByteArray<Models.DefaultActionsCollections>(item.Data) as Models.DefaultActionsCollections;
                }
            }

            return null;
        }

        /// <summary>
        /// Decodes one table's stored blobs against a list of types. y advances after each blob,
        /// and the loop stops once the types are used up, so blobs beyond the type count are
        /// ignored. Worked case: types [A, B, C] and blobs [a, c]. a decodes as A and y becomes 1;
        /// c fails as B, decodes as C, and y becomes 3, giving two entries with c at index 1 rather
        /// than 2.
        /// </summary>
        private void getCollectionByTypeList(List<Type> arrInput, DBConstants.SOAP_REQ Soap_Reg, out List<object> exportList)
        {
            var dbCollection = mDBManager.getDataByType(Soap_Reg);

            var retList = new List<object>();

            var y = 0;
            foreach (var item in dbCollection)
            {
                bool ShouldPrint = false;

                var x = DeserializeByteArray(item.Data, arrInput[y], ShouldPrint);

                // Falls through to the next type when a blob does not deserialize as the current
                // one, so stored blobs must come back in the same order as the type list. If no
                // remaining type matches, x stays null and is added as null.
                while (x == null && y + 1 < arrInput.Count)
                {
                    y++;
                    x = DeserializeByteArray(item.Data, arrInput[y]);
                }

                retList.Add(x);
                y++;

                // Stops once every type has been used, leaving any remaining blobs unread.
                if (y >= arrInput.Count)
                    break;
            }

            exportList = retList;
        }

        [Obsolete("getWardsCollections is deprecated, storing on cache causes memory overflow on iOS device")]
        public void getWardsCollections()
        {
            var dbCollection = mDBManager.getDataByType(DBConstants.SOAP_REQ.WardsData);
            var retList = new List<object>();

            var x = 0;
            foreach (var item in dbCollection)
            {
                bool ShouldPrint = false;

                retList.Add(DeserializeByteArray(item.Data, typeof(Ward), ShouldPrint));
                x++;
            }

            mCache.mWards = retList;
        }

        /// <summary>
        /// In Optimised mode, reads the single compressed ward row. Otherwise it decodes the first
        /// WardsData row for the id. Returns null when no row exists or the blob fails to decode.
        /// </summary>
        public Ward getWardByID(string index, bool LoadQuestionActions = false)
        {
            if (AppConfigurations.SynchType == AppConfigurations.eCAMSyncronisation.Optimised)
            {
                return getWardByID_EX(index, LoadQuestionActions);
            }
            else
            {
                var dbResult = mDBManager.getWardByID(index);
                Ward odj = new Ward();
                if (dbResult != null && dbResult.Any())
                {
                    odj = DeserializeByteArray(dbResult.First().Data, typeof(Ward), false) as Ward;
                }
                else
                {
                    return null;
                }

                return odj;
            }
        }

        /// <summary>
        /// The id must be numeric, because Convert.ToInt64 throws otherwise, and the row lookup and
        /// decoding happen outside the try. With LoadQuestionActions, element ids from all ward
        /// areas are collected, fetched in a single indexed query, and each area element gets its
        /// Action decoded from ActionJSON. If an element is missing from the table, the lookup
        /// gives null, the catch logs the failure, and the method returns null instead of the ward.
        /// </summary>
        public Ward getWardByID_EX(string index, bool LoadQuestionActions = false)
        {
            var id = Convert.ToInt64(index);
            var dbResult = mDBManager.GetItem<WardData, long>(id);

            var x = this.DeserializeByteArray<Ward>(dbResult.CompressedWardData) as Ward;

            if (x != null)
                x.Id = Convert.ToInt64(x.pkWardId);

            if (x != null)
            {
                try
                {


                    if (LoadQuestionActions)
                    {
                        var elementsId = new List<string>();


                        foreach (var area in x.WardArea)
                        {
                            elementsId.AddRange(area.AreaElements.Select(y => y.Element.pkElementId));
                        }

                        // Distinct avoids asking for the same element twice when several areas
                        // reuse it.
                        elementsId = elementsId.Distinct().ToList();

                        var elements = mDBManager.GetItemsWithIndexedProperty<Element, long>("pkElementId", elementsId.ToArray());


                        foreach (var wardArea in x.WardArea)
                        {
                            foreach (var areaQuestion in wardArea.AreaElements)
                            {
                                // SingleOrDefault also throws when the element table holds two
                                // rows with the same pkElementId, and the catch handles that the
                                // same way.
                                var r = elements.SingleOrDefault(y => y.pkElementId == areaQuestion.Element.pkElementId);
                                areaQuestion.Element.Action = JsonSerializerHelper.DeserializeObject<ActionModel[]>(r.ActionJSON);
                            }
                        }
                    }

                    return x;
                }
                catch (Exception e)
                {
                    saveErrorLog(e.Message + e.StackTrace);
                }
            }
            return null;
        }

        public int getWardsRowCount()
        {
            return mDBManager.getWardsRowCount();
        }

        /// <summary>
        /// Saves one area's answers. The cell data comes from cellsData when given, else from
        /// mCache.mCellsData, and is stored as JSON on a new AreaAudited. After saving, any
        /// incomplete-audit record for the same ward, audit type, slot and ward area is deleted,
        /// whatever saveAuditedArea returned. The method returns the save result.
        /// </summary>
        public bool SaveCurentQuestionarie(string curWardID, int fkWardAreaFunctionalRiskCategoryId, int SlotId, string curWardAreaID, bool Skipped, string AmbulanceReg, string strSkipped, DateTime dueDate,
            string areaName, string inputAuditType, SignOffData TheSignOff = null, List<RoomQuestionnaireParams> cellsData = null)
        {
            saveErrorLog("Inside SaveCurentQuestionarie (DataManager)");

            var sCellsData = cellsData == null ? Newtonsoft.Json.JsonConvert.SerializeObject(mCache.mCellsData) : Newtonsoft.Json.JsonConvert.SerializeObject(cellsData);

            if (string.IsNullOrEmpty(sCellsData))
                return false;

            var areaAudited = new AreaAudited(sCellsData, SlotId, curWardID, curWardAreaID, Skipped, AmbulanceReg, strSkipped, dueDate, areaName, inputAuditType);
            areaAudited.fkWardAreaFunctionalRiskCategoryId = fkWardAreaFunctionalRiskCategoryId;

            //We ensure the date is always correct in case of avoidable screwUp of time on real devices
            areaAudited.AuditDate = DateTime.Now.Date.ToString();

            var result = mDBManager.saveAuditedArea(areaAudited);

            // These ids are parsed only after the save, so a non-numeric id still leaves the new
            // area saved but throws before the incomplete-record cleanup.
            var WardId = int.Parse(curWardID);
            var WardAreaId = int.Parse(curWardAreaID);

            // SingleOrDefault throws if two incomplete records match the same ward, type, slot and
            // area.
            var incompleteAudit = GetAreaAuditedIncompleteItems().SingleOrDefault(x => x.WardID == WardId && x.AuditType == inputAuditType && x.SlotId == SlotId && x.WardAreaID == WardAreaId);

            if (incompleteAudit != null)
            {
                DeleteIncompleteAuditWithId(incompleteAudit.Id);
            }

            saveErrorLog("Finished SaveCurentQuestionarie (DataManager)");
            return result;
        }

        /// <summary>
        /// Stores a ward report as Json.NET text. A serialization failure is logged and reported,
        /// and the method returns false without touching the database.
        /// </summary>
        public bool SaveCurrentWardReport(string curWardID, string AuditType, int SlotId, WardReport curReport)
        {
            saveErrorLog("Inside SaveCurrentWardReport (DataManager)");

            string curReportSerialized = string.Empty;
            try
            {
                curReportSerialized = Newtonsoft.Json.JsonConvert.SerializeObject(curReport);
            }
            catch (Exception e)
            {
                saveErrorLog(e.Message + " " + e.StackTrace);
                ReportInsights(e);

                return false;
            }

            if (string.IsNullOrEmpty(curReportSerialized))
                return false;
            // The report is saved under ward id, audit type and slot, the same triple that
            // getWardReportByIDandAuditType reads back.
            bool result = mDBManager.saveWardReport(curWardID, AuditType, SlotId, curReportSerialized, 0);
            saveErrorLog("Finished SaveCurrentWardReport (DataManager)");
            return result;
        }

        /// <summary>
        /// Reverses saveFailedReAudits by deserializing the ward's stored XML text back into a
        /// FailedWard; no row or empty text gives null.
        /// </summary>
        public FailedWard getFailedWardByWardID(string WardID)
        {
            var result = mDBManager.getFailedWardByWardID(WardID);

            if (result != null && !string.IsNullOrEmpty(result.Data))
                return XmlSerializerHelper.XmlDeserialize<FailedWard>(result.Data) as FailedWard;

            return null;
        }

        public List<AreaAudited> getAuditedRoomsForWardID(string WardID, string AuditType, int SlotId)
        {
            return mDBManager.getAuditedAreaForWardID(WardID, AuditType, SlotId);
        }

        public AreaAudited getAuditedAreaForWardAreaID(string WardAreaID, string AuditType, int SlotId)
        {
            return mDBManager.getAuditedRoomForWardAreaID(WardAreaID, AuditType, SlotId);
        }

        public string getSkippedReasonForWardAreaID(string inputWardArea, int SlotId)
        {
            return mDBManager.getSkippedReasonForWardAreaID(inputWardArea, SlotId);
        }

        public int getNumberOfAuditedRoomsForWardID(string WardID, string AuditType, int SlotId)
        {
            return mDBManager.getNumberOfAuditedAreasForWardID(WardID, AuditType, SlotId);
        }

        public WardReport getWardReportByIDandAuditType(string WardID, string AuditType, int SlotId)
        {
            return mDBManager.getWardReportByIDandDate(WardID, AuditType, SlotId);
        }

        /// <summary>
        /// True only when the database returns a non-null, non-empty list of reports for the ward,
        /// type and slot.
        /// </summary>
        public bool getWardReportsByWardID(string WardID, string AuditType, int SlotId)
        {
            var result = mDBManager.getWardReportsByWardID(WardID, AuditType, SlotId);

            if (result == null)
                return false;

            if (!result.Any())
                return false;

            return true;
        }

        private void deleteWardsByIDandAuditType(string WardID, string AuditType, int SlotId, int DomainId)
        {
            mDBManager.deleteWardsByIDandAuditType(WardID, AuditType, SlotId, DomainId);
        }

        public void checkDatabaseForUpdate()
        {
            mDBManager.checkDatabaseForUpdate();
        }

        public List<WardReport> getAllWardReports()
        {
            return mDBManager.getAllAuditedWards();
        }

        /// <summary>
        /// Validates every locally saved audit and discards broken ones. Audited areas and reports
        /// are fetched into two lists that share an index per ward, type and slot. For each
        /// non-null report, its index picks the matching area list, and each area is re-parsed
        /// through WardAreaAsnwered. The first area with HasErrors triggers CleanUp for that ward,
        /// type and slot, and the report is not checked further. Errors are reported and skipped,
        /// and the method returns true.
        /// </summary>
        public bool RemoveProblematicAudits()
        {
            var auditedWardIDs = mDBManager.getAllAuditedWardID();
            var auditedAreasArray = new List<List<AreaAudited>>();
            var reportsArray = new List<WardReport>();

            foreach (var item in auditedWardIDs)
            {
                auditedAreasArray.Add(mDBManager.getAuditedAreaForWardID(item.WardID, item.AuditType, item.SlotId));
                reportsArray.Add(mDBManager.getWardReportByIDandDate(item.WardID, item.AuditType, item.SlotId));
            }

            foreach (var report in reportsArray)
            {
                if (report != null)
                {
                    try
                    {
                        bool reportRemoved = false;
                        // The indexed Where keeps exactly the one area list whose position equals
                        // the report's position in reportsArray.
                        foreach (var audited in auditedAreasArray.Where((a, i) => i == reportsArray.IndexOf(report)))
                        {
                            if (reportRemoved)
                                break;
                            foreach (var area in audited)
                            {
                                // Only the areas fetched for the same ward, audit type and slot
                                // as this report are checked against it.
                                if (report.kWardId == area.WardID)
                                {
                                    try
                                    {
                                        var objSharedAreasAnswered = new WardAreaAsnwered(area, true); //Just testing that the questionnaire has no errors
                                        if (objSharedAreasAnswered.HasErrors)
                                        {
                                            // The image list is empty, so CleanUp removes the
                                            // comments and audit rows but deletes no image
                                            // evidence.
                                            CleanUp(report.kWardId, report.auditType, area.SlotId, new List<string>());
                                            reportRemoved = true;
                                            break;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        ReportInsights(ex);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ReportInsights(ex);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Collects every locally audited ward, type and slot, fetches its areas and report into
        /// two lists, and hands both to SynchHelper.StartUploadData; the string that call returns
        /// is passed back unchanged.
        /// </summary>
        public string startSynch()
        {
            List<SyncData> auditedWardIDs = mDBManager.getAllAuditedWardID();
            List<List<AreaAudited>> auditedAreasArray = new List<List<AreaAudited>>();
            List<WardReport> reportsArray = new List<WardReport>();

            foreach (var item in auditedWardIDs)
            {
                auditedAreasArray.Add(mDBManager.getAuditedAreaForWardID(item.WardID, item.AuditType, item.SlotId));
                reportsArray.Add(mDBManager.getWardReportByIDandDate(item.WardID, item.AuditType, item.SlotId));
            }

            // The two lists are index-aligned, so the areas at position i belong with the report
            // at position i.
            return mSynchHelper.StartUploadData(auditedAreasArray, reportsArray);
        }

        /// <summary>
        /// Clears the WardsData table that the non-optimised getWardByID reads.
        /// </summary>
        public void deleteAllWards()
        {
            mDBManager.deleteTableByType(DBConstants.SOAP_REQ.WardsData);
        }

        /// <summary>
        /// Removes everything stored for one audit in three independent steps. First come evidence
        /// images whose ids parse as GUIDs, then complimentary comments for the ward and slot, then
        /// the audit rows themselves with DomainId 0. Failures in the first two steps are logged
        /// and do not stop the later steps. Comments are matched on ward and slot only, not on
        /// audit type.
        /// </summary>
        public void CleanUp(string WardID, string AuditType, int SlotId, List<string> Images)
        {
            try
            {
                foreach (var image in Images)
                {
                    Guid imageId;

                    imageId = new Guid();
                    // Strings that do not parse as GUIDs are skipped without logging.
                    if (Guid.TryParse(image, out imageId))
                    {
                        DeleteEvidenceWithId(imageId);
                    }
                }
            }
            catch (Exception e)
            {
                saveErrorLog(e.Message + e.StackTrace);
            }


            try
            {
                // Int32.Parse runs inside the filter for each stored comment, so a non-numeric
                // WardID throws during enumeration, and the catch logs it.
                var objCCs = mDBManager.GetAllItems<Models.Evidence.ComplimentaryComments, Guid>().Where(x => x.WardId == Int32.Parse(WardID) && x.SlotId == SlotId);
                mDBManager.DeleteItems<Models.Evidence.ComplimentaryComments, Guid>(objCCs);
            }
            catch (Exception e)
            {
                saveErrorLog(e.Message + e.StackTrace);
            }

            // Runs even if both previous steps failed.
            deleteWardsByIDandAuditType(WardID, AuditType, SlotId, 0);
        }

        public void DeleteQuestionnaire(string WardID, string QuestionnareId, string AuditType, int SlotId, int DomainId)
        {
            mDBManager.deleteQuestionnare(WardID, QuestionnareId, AuditType, SlotId, DomainId);
        }

        /// <summary>
        /// Looks up a ward's entry slot from the stored random-area blobs. It uses the validation
        /// table when IsValidation is set and the normal table otherwise. The first row for the
        /// ward id is decompressed and deserialized, and the ward's functional risk category id is
        /// copied onto the slot. No row, empty XML or any failure returns null.
        /// </summary>
        public EntrySlot GetWardEntrySlotEX(string pkWardId, bool IsValidation = false)
        {
            var AllowValidation = getValidationRoles();
            var xml = string.Empty;
            try
            {
                if (IsValidation)
                {
                    // When the configuration disallows validation, validation lookups return null
                    // before touching the database.
                    if (!AllowValidation)
                        return null;


                    // pkWardId is converted to a long to match the indexed pkWardId column; a
                    // non-numeric id throws, and the catch below handles it.
                    var results = mDBManager.GetItemsWithIndexedProperty<LastRandomAreasForTrustData, string>(new string[] { "pkWardId" }, new object[] { Convert.ToInt64(pkWardId) });
                    if (results.Any())
                    {
                        var res = results.First();

                        xml = mGenericMethods.decompressByteArray(res.CompressedWardData);
                    }
                }
                else
                {
                    var results = mDBManager.GetItemsWithIndexedProperty<RandomAreasForTrustData, string>(new string[] { "pkWardId" }, new object[] { Convert.ToInt64(pkWardId) });
                    if (results.Any())
                    {
                        var res = results.First();
                        xml = mGenericMethods.decompressByteArray(res.CompressedWardData);
                    }
                }

                if (string.IsNullOrEmpty(xml))
                    return null;

                // A null result or a ward without an EntrySlot throws on the next line, and the
                // catch turns that into null.
                var ward = XmlSerializerHelper.XmlDeserialize<Ward>(xml) as Ward;
                ward.EntrySlot.fkFunctionalRiskCategoryId = ward.fkFunctionalRiskCategoryId;

                if (ward.fkFunctionalRiskCategoryId > 0)
                {
                    ward.EntrySlot.fkFunctionalRiskCategoryId = ward.fkFunctionalRiskCategoryId;
                }

                if (ward != null)
                {
                    return ward.EntrySlot;
                }
            }
            catch (Exception e)
            {
                saveErrorLog(e.Message + e.StackTrace);
            }
            return null;
        }

        public bool getValidationRoles()
        {
            return AppConfigurations.AllowValidation;
        }

        /// <summary>
        /// In the non-optimised mode, the cached AreasForTrustCollection objects are scanned trust
        /// by trust and ward by ward, comparing ward ids as strings. The first match's entry slot
        /// is returned, or null if none matches. Validation lookups use mCache.mValidation instead
        /// of mCache.mRandomAreas.
        /// </summary>
        public EntrySlot GetWardEntrySlot(string pkWardId, bool IsValidation = false)
        {
            if (AppConfigurations.SynchType == AppConfigurations.eCAMSyncronisation.Optimised)
            {
                return GetWardEntrySlotEX(pkWardId, IsValidation);
            }
            else
            {
                var mRandomAreas = mCache.mRandomAreas;
                if (IsValidation)
                {
                    mRandomAreas = mCache.mValidation;
                }

                // A null cache list throws here, because foreach does not accept null.
                foreach (var _Object in mRandomAreas)
                {
                    // Entries are matched by exact runtime type, and the null-conditional skips
                    // null entries.
                    if (_Object?.GetType() == typeof(AreasForTrustCollection))
                    {
                        var xCache = (AreasForTrustCollection)_Object;

                        foreach (var trust in xCache.Trust)
                        {
                            foreach (var ward in trust.Ward)
                            {
                                if (ward.pkWardId == pkWardId)
                                    return ward.EntrySlot;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Stores failed-audit XML keyed by the current local time in d/M/yyyy HH:mm:ss form. That
        /// form has day and month without leading zeros and 24-hour time, and the slash stands for
        /// the current culture's date separator.
        /// </summary>
        public void saveFailedAudit(string XML)
        {
            DateTime today = DateTime.Now;
            string strDateTime = string.Format("{0:d/M/yyyy HH:mm:ss}", today);
            mDBManager.saveFailedAudit(strDateTime, XML);
        }

        public List<DBMetaData> getFailedAudits()
        {
            return mDBManager.getFailedAudits();
        }

        public void deleteAllFailedAudits()
        {
            mDBManager.deleteAllFailedAudits();
        }

        /// <summary>
        /// Most catch blocks in this class end up here. The key is the local timestamp, in the same
        /// format as saveFailedAudit, followed by the app version in parentheses. Nothing here
        /// catches an exception thrown by the database write.
        /// </summary>
        public void saveErrorLog(string Error)
        {
            DateTime today = DateTime.Now;
            string strDateTime = string.Format("{0:d/M/yyyy HH:mm:ss}", today);
            string AppVersion = DBConstants.AppVersion;
            mDBManager.saveErrorLog(strDateTime + " (App Version: "+ AppVersion + " )", Error);
        }

        public List<DBMetaData> getErrorLogs()
        {
            return mDBManager.getErrorLogs();

        }

        public void deleteAllErrorLogs()
        {
            mDBManager.deleteAllErrorLogs();
        }

        internal List<AreaAudited> getAllAuditedAreas()
        {
            return mDBManager.getAllAuditedAreas();
        }

        #region Registration
        /// <summary>
        /// Starts the registration request without awaiting it, then waits up to 20000 ms for
        /// RegisterUserResponce to become non-null. The field is cleared first, so a response left
        /// over from an earlier call is not taken as this one's. On timeout, a response with
        /// Registered false is returned.
        /// </summary>
        public async Task<UserRegistrationResponce> RegisterUser(UserRegistrationData data)
        {
            RegisterUserResponce = null;

            RestInfectionClient.RegisterUserAsync(data.FirstName, data.Lastname, data.Email, data.Username, data.Password, DemoType.eCam);

            if (await GetResponceAsync(20000))
            {
                return new UserRegistrationResponce(RegisterUserResponce);
            }
            else
                return new UserRegistrationResponce() { Registered = false, Message = "Ops, something went wrong." };
        }
        /// <summary>
        /// Races the polling task against a delay of timeout milliseconds. If polling finishes
        /// first, its result is returned, and polling only finishes with true; otherwise the result
        /// is false. The polling task is not cancelled on timeout and keeps checking until the
        /// field is set.
        /// </summary>
        private async Task<bool> GetResponceAsync(int timeout = 5000)
        {
            var task = AwaitRegisterUserResponceAsync();

            // Task.WhenAny returns whichever task finished first, so comparing it with task tells
            // whether polling beat the delay.
            if (await Task.WhenAny(task, Task.Delay(timeout)) == task)
            {
                await task;
                return task.Result;
            }
            return false;
        }
        /// <summary>
        /// Checks the field every 300 ms and completes with true once it is non-null; it has no
        /// other way to finish.
        /// </summary>
        private async Task<bool> AwaitRegisterUserResponceAsync()
        {
            bool run = true;
            bool ret = false;
            while (run)
            {
                if (RegisterUserResponce != null)
                {
                    run = false;
                    ret = true;
                }
                await Task.Delay(300);
            }
            return ret;
        }
        #endregion
    }
}
