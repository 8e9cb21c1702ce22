/*
 * Runs synchronisation with the server: it uploads completed ward audits, then refreshes local
 * data. StartUploadData pairs each WardReport with its audited areas and drops wards whose areas
 * have errors. It passes the rest to uploadAuditedWards, which serializes, compresses and queues
 * each audit, then cleans it up locally. It then calls StartDownloadData, which in optimised mode
 * refetches hierarchies and checks the database. Progress is reported through Status, whose setter
 * raises IsStatusChanged, and isSychronising marks a run in progress.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Linq;
using ZenlaTro.Core.Models;

namespace ZenlaTro.Core
{
	public class SynchHelper
	{
		private ISynch mSynchService;
		/// <summary>
		/// Starting with an empty delegate means raising the event needs no null check, even with
		/// no subscribers.
		/// </summary>
		public event EventHandler IsStatusChanged = delegate { };
		public bool isSychronising;

		/// <summary>
		/// Each assignment raises IsStatusChanged, even when the text is unchanged.
		/// </summary>
		public string Status
		{
			get
			{
				return _status;
			}
			set
			{
				_status = value;

				IsStatusChanged(this, EventArgs.Empty);
			}
		}

        public event EventHandler<EventArgs<string>> IsLoadingCache = delegate { };
        public event EventHandler IsLoadingCacheFinished = delegate { };
        
        public Hospital SelectedHospital { get; set; }

        string _status = "";

        public SynchHelper()
        {
            this.mSynchService = (ISynch)ServiceContainer.Resolve(typeof(ISynch));
        }

        /// <summary>
        /// The url argument is not read. The service is resolved from the container again, picking
        /// up whatever ISynch is registered at that moment.
        /// </summary>
        public void setNewURL(string url)
        {
            this.mSynchService = (ISynch)ServiceContainer.Resolve(typeof(ISynch));
        }

		/// <summary>
		/// Returns a message for the user rather than a flag. When no ward failed, the result of
		/// the download step is returned; otherwise a fixed failure text is returned.
		/// </summary>
		public string StartUploadData(List<List<AreaAudited>> auditedRoomsList, List<WardReport> auditedWardsList)
		{
			// Fixed at false, so an area with errors always drops its whole ward from the upload.
			bool allowFailedSync = false;

            isSychronising = true;
            bool hasFailed = false;

			// Areas from every ward share one list; uploadAuditedWards later picks each ward's
			// areas by ward id, slot and audit type.
			List<WardAudit> wardsAudited = new List<WardAudit>();
			List<WardAreaAsnwered> wardAreas = new List<WardAreaAsnwered>();

			foreach (WardReport report in auditedWardsList)
			{
				if (report != null)
				{
					WardAudit curAudit = new WardAudit(report);
					try
					{
						foreach (List<AreaAudited> curLst in auditedRoomsList)
						{
							// Dropping a ward breaks only the inner loop, so this check stops the
							// outer loop over room lists as well.
							if (curAudit == null) break;
							foreach (AreaAudited area in curLst)
							{
								// An area belongs to the report only when ward id, slot id and
								// audit type all match.
								if (report.kWardId == area.WardID && report.SlotId == area.SlotId && report.auditType == area.AuditType)
								{
									try
									{
										WardAreaAsnwered trueArea = new WardAreaAsnwered(area, true);
										if (trueArea.HasErrors)
										{
											if (!allowFailedSync)
											{
												curAudit = null;
												hasFailed = true;
												break;
											}
										}
										// Areas added before a later area of the same ward fails
										// stay in the list. They are sent only if a queued ward
										// has the same ward, slot and audit type.
										wardAreas.Add(trueArea);
									}
									catch (Exception ex)
									{
										DataManager.Instance.ReportInsights(ex);
										curAudit = null;
										hasFailed = true;
										break;
									}
								}
							}
						}
					}
					catch (Exception e)
					{
						// A failure outside a single area ends the whole run before anything is
						// uploaded.
						DataManager.Instance.ReportInsights(e);
						isSychronising = false;
						return "Fail Upload";
					}

					if (curAudit != null) wardsAudited.Add(curAudit);
				}
			}

			if (wardsAudited.Any())
			{
				Status = "Uploading Data";
				if (!uploadAuditedWards(wardsAudited, wardAreas))
				{
					isSychronising = false;
					// The heavy-load message set by uploadAuditedWards is passed back unchanged;
					// any other upload failure gives a generic text.
					if (Status.Contains("Audit upload failed. Possible heavy server load"))
						return Status;

					return "Upload failed unexpectedly";
				}
                
				Status = "Preparing for Data download";
				// Even after a partial failure the download still runs, but its result is replaced
				// by the failure message.
				if (hasFailed)
				{
					StartDownloadData(false);
					return "Some or all audits could not be uploaded. Please contact your IT administrator to resolve this";
				}
                return StartDownloadData(false);
			}
			// Nothing was queued for upload, so the flag is cleared here and the download still
			// runs.
			isSychronising = false;
			if (hasFailed)
			{
				StartDownloadData(false);
                return "Audit could not be uploaded. Please contact your IT administrator to resolve this";
			}

			return StartDownloadData(false);
		}

        #region optimised uploading data calls

        /// <summary>
        /// Uploads ward audits one at a time. It returns false at the first exception, null
        /// response or server-load code, leaving later wards unsent. A "false" response with any
        /// other code quarantines the XML and carries on.
        /// </summary>
        bool uploadAuditedWards(List<WardAudit> WardsAudited, List<WardAreaAsnwered> WardAreas)
        {
			DataManager.Instance.saveErrorLog("Inside uploadAuditedWards (SynchHelper)");
			int totalWards = WardsAudited.Count;
			int count = 1;
			foreach (WardAudit curAudit in WardsAudited)
            {
                // Attaches only this ward's areas, matched on ward id, slot and audit type.
                curAudit.WardArea =
                    WardAreas.Where(x => x.pkWardId == curAudit.pkWardId && x.pkSlotId == curAudit.SlotId && x.AuditType == curAudit.auditType).ToArray();

                string data = SerializeObject(curAudit);

                // Strips the namespace declarations and the UTF-16 XML declaration that
                // StringWriter serialization produces, so the payload carries neither.
                data = data.Replace("xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" ", "");
                data = data.Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>\n", "");

                byte[] buffer = new byte[0];
                byte[] b = new byte[0];

                b = Encoding.UTF8.GetBytes(data);

                // The UTF-8 bytes are compressed by the platform helper before sending.
                buffer = DataManager.Instance.mGenericMethods.compressToByteArray(b);
                b = null;
                
				Status = "Uploading Audit: " + count + " out of " + totalWards;

				string[] result = null;

				try
				{
					string username = "N/A";
					if (DataManager.Instance.mCache != null && DataManager.Instance.mCache.mUser != null && DataManager.Instance.mCache.mUser.UserName != null)
					{
						username = DataManager.Instance.mCache.mUser.UserName;
					}
					DataManager.Instance.saveErrorLog(string.Format(Status));
					DataManager.Instance.saveErrorLog(string.Format("Uploading Audit for WardId: {0} and Username: {1}", curAudit.pkWardId, username));
				}
				catch (Exception e)
				{
				}

				try
                {
                    // The queue file name is the audit type followed by the ward id; audit type
                    // "A" and ward "12" give "A12".
                    result = UploadAuditToQueue(AppConfigurations.AppID, buffer, (curAudit.auditType + curAudit.pkWardId));
                }
                catch (Exception e)
                {
					DataManager.Instance.saveErrorLog(e.Message + "\n" + e.StackTrace);

					DataManager.Instance.ReportInsights(e);
                    return false;
                }
                finally
                {
                    buffer = null;
                    b = null;
                }

				// A null response counts as failure and stops the loop before CleanUp runs for
				// this ward.
				if (result == null)
				{
					try
					{
						DataManager.Instance.saveErrorLog(string.Format("uploadeCAMAudit returned null"));
					}
					catch (Exception e)
					{
					}
					return false;
				}

				try
				{
					string username = "N/A";
					if (DataManager.Instance.mCache != null && DataManager.Instance.mCache.mUser != null && DataManager.Instance.mCache.mUser.UserName != null)
					{
						username = DataManager.Instance.mCache.mUser.UserName;
					}
					// Reads the success flag at index 0 and the message at index 2; the try keeps
					// a short array from ending the upload.
					DataManager.Instance.saveErrorLog(string.Format("Audit Uploaded for WardId: {0} and Username: {1} with Response: {2} and Message: {3}", curAudit.pkWardId, username, result[0], result[2]));
				}
				catch (Exception e)
				{
				}

				// Compares with "false" ignoring case; any other first element counts as success.
				if (result[0].ToLower().Equals("false"))
				{
					try
					{
						// Either of these two codes in the third element ends the run with the
						// heavy-load status that StartUploadData returns.
						if (result.ElementAt(2).Equals("2627") || result.ElementAt(2).Equals("1205"))
						{
							Status = "Audit upload failed. Possible heavy server load. Please try synchronise again in few minutes.";
							return false;
						}
					}
					catch (Exception e)
					{
					}

					// Other rejections keep the serialized XML through saveFailedAudit, then go on
					// to cleanup.
					DataManager.Instance.saveFailedAudit(data);
					Status = "Uploading Failed";
					DataManager.Instance.saveErrorLog(string.Format("XML saved to Quarantine"));
				}

                else
                {
                    Status = "Uploading Success";
                }

                // Cleanup runs after both success and quarantine and is passed the audit's image
                // names; a cleanup error is logged without stopping the loop.
                try
                {

					DataManager.Instance.saveErrorLog(string.Format("Cleaning Data for WardId {0}", curAudit.pkWardId));

					List<string> images = curAudit.getImagesNames();
                    DataManager.Instance.CleanUp(curAudit.pkWardId, curAudit.auditType, curAudit.SlotId, images);
                }
                catch (Exception e)
                {
					DataManager.Instance.saveErrorLog(e.Message + e.StackTrace);
					DataManager.Instance.ReportInsights(e); 
                }
				count++;
            }
			DataManager.Instance.saveErrorLog("Finished uploadAuditedWards (SynchHelper)");
			return true;
        }

        #region Mini Synchronisation

        /// <summary>
        /// Reloads the cached collections from local storage in a fixed order, raising loading
        /// events when NotifyUser is true. Returns whether the cache passes isCacheOK.
        /// </summary>
        public bool LoadData(bool NotifyUser = false)
        {
            Status = "Loading User Data";
            if (NotifyUser)
				TrigerIsLoadingCache(Status);

            DataManager.Instance.getHierarchyCollections();
            

            Status = string.Format("Loading Random {0}s", Localisation.LocalisationStrings["localisation_Area_key"]);

            if (NotifyUser)
				TrigerIsLoadingCache(Status);


			DataManager.Instance.getRandomAreasForTrustCollection();



            Status = "Loading non-Scheduled Audits.";

            if (NotifyUser)
				TrigerIsLoadingCache(Status);

			DataManager.Instance.getDataCaptureCollections();
			DataManager.Instance.getNonScheduledCollections();
			DataManager.Instance.getLastRandomAreasForTrust();

			if (NotifyUser)
				TrigerIsLoadingCacheFinished();

            if (!isCacheOK())
                return false;

            return true;
        }

		/// <summary>
		/// Copies the handler to a local before the check, so an unsubscribe between the test and
		/// the call cannot leave it null. The sender passed is null.
		/// </summary>
		void TrigerIsLoadingCache(string TheStatus)
		{
			EventHandler<EventArgs<string>> NewEvent = IsLoadingCache;

			if (NewEvent != null)
			{
				NewEvent(null, new EventArgs<string>(TheStatus));
			}
		}

		void TrigerIsLoadingCacheFinished()
		{
			EventHandler NewEvent = IsLoadingCacheFinished;

			if (NewEvent != null)
			{
				NewEvent(null, EventArgs.Empty);
			}
		}

        #endregion

		

		/// <summary>
		/// Downloads configuration data from the server and records sync times. Returns "Success",
		/// "Error retrieving data" or the exception message.
		/// </summary>
		public string StartDownloadDataEX(bool forceCompleteDownload)
		{
			isSychronising = true;
			try
			{
				Status = "Downloading configuration data can take up to 10 minutes depending on the size of your Trust.";
				// Only a forced download refetches the ward hierarchy; every other fetch below
				// runs each time.
				if (forceCompleteDownload)
				{
					DataManager.Instance.GetWardHierarchy();
				}
				DataManager.Instance.GetUserHierarchy();
				
				DataManager.Instance.GetDataCaptureDetails();
				DataManager.Instance.GetTrustHierarchy();
				DataManager.Instance.GetDataCaptureCountsForTrust();
				DataManager.Instance.GetRandomAreasForTrust();
				DataManager.Instance.GetLastRandomAreasForTrust();

				AppDataSynch dd = new AppDataSynch();


				// The sync record has id 0. A forced download writes both timestamps; a normal one
				// updates only the mini-sync time, and only if the record already exists.
				if (forceCompleteDownload)
				{
					dd.Id = 0;
					dd.LastSuccessfulSynch = DateTime.Now;
					dd.LastSuccessfulMiniSynch = DateTime.Now;
					DataManager.Instance.mDBManager.SaveItem<AppDataSynch, int>(dd, new ItemSaveConfigs { ShouldLock = true}, true);
				}
				else
				{
					dd = DataManager.Instance.mDBManager.GetItem<AppDataSynch, int>(0);

					if (dd != null)
					{
						dd.LastSuccessfulMiniSynch = DateTime.Now;
						DataManager.Instance.mDBManager.SaveItem<AppDataSynch, int>(dd, new ItemSaveConfigs { ShouldLock = true}, true);
					}
				}




				Status = "Optimising Data";
				// Runs after all fetches; IsDataOk then confirms the required tables hold data.
				DataManager.Instance.ReindexDB();
				Status = "Loading Data";
				if (!IsDataOk())
				{
					isSychronising = false;
					return "Error retrieving data";
				}
			}
			catch (Exception ex)
			{
				DataManager.Instance.saveErrorLog(ex.Message + ex.StackTrace);
				DataManager.Instance.ReportInsights(ex);

				isSychronising = false;
				return ex.Message;
			}

			isSychronising = false;

			return "Success";
		}

		/// <summary>
		/// Returns "AppStore" when neither the hierarchy URL nor the sync URL is set, and "Failed"
		/// for any sync type other than Optimised.
		/// </summary>
		public string StartDownloadData(bool forceCompleteDownload)
        {
			if (string.IsNullOrEmpty(AppConfigurations.HierarchyURL) && string.IsNullOrEmpty(AppConfigurations.SynchURL))
			{
				return "AppStore";
			}

			if (AppConfigurations.SynchType == AppConfigurations.eCAMSyncronisation.Optimised)
			{
				return StartDownloadDataEX(forceCompleteDownload);
			}
			return "Failed";
		}
		/// <summary>
		/// Calls ReScheduleWardRooms for each code, posting progress such as "3 out of 5" with the
		/// count starting at 1. It then reloads the last random areas and the random areas
		/// collection.
		/// </summary>
		public void performReschedule(List<string> inputWardCodes)
		{
			int count = 1;
			foreach (string pair in inputWardCodes)
			{
				Status = String.Format("Re-Scheduling {0} {1}s " + count + " out of " + inputWardCodes.Count, Localisation.LocalisationStrings["localisation_Ward_key"], Localisation.LocalisationStrings["localisation_Room_key"]);
				ReScheduleWardRooms(pair);
				count++;
			}
			Status = String.Format("Create Random {0}s", Localisation.LocalisationStrings["localisation_Area_key"]);
			DataManager.Instance.getLastRandomAreasForTrust();
			Status = String.Format("Loading Random {0}s", Localisation.LocalisationStrings["localisation_Area_key"]);
			DataManager.Instance.getRandomAreasForTrustCollection();
		}

		/// <summary>
		/// Only optimised sync checks the data; any other type counts as valid.
		/// </summary>
		public bool isCacheOK()
		{

			if (AppConfigurations.SynchType == AppConfigurations.eCAMSyncronisation.Optimised)
			{
				return IsDataOk();
			}
			return true;
		}

		/// <summary>
		/// Checks that each of five tables has at least one row and that stored data counts exist.
		/// At the first gap it logs and returns false.
		/// </summary>
		public bool IsDataOk()
		{
			if (DataManager.Instance.mDBManager.GetItemsCount<Models.WardData, long>() <= 0)
			{
				DataManager.Instance.saveErrorLog("Wards Data missing");
				return false;
			}

			if (DataManager.Instance.mDBManager.GetItemsCount<User, long>() <= 0)
			{
				DataManager.Instance.saveErrorLog("User Data missing");
				return false;
			}
			if (DataManager.Instance.mDBManager.GetItemsCount<Element, long>() <= 0)
			{
				DataManager.Instance.saveErrorLog("Question Data missing");
				return false;
			}
			if (DataManager.Instance.mDBManager.GetItemsCount<Trust, long>() <= 0)
			{
				DataManager.Instance.saveErrorLog("Trust Data missing");
				return false;
			}
			if (DataManager.Instance.mDBManager.GetItemsCount<RandomAreasForTrustData, string>() <= 0)
			{
				DataManager.Instance.saveErrorLog("Random Areas For Trust missing");
				return false;
			}
			var res = DataManager.Instance.mDBManager.getDataByType(DBConstants.SOAP_REQ.DataCounts);
			if (res == null || !res.Any())
			{
				DataManager.Instance.saveErrorLog("Object Counts Data missing");
				return false;
			}

			return true;
		}

		#endregion

        #region helper functions


        void DecompressData(Stream compressedSourceStream, Stream uncompressedDestinationStream)
        {
            uncompressedDestinationStream = DataManager.Instance.mGenericMethods.decompressStream(compressedSourceStream);
        }

        /// <summary>
        /// XmlSerializer writing to a StringWriter emits a UTF-16 declaration, which
        /// uploadAuditedWards removes.
        /// </summary>
        string SerializeObject(WardAudit toSerialize)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(WardAudit));

            using (StringWriter textWriter = new StringWriter())
            {
                xmlSerializer.Serialize(textWriter, toSerialize);
                return textWriter.ToString();
            }
        }

        /// <summary>
        /// Generic form of the same serialization, for any type.
        /// </summary>
        string SerializeObject <T> (T toSerialize)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));

            using (StringWriter textWriter = new StringWriter())
            {
                xmlSerializer.Serialize(textWriter, toSerialize);
                return textWriter.ToString();
            }
        }

        #endregion

        #region SOAP CALLS
        string[] UploadAuditToQueue(int applicationId, byte[] audit, string fileName)
        {
			return mSynchService.UploadAuditToQueue(applicationId, audit, fileName);
		}

		string uploadMultipleDMTAudits(int applicationId, ArrayOfBase64Binary audit, string[] fileName)
		{
			return "";
		}
			int ReScheduleWardRooms(string wardCode)
		{

			return 0;
        }

		#endregion
	}
}
