/*
 * Supplies the domain list for a selected ward and the header path for that screen. GetDomains
 * sorts cached domains by sortOrder and works on a deep copy. It marks a domain complete once the
 * ward's audited rooms cover its questionnaires. If completion records are cached, it then drops
 * domains whose questionnaires are all completed for the ward and entry period. SelectedWard must
 * be set before either method gets past its early return.
 */
namespace ZenlaTro.Core.ViewModels
{
    using Models;
    using Models.Domain;
    using Models.Domains;
    using Models.DomainsCollection;
    using System.Collections.Generic;
    using System.Linq;

    public class DomainsViewModel : BaseViewModel
    {
        public row SelectedWard { get; set; }
        public Hospital currentHospital { get; set; }

        public List<Domain> GetDomains()
        {
            DomainsCollection mDC = DataManager.Instance.getDomainsCollectionFromCache<DomainsCollection>();
            CompletedWardQuestionnaireCollection mCPQ = DataManager.Instance.getDomainsCollectionFromCache<CompletedWardQuestionnaireCollection>();
            QuestionnaireCollection mQC = DataManager.Instance.getDomainsCollectionFromCache<QuestionnaireCollection>();

            if (mDC != null && mDC.Domains != null)
            {
                List<Domain> res = DataManager.Instance.DeepCopy(mDC.Domains.OrderBy(x => x.sortOrder).ToList()) as List<Domain>;

                foreach (var SelectedDomain in res)
                {
                    // A missing entry period becomes -1, and a non-numeric one makes int.Parse
                    // throw.
                    int selectedWardPeriod = string.IsNullOrEmpty(SelectedWard.entryPeriod) ? -1 : int.Parse(SelectedWard.entryPeriod);
                    var AuditedRooms = DataManager.Instance.getAuditedRoomsForWardID(SelectedWard.pkWardId, "audit", selectedWardPeriod);
                    // With no cached questionnaires, every domain stays at status 0.
                    if (mQC == null || mQC.Questionnaires == null) continue;
                    // Only the ward's audited rooms that are questionnaires of this domain count.
                    int cDomainRoomAudited = AuditedRooms.Count(r => mQC.Questionnaires.Any(x => x.fkDomainId == SelectedDomain.pkDomainId && x.pkQuestionnaireId.ToString() == r.WardAreaID));
                    int cDomainQuestionnaires = mQC.Questionnaires.Where(x => x.fkDomainId == SelectedDomain.pkDomainId).Count();
                    // Example: 3 questionnaires with 3 matching audited rooms gives status 1,
                    // while 2 leaves it at 0. A domain with no questionnaires is marked complete
                    // because 0 >= 0.
                    if (cDomainRoomAudited >= cDomainQuestionnaires)
                    {
                        SelectedDomain.CompletionStatus = 1;
                    }
                }

                // Without both cached questionnaires and completion records, all domains from the
                // first pass are returned unfiltered.
                if (mQC != null && mQC.Questionnaires != null && mCPQ != null && mCPQ.CompletedWardQuestionnaire != null)
                {
                    List<Domain> FilteredDomains = new List<Domain>();
                    CompletedWardQuestionnaire[] CompletedWardQuestionnaireList = mCPQ.CompletedWardQuestionnaire;

                    foreach (var SelectedDomain in res)
                    {
                        {
                            List<Questionnaire> TotalDomainQuestionnaires = DataManager.Instance.DeepCopy(mQC.Questionnaires.Where(x => x.fkDomainId == SelectedDomain.pkDomainId).OrderBy(x => x.sortOrder).ToList()) as List<Questionnaire>;

                            int TotalNo = TotalDomainQuestionnaires.Count();

                            // Counts records for this domain's questionnaires whose entry period
                            // and ward id, compared as text, match the selected ward; duplicates
                            // each count.
                            int CompletedNo = CompletedWardQuestionnaireList.Where(x =>
                            {
                                if (TotalDomainQuestionnaires.Any(y => y.pkQuestionnaireId == x.fkQuestionnaireid))
                                {
                                    if (x.fkEntryPeriodID.ToString() == SelectedWard.entryPeriod)
                                    {
                                        return x.fkwardId.ToString() == SelectedWard.pkWardId;
                                    }
                                }
                                return false;
                            }).Count();


                            // Keeps only domains with work left: 4 questionnaires and 3 records
                            // keeps the domain, 4 and 4 drops it, and a domain with no
                            // questionnaires is always dropped.
                            if (TotalNo > CompletedNo)
                            {
                                FilteredDomains.Add(SelectedDomain);
                            }
                        }
                    }


                    res = FilteredDomains;
                }

                return res;
            }

            return new List<Domain>();
        }

        /// <summary>
        /// Returns false and leaves the header unchanged when currentHospital is null. Otherwise it
        /// fills header slots 1, 3 and 4 and clears slot 5.
        /// </summary>
        public bool setHeaderPath()
        {
            if (currentHospital == null) return false;

            DataManager.Instance.mCache.headerParams[1] = DataManager.Instance.mCache.BoardName;
            DataManager.Instance.mCache.headerParams[3] = currentHospital.hierarchyName;
            DataManager.Instance.mCache.headerParams[4] = SelectedWard.name;
            DataManager.Instance.mCache.headerParams[5] = "";
            return true;
        }

    }
}
