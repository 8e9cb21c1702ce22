/*
 * Builds a zone, hospital and ward tree for the non-scheduled wards and reads back the wards
 * picked in it. getNodesWithZone loads the cached collections, then places each ward under every
 * zone and hospital of the current trust whose hospitalCode matches. prepareRescheduleAudits walks
 * ArrayForTable, which the caller sets, and returns the ward codes of selected leaves.
 */
using System;
using System.Collections.Generic;

namespace ZenlaTro.Core
{
    public class PrepareNonScheduledViewModel
    {
        public List<TreeNode> TreeNonScheduled;
        public List<Zone> mZones { get; set; }
        public List<TreeNode> ArrayForTable { get; set; }





		#region private variables
		HierarchyCollection mHierarchy;
		NonScheduledCollection NonScheduled;
		#endregion


        public PrepareNonScheduledViewModel()
        {

        }

		/// <summary>
		/// Takes the first entry whose type is exactly NonScheduledCollection, and the first
		/// exactly HierarchyCollection, skipping null entries. NonScheduled is reset first, so with
		/// none cached its Ward is null and getNodesWithZone returns false.
		/// </summary>
		void prepareRootObjects()
		{           
			NonScheduled = new NonScheduledCollection();
			TreeNonScheduled = new List<TreeNode> ();


			//Hierarchy Collection        
			foreach (var collection in DataManager.Instance.mCache.mNonScheduled) {
				if (collection?.GetType () == typeof(NonScheduledCollection)) {
					NonScheduled = collection as NonScheduledCollection;
					break;
				}
			}
			foreach (var collection in DataManager.Instance.mCache.mHierarchy) {
				if (collection?.GetType () == typeof(HierarchyCollection)) {
					mHierarchy = (HierarchyCollection)collection;
					break;
				}
			}
		}

		public bool getNodesWithZone()
		{
			prepareRootObjects ();
			if (NonScheduled.Ward == null) {
				return false;
			}
			foreach (Ward curWard in NonScheduled.Ward) {
				getHospitalsFromZoneID (curWard.hospitalCode,curWard);
			}
			return true;
		}

		/// <summary>
		/// Matches by name; the integer argument is 0 for zones, 1 for hospitals and 2 for wards. A
		/// known zone and hospital get the ward appended, and a known zone alone gets a new
		/// hospital folder holding it. Otherwise a full chain is added.
		/// </summary>
		private void addToTree(Ward inputWard,Hospital inputHospital,Zone inputZone)
		{
			TreeNode wardNode = new TreeNode (inputWard.wardName, "file", null,2,inputWard.wardCode);
			foreach(var zone in TreeNonScheduled){
				if (zone.nodeName == inputZone.zoneName) {
					foreach(var hospital in zone.nodeChild){
						if(hospital.nodeName == inputHospital.HospitalName){
							hospital.addNode (wardNode);
							return;
						}
					}
					zone.addNode (new TreeNode (inputHospital.HospitalName, "folder", wardNode,1,null));
					return;
				}
			}
			wardNode = new TreeNode (inputWard.wardName, "file", null,2,inputWard.wardCode);
			TreeNode hospNode = new TreeNode (inputHospital.HospitalName, "folder", wardNode,1,null);
			TreeNode zoneNode = new TreeNode (inputZone.zoneName, "folder", hospNode,0,null);

			TreeNonScheduled .Add (zoneNode);
		}


		/// <summary>
		/// Every zone of the current trust is searched, so a hospital code listed under two zones
		/// puts the ward under both.
		/// </summary>
		private string getHospitalsFromZoneID(String HospitalId,Ward curWard)
		{
			

			foreach (var trust in mHierarchy.Trust) {
				if (trust.pkTrustID == DataManager.Instance.getTrustID ().ToString ()) {
					foreach (var zone in trust.Zone) {
						foreach (var hospital in zone.Hospital) {
							if (hospital.hospitalCode == HospitalId) {
								addToTree (curWard, hospital,zone);
							}
						}
					}
				}
			}


			return null;
		}




		/// <summary>
		/// Only wards marked selected under both an expanded zone and an expanded hospital are
		/// returned.
		/// </summary>
		public List<string> prepareRescheduleAudits()
		{
			List<string> scheduleNow = new List<string>();
			foreach (TreeNode node1 in ArrayForTable) {

				if (node1.expanded) {
					foreach (TreeNode node2 in node1.nodeChild) {
						if (node2.expanded) {
							foreach (TreeNode node3 in node2.nodeChild) {
								if (node3.selected) {
									
									scheduleNow.Add (node3.wardcode);

								}
							}
						}
					}
				}

			}
			return scheduleNow;

		}
    }
}
