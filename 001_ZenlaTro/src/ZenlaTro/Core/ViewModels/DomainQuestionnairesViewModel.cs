/*
 * Serves the questionnaire screen for one domain on one ward by reading questionnaires, completed
 * records, questions and default actions from DataManager's cache and shaping them for display.
 * The caller must set SelectedWard and SelectedDomain before GetQuestionnaires or CheckConditions
 * runs, since both read them directly. GetQuestionnaires returns the questionnaires still open for
 * the ward's entry period, each with a CompletionStatus taken from audited rooms.
 * GetQuestionnareQuestions turns one questionnaire into a WardArea of questions with their default
 * actions. CheckConditions allows sign-off only once at least one room has been audited.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ZenlaTro.Core.Models;
using ZenlaTro.Core.Models.Domain;
using ZenlaTro.Core.Models.Domains;

namespace ZenlaTro.Core.ViewModels
{
    public class DomainQuestionnairesViewModel : BaseViewModel
    {
        public row SelectedWard { get; set; }
        /// <summary>
        /// Audit type key passed to getAuditedRoomsForWardID; GetQuestionnaires and CheckConditions
        /// both read audited rooms for this type only.
        /// </summary>
        public string AuditType = "audit";
        public Domain SelectedDomain { get; set; }
        public Hospital currentHospital { get; set; }


        //list by domain id is already available in cache so  
        //this list contains similar content 
        //first find the questionaires list by selected domain id 

        //Then From the  seleted  domain  CompletedQuestionaires 
        //we need to get the Area Audited list  ( from  SelectedWard) to find  out indiviual statuses of the quetionairres 
        public List<Questionnaire> GetQuestionnaires()
        {
            var Questionnaires = DataManager.Instance.getDomainsCollectionFromCache<QuestionnaireCollection>();
            var CompletedQuestionnaires = DataManager.Instance.getDomainsCollectionFromCache<CompletedWardQuestionnaireCollection>();

            if (Questionnaires != null && Questionnaires.Questionnaires != null)
            {
                // Keeps only questionnaires whose fkDomainId matches the selected domain, orders
                // them by sortOrder and passes the list through DeepCopy; the CompletionStatus
                // writes further down are made on the items of this list.
                var list = DataManager.Instance.DeepCopy(Questionnaires.Questionnaires.Where(x => x.fkDomainId == SelectedDomain.pkDomainId).OrderBy(x => x.sortOrder).ToList()) as List<Questionnaire>;
               
                if (CompletedQuestionnaires != null && CompletedQuestionnaires.CompletedWardQuestionnaire != null)
                {
                    var CompletedQuestionnaiesForDomain = CompletedQuestionnaires.CompletedWardQuestionnaire;
                    // Drops every questionnaire that has a completed record for this ward and
                    // entry period, comparing ids as strings. Example: a record with
                    // fkQuestionnaireid 7, fkEntryPeriodID 3 and fkwardId 12, checked against
                    // entryPeriod "3" and pkWardId "12", removes questionnaire 7; a record for
                    // another period keeps it.
                    list = list.Where(x => CompletedQuestionnaiesForDomain.Any(y => y.fkQuestionnaireid == x.pkQuestionnaireId && y.fkEntryPeriodID.ToString() == SelectedWard.entryPeriod && y.fkwardId.ToString() == SelectedWard.pkWardId) == false).ToList();
                }
                int SelectedEntryPeriod = -1 ;
                // A null or empty entry period becomes -1; any other value goes through int.Parse,
                // which throws FormatException if it is not numeric.
                if (string.IsNullOrEmpty(SelectedWard.entryPeriod))
                    SelectedEntryPeriod = -1;
                else
                    SelectedEntryPeriod = int.Parse(SelectedWard.entryPeriod);

                foreach (AreaAudited room in DataManager.Instance.getAuditedRoomsForWardID(SelectedWard.pkWardId, AuditType, SelectedEntryPeriod))
                {
                    // A room matches a questionnaire when its WardAreaID equals the questionnaire
                    // id as a string; SingleOrDefault throws if two list items share that id.
                    // Status 2 marks a skipped room and 1 a completed one; a questionnaire with no
                    // room keeps its existing status.
                    var questionnare = list.SingleOrDefault(x => x.pkQuestionnaireId.ToString() == room.WardAreaID && x.fkDomainId == SelectedDomain.pkDomainId);
                    if (questionnare != null)
                        questionnare.CompletionStatus = room.bSkiped ? 2 : 1;
                }

                return list;
            }


            // Returned when the questionnaire cache is missing, so callers get an empty list
            // rather than null.
            return new List<Questionnaire>();
        }



        public WardArea GetQuestionnareQuestions(Questionnaire model)
        {
            var questions = DataManager.Instance.getDomainsQuestions();//method to  get questions is made simple avaoid code duplication;
            var defaultActionsCollection = DataManager.Instance.getDomainsQuestionsDefaultActions();

            // Questions belong to the questionnaire when fkQuestionnaireId equals its id as a
            // string; they keep the order the questions collection yields.
            var questionsForQuestionnare = questions.Questions.Where(x => x.fkQuestionnaireId == (model.pkQuestionnaireId.ToString()));

            var wardArea = new WardArea();
            wardArea.pkWardAreaId = model.pkQuestionnaireId.ToString();
            wardArea.areaName = model.title;
            
            var AreaElements = new List<AreaElement>();
            foreach (var q in questionsForQuestionnare)
            {
                // A default action belongs to a question when its fkQuestionId, as a string,
                // equals the question's pkElementId; a question with no match gets an empty array.
                var actions = defaultActionsCollection.DefaultActions.Where(x => x.fkQuestionId.ToString() == q.pkElementId);

                var list = new List<ActionModel>();
                
                foreach (var a in actions)
                {
                    var b = new ActionModel();
                    b.ActionTitle = a.actionTitle;
                    b.fkActionTypeId = a.fkActionTypeId.ToString();
                    b.pkDefaultActionId = a.pkDefaultActionId.ToString();
                    list.Add(b);
                }

                // Writes onto the question object returned by getDomainsQuestions, replacing any
                // Action array an earlier call put there.
                q.Action = list.ToArray();
                AreaElements.Add(new AreaElement()
                {
                    Element = q,
                    Severity = "1",
                    Likelihood = "1",
                    Active = "1"
                });
            }


            wardArea.AreaElements = AreaElements.ToArray();
            return wardArea;


        }

        public WardArea GetDomainQuestions()
        {
            var questions = DataManager.Instance.getDomainsQuestions();//method to  get questions is made simple avaoid code duplication;
            var list = new List<WardArea>();

            var qList = from q in questions.Questions group q by q.fkQuestionnaireId;
            foreach (var domain in qList)
            {
                continue;
            }
            return null;
            
        }
        /// <summary>
        /// Title first holds the busy message; once IsBusy is false it is replaced by the
        /// completion message whatever the result, so it describes the problem only when false is
        /// returned.
        /// </summary>
        public Boolean CheckConditions(out string Title)
        {
            Title = "Background task are still running , please try again in few seconds";
            if (IsBusy)
                return false;


            Title = "Must complete atleast 1 questionnare before you can proceed to the sign-off page";

            int SelectedEntryPeriod = -1;
            if (string.IsNullOrEmpty(SelectedWard.entryPeriod))
                SelectedEntryPeriod = -1;
            else
                SelectedEntryPeriod = int.Parse(SelectedWard.entryPeriod);

            return DataManager.Instance.getAuditedRoomsForWardID(SelectedWard.pkWardId, AuditType, SelectedEntryPeriod).Any();
        }

        public bool setHeaderPath()
        {
            if (currentHospital == null)
                return false;

            // Fills header slots 1 and 3 to 5 with the board name, hospital hierarchy name, ward
            // name and domain title, and clears slot 6; slots 0 and 2 keep their values.
            DataManager.Instance.mCache.headerParams[1] = DataManager.Instance.mCache.BoardName;
            DataManager.Instance.mCache.headerParams[3] = currentHospital.hierarchyName;
            DataManager.Instance.mCache.headerParams[4] = SelectedWard.name;
            DataManager.Instance.mCache.headerParams[5] = SelectedDomain.title;
            DataManager.Instance.mCache.headerParams[6] = "";

            return true;
        }
    }
}
