/*
 * Handles login and the data shown around it. Login looks up the stored user by lowercased name,
 * hashes the typed password with that user's salt and compares bytes; on success it puts the user
 * in the shared DataManager cache. Other methods check synch freshness on the local synch record
 * with key 0 and count unsynchronised ward reports by auditType. They also fill the header slots
 * and report zone information from the cached counts collection.
 */
using ZenlaTro.Core.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using ZenlaTro.Core.Helpers;
using System.Linq;
namespace ZenlaTro.Core
{
    public class LoginViewModel : BaseViewModel
    {   
        /// <summary>
        /// Resolved once in the constructor from ServiceContainer; Login uses it to hash the typed
        /// password.
        /// </summary>
        IGenericMethods mGenericMethods;


        /// <summary>
        /// Gets a value indicating whether this instance is synchronising.
        /// </summary>
        /// <value><c>true</c> if this instance is synchronising; otherwise, <c>false</c>.</value>
        public bool isSynchronising
        {
            get
            {
                return DataManager.Instance.mSynchHelper.isSychronising;
            }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="ZenlaTro.Core.LoginViewModel"/> class.
        /// </summary>
        public LoginViewModel()
        {
            mGenericMethods = (IGenericMethods)ServiceContainer.Resolve(typeof(IGenericMethods));
        }

        /// <summary>
        /// Checks the database for updates.
        /// </summary>
        public void checkDBforUpdates(){
            DataManager.Instance.checkDatabaseForUpdate();
        }

        /// <summary>
        /// Login the specified userName and password.
        /// </summary>
        /// <returns>The login.</returns>
        /// <param name="userName">User name.</param>
        /// <param name="Password">Password.</param>
        public bool Login(string userName, string Password)
        {

            //Check param.
            if (string.IsNullOrEmpty(userName))
            {
                //Client error that shouldn't happen.
                return false;
            }
            if (string.IsNullOrEmpty(Password))
            {
                return false;
            }


            try
            {
                
                // The indexed lookup uses the lowercased name, and Membership is rebuilt from
                // MembershipJSON. When no user is stored the list is empty and the method ends
                // with false.
                UserCollection loginUsers = new UserCollection();
                User mUser = DataManager.Instance.mDBManager.GetItemWithIndexedProperty<User,long>(
                                new string[]{"UserName"},
                                new Object[]{userName.ToLower()});
                if(mUser != null){
                    mUser.Membership = JsonSerializerHelper.DeserializeObject<Membership>(mUser.MembershipJSON);
                    loginUsers.User = new User[]{mUser};
                }else{
                    loginUsers.User = new User[0];
                }

                //Only support active users if running on dev.
                if (AppConfigurations.CurrentBuild == AppConfigurations.eCAMBuild.ZenlaTroDev)
                {
                    // Only on the dev build are inactive users dropped, so there an inactive
                    // stored user cannot log in.
                    loginUsers.User = loginUsers.User.Where(x => x.IsActive == true).ToArray();
                }

                foreach (User u in loginUsers.User)
                {

                    // Compared without case, against the trimmed typed name.
                    if (u.UserName.ToLower() == userName.ToLower().Trim())
                    {
                        // Both values are Base64: the typed password hashed with the stored salt
                        // is compared byte by byte with the stored hash. Malformed Base64 throws
                        // and ends in the catch with false.
                        byte[] pasword1 = Convert.FromBase64String(mGenericMethods.EncodePassword(Password, u.Membership.PasswordSalt));
                        byte[] Password2 = Convert.FromBase64String(u.Membership.Password);

                        bool passwordComparision = false;
                        if (Enumerable.SequenceEqual(pasword1, Password2) || passwordComparision)
                        {
                            // The cached user is what setHeaderPathForZone later reads for the
                            // welcome text.
                            DataManager.Instance.mCache.mUser = u;

                            //Log login
                            try
                            {
                                // A failure writing this log entry is swallowed, so it cannot turn
                                // a valid login into false.
                                DataManager.Instance.saveErrorLog(String.Format("Login Success for User: {0}", u.UserName));
                            } catch(Exception){
                            }

                            return true;
                        }

                    }
                }
               
            }
            catch (Exception ex)
            {
                // Any lookup, deserialisation or decoding error is logged with its stack trace and
                // treated as a failed login.
                DataManager.Instance.saveErrorLog(ex.Message + ex.StackTrace);
                return false;
            }

            return false;
        }

        /// <summary>
        /// Determines whether the data is valid for the day.
        /// </summary>
        /// <returns><c>true</c> if the last mini synch happened today; otherwise, <c>false</c>.</returns>
        public Task<bool> IsDataForTheDayOk()
        {
            // True only when the last mini synch fell on today's local date; a missing record or
            // mini synch gives false. The returned Task is already complete, so the work runs
            // synchronously.
            bool rtrnVar = false;

            AppDataSynch tDataSynch = DataManager.Instance.mDBManager.GetItem<AppDataSynch, int>(0);
            if (tDataSynch != null)
            {
                if (tDataSynch.LastSuccessfulMiniSynch.HasValue)
                {
                    rtrnVar = (DateTime.Compare(tDataSynch.LastSuccessfulMiniSynch.Value.Date,
                                  DateTime.Now.Date) == 0);
                }

            }

            return Task.FromResult<bool>(rtrnVar); 
        }

        /// <summary>
        /// Determines whether the synchronised data is still valid.
        /// </summary>
        /// <returns><c>true</c> if the last synch is at most 3 days old; otherwise, <c>false</c>.</returns>
        public Task<bool> AreDataValid(){
            // Starts as true, so a missing record or last synch counts as valid. Whole dates are
            // compared: synched Monday and checked Thursday gives 3 days and stays valid, while
            // Friday gives 4 and fails.
            bool dataIsValid = true;

            AppDataSynch tDataSynch = DataManager.Instance.mDBManager.GetItem<AppDataSynch, int>(0);
            if (tDataSynch != null)
            {
                if (tDataSynch.LastSuccessfulSynch.HasValue)
                {
                    //3 days has passed.
                    dataIsValid =  ((DateTime.Now.Date - tDataSynch.LastSuccessfulSynch.Value.Date).Days <= 3);


                }

            }

            return Task.FromResult<bool>(dataIsValid);
        }


        /// <summary>
        /// Returns the counts in the fixed order audit, reaudit, nonScheduled, validation.
        /// Re-audits and non-scheduled audits are counted only when their Hide flag is not set, as
        /// getAuditSynchStatus shows them.
        /// </summary>
        public List<int> getNotSynchAuditsCount()
        {
            // Reports with any other auditType are not counted, and hidden types stay 0, so the
            // list always has four entries.
            int auditCount = 0;
            int reAuditCount = 0;
            int nonScheduledCount = 0;
            int validationCount = 0;

            List<WardReport> reports = DataManager.Instance.getAllWardReports();
            if (reports.Count > 0)
            {
                foreach (WardReport report in reports)
                {
                    if (report.auditType == "audit")
                    {
                        auditCount++;
                    }
                    if (!DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.HideReaudits))
                    {
                        if (report.auditType == "reaudit")
                        {
                            reAuditCount++;
                        }

                    }
                    if (!DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.HideNonScheduled) && report.auditType == "nonScheduled")
                    {
                        nonScheduledCount++;
                    }
                    if (report.auditType == "validation")
                    {
                        validationCount++;
                    }
                   
                }
            }
            return new List<int>(){auditCount, reAuditCount, nonScheduledCount, validationCount};
        }


        public string startSynch(){
            return DataManager.Instance.startSynch();
        }

        /// <summary>
        /// Counts every type regardless of flags; the flags only blank the text of hidden types
        /// afterwards.
        /// </summary>
        public string getAuditSynchStatus()
        {
            int auditCount = 0;
            int reAuditCount = 0;
            int nonScheduledCount = 0;
            int validationCount = 0;

            List<WardReport> reports = DataManager.Instance.getAllWardReports();
            if (reports.Count > 0)
            {
                foreach (WardReport report in reports)
                {
                    if (report.auditType == "audit")
                    {
                        auditCount++;
                    }
                    else if (report.auditType == "reaudit")
                    {
                        reAuditCount++;
                    }
                    else if (report.auditType == "nonScheduled")
                    {
                        nonScheduledCount++;
                    }
                    else if (report.auditType == "validation")
                    {
                        validationCount++;
                    }
                }
            }


            //Change the messages to suit the specified build.

            string reAudititest = reAuditCount.ToString() + " ReAudit , ";
             string nonSchedultest = nonScheduledCount.ToString() + " Non-Scheduled, ";
            string auditString = auditCount.ToString() + " Audit , ";
            string validationString = validationCount.ToString() + " Validation";
            bool hideReaudits = DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.HideReaudits);
            if (hideReaudits)
            {
                reAudititest = String.Empty;
            }
            if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.HideNonScheduled))
            {
                nonSchedultest = String.Empty;
            }
            // A count of 1 keeps the singular word, while 0 or more than 1 uses the plural;
            // non-scheduled text has no plural. With 1 audit, 0 re-audits, 2 non-scheduled, 3
            // validations and no flags the result is "Audits to synchronise: 1 Audit , 0 ReAudits
            // , 2 Non-Scheduled, 3 Validations".
            if (auditCount > 1 || auditCount == 0)
            {
                auditString = auditCount.ToString() + " Audits , ";
            }

            if (validationCount > 1 || validationCount == 0)
            {
                validationString = validationCount.ToString() + " Validations";
            }
            // The hideReaudits test keeps a blanked re-audit text from being refilled by the
            // plural form.
            if (!hideReaudits && (reAuditCount > 1 || reAuditCount == 0))
            {
                reAudititest = reAuditCount.ToString() + " ReAudits , ";
            }


            return "Audits to synchronise: " + auditString + reAudititest + nonSchedultest+ validationString;
        }

        /// <summary>
        /// Creates a fresh ZoneViewModel on each call and returns the mZones its getZones leaves
        /// behind.
        /// </summary>
        public List<Zone> getZones()
        {
            //Get Zone
            ZoneViewModel data = new ZoneViewModel();
            data.getZones();
            return data.mZones; 

        }

		/// <summary>
		/// A null Zone array makes ToList throw ArgumentNullException.
		/// </summary>
		public List<Zone> getZoneFromDataCounts()
		{
			CountsZoneCollection countsCollection = DataManager.Instance.getCountsCollectionFromCache<CountsZoneCollection>();

			return countsCollection.Zone.ToList ();

		}

		public List<string> getZonesDates()
		{
			ZoneViewModel data = new ZoneViewModel();
			return data.getColumnDates ();        
		}

		/// <summary>
		/// A single cached zone returns true without any access check. Otherwise only zones with
		/// zone-level access are counted, stopping at the second. Three zones with one accessible
		/// give true, two accessible give false, and none gives false. A missing collection or zone
		/// array gives false.
		/// </summary>
		public bool hasOneZone(){
			CountsZoneCollection countsCollection = DataManager.Instance.getCountsCollectionFromCache<CountsZoneCollection>();
			if (countsCollection != null && countsCollection.Zone != null && countsCollection.Zone.Length == 1) {
				return true;
			}

			int tWardCount = 0;
			if(countsCollection == null || countsCollection.Zone == null)
				return false;

			foreach (Zone z in countsCollection.Zone) {
					if (DataManager.Instance.hasAccessTolLevel<Zone>(z.hierarchyId)) {
						tWardCount++;
						if (tWardCount > 1) {
							return false;
						}
					}
				
			}

			if (tWardCount == 1) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// Needs a cached user with a membership and a non-empty first name, or it returns false
		/// with the header untouched. When headerParams is null, setTrustName is called with the
		/// configured trust id before the slots are written. Slot 0 gets the welcome text and slot
		/// 1 the board name, and slots 2 to 5 are cleared. CurrentDrillDown is replaced with an
		/// empty dictionary, so drill-down starts from nothing.
		/// </summary>
		public bool setHeaderPathForZone(){
			if (DataManager.Instance.mCache.mUser == null || DataManager.Instance.mCache.mUser.Membership == null || DataManager.Instance.mCache.mUser.Membership.Profile.FirstName == null ) {
				return false;
			}
			if (string.IsNullOrEmpty (DataManager.Instance.mCache.mUser.Membership.Profile.FirstName)) {
				return false;
			}
		
			if(DataManager.Instance.mCache.headerParams == null){
				ZenlaTro.Core.AppConfigurations.setTrustName (ZenlaTro.Core.AppConfigurations.trustId);
			}
            DataManager.Instance.mCache.headerParams[0] = "Welcome, " + DataManager.Instance.mCache.mUser.Membership.Profile.FirstName + " " + DataManager.Instance.mCache.mUser.Membership.Profile.LastName;
			DataManager.Instance.mCache.headerParams [1] = DataManager.Instance.mCache.BoardName;
			DataManager.Instance.mCache.headerParams[2] = "";
			DataManager.Instance.mCache.headerParams[3] = "";
			DataManager.Instance.mCache.headerParams[4] = "";
			DataManager.Instance.mCache.headerParams[5] = "";
			DataManager.Instance.mCache.CurrentDrillDown = new Dictionary<string, string> ();
			return true;
		}

		/// <summary>
		/// Same layout as the logging screen: the title and version in slot 0 and slots 1 to 5
		/// blank, with the same null-header handling as setHeaderPathForZone.
		/// </summary>
		public void setHeaderPath(string version){
			if(DataManager.Instance.mCache.headerParams == null){
				ZenlaTro.Core.AppConfigurations.setTrustName (ZenlaTro.Core.AppConfigurations.trustId);
			}
			DataManager.Instance.mCache.headerParams[0] = ZenlaTro.Core.AppConfigurations.ApplicationTitle +  "" + " Version v"+version;
            DataManager.Instance.mCache.headerParams[1] = "";
            DataManager.Instance.mCache.headerParams[2] = "";
            DataManager.Instance.mCache.headerParams[3] = "";
            DataManager.Instance.mCache.headerParams[4] = "";
            DataManager.Instance.mCache.headerParams[5] = "";
		}

		/// <summary>
		/// Builds without a case here fall back to the enum member's name, so a build named X gives
		/// "Connected To: X".
		/// </summary>
		public string GetConnectedToInfo()
		{
			string buildType = ZenlaTro.Core.AppConfigurations.CurrentBuild.ToString ();

			switch (ZenlaTro.Core.AppConfigurations.CurrentBuild) {
			case AppConfigurations.eCAMBuild.DomesticDemo:
				buildType = "Fabrikam Domestic Demo";
				break;
			case AppConfigurations.eCAMBuild.DomesticDev:
				buildType = "Fabrikam Domestic Dev";
				break;
			case AppConfigurations.eCAMBuild.ZenlaTroDev:
				buildType = "Contoso Dev";
				break;
			case AppConfigurations.eCAMBuild.RenraliaDemo:
				buildType = "Fabrikam Demo";
				break;
			case AppConfigurations.eCAMBuild.CountyDratevoDemo:
				buildType = "Riverside Demo";
				break;
			case AppConfigurations.eCAMBuild.CountyDratevo:
				buildType = "Riverside";
				break;
			case AppConfigurations.eCAMBuild.NorthRenletia:
				buildType = "Hillview";
				break;
			case AppConfigurations.eCAMBuild.NorthJalberelDemo:
				buildType = "Lakeside Demo";
				break;
			case AppConfigurations.eCAMBuild.NorthJalberel:
				buildType = "Lakeside";
				break;
			case AppConfigurations.eCAMBuild.LANRINIXDemo:
				buildType = "Meadowbrook Demo";
				break;
			case AppConfigurations.eCAMBuild.ObraviaDemo:
				buildType = "Stonebridge Demo";
				break;
			case AppConfigurations.eCAMBuild.PelvevexDemo:
				buildType = "Oakfield Demo";
				break;
			case AppConfigurations.eCAMBuild.Pelvevex:
				buildType = "Oakfield";
				break;
			case AppConfigurations.eCAMBuild.CymedorDemo:
				buildType = "Elmwood Demo";
				break;
			case AppConfigurations.eCAMBuild.Cymedor:
				buildType = "Elmwood";
				break;
			case AppConfigurations.eCAMBuild.Ellanix:
				buildType = "Greenhill";
				break;
			case AppConfigurations.eCAMBuild.Quabeto:
				buildType = "Brookside";
				break;
			case AppConfigurations.eCAMBuild.Ixrotro:
				buildType = "Pinecrest";
				break;
			case AppConfigurations.eCAMBuild.VellaNo:
				buildType = "Westgate";
				break;			
			case AppConfigurations.eCAMBuild.Zaldenia_And_Tellato:
				buildType = "Eastmoor And Southfield";
				break;
			case AppConfigurations.eCAMBuild.Zaldenia_Community:
				buildType = "Eastmoor Community";
				break;
			case AppConfigurations.eCAMBuild.Dorlezo:
				buildType = "Fairview";
				break;
			case AppConfigurations.eCAMBuild.TheZenrolio:
				buildType = "The Willow";
				break;
			case AppConfigurations.eCAMBuild.BRIRETOR:
				buildType = "RVMH";
				break;
			case AppConfigurations.eCAMBuild.Zallero:
				buildType = "Harbourside";
				break;


			}

			return String.Format ("Connected To: {0}", buildType);

		}


    }
}
