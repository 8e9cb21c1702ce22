using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenlaTro.Core;
using ZenlaTro.Core.Models;
using eCAM.Core.Models;
using System.Xml.Serialization;
using ZenlaTro.Core.Helpers;
using ZenlaTro.Core.Models.Evidence;
using System.Linq.Expressions;



#if __ANDROID__
using System.Runtime.Serialization.Json;
#endif

namespace ZenlaTro.Core
{
    public class AreaViewModel : BaseViewModel
    {


        public List<WardArea> mWardArea;

        public List<AreaItem> tableData;
        public int SlotId = 0;

        public Ward currentWard { get; set; }
        public DateTime dueDate { get; set; }
        public string WardTypeID { get; set; }
        public string AuditType { get; set; }
        public string fkCompletedAuditId { get; set; }
        public bool isBusy { get; set; }
        bool hasValidationRoles
        {
            get
            {
                return getValidationRoles();
            }
        }

        public bool isShowingFailedReAudits()
        {
            var theWar = DataManager.Instance.getFailedWardByWardID(currentWard.pkWardId);
            if (theWar != null && theWar.failedRooms!=null && theWar.failedRooms.Count() > 0)
            {
                return true;
            }
            return false;
        }

        public bool SetupData(byte[] WardAreasCompressed, byte[] CurWardCompressed)
        {
            try
            {
                if (WardAreasCompressed != null)
                {
                    var WardAreasJson = DecompressByteArray(WardAreasCompressed);
                    if (!string.IsNullOrEmpty(WardAreasJson))
                    {
                        mWardArea =  JsonSerializerHelper.DeserializeObject<List<WardArea>>(WardAreasJson);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

                if (CurWardCompressed != null)
                {
                    var CurWardJson = DecompressByteArray(CurWardCompressed);
                    if (!string.IsNullOrEmpty(CurWardJson))
                    {
                        currentWard =  JsonSerializerHelper.DeserializeObject<Ward>(CurWardJson);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch(Exception E)
            {
                DataManager.Instance.ReportInsights(E);
                DataManager.Instance.saveErrorLog(E.Message + " " + E.StackTrace);
                return false;
            }

            return true;
        }


        public bool SetupData(byte[] currentWardCompressed)
        {
            try
            {
                if (currentWardCompressed != null)
                {
                    var CurWardJson = DecompressByteArray(currentWardCompressed);
                    if (!string.IsNullOrEmpty(CurWardJson))
                    {
                        currentWard = JsonSerializerHelper.DeserializeObject<Ward>(CurWardJson);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }



            }
            catch (Exception E)
            {
                DataManager.Instance.ReportInsights(E);
                DataManager.Instance.saveErrorLog(E.Message + " " + E.StackTrace);
                return false;
            }

            return true;
        }


        private List<WardArea> getWardAreaFromTrustEX()
        {
            List<WardArea> mArea = new List<WardArea>();
            string decompressedXML = string.Empty;
            try
            {
                if (AuditType.Equals("validation") || AuditType.Equals("reaudit"))
                {
                    if (!hasValidationRoles && AuditType.Equals("validation"))
                        return new List<WardArea>();
                    var Datalist = DataManager.Instance.mDBManager.GetItemsWithIndexedProperty<LastRandomAreasForTrustData, string>(
                        new[] { "pkWardId" }, new object[] { System.Convert.ToInt64(currentWard.pkWardId) });

                    if (Datalist.Any())
                    {
                        var Data = Datalist.First();
                        decompressedXML = DataManager.Instance.mGenericMethods.decompressByteArray(Data.CompressedWardData);
                    }
                }
                else
                {
                    var Datalist = DataManager.Instance.mDBManager.GetItemsWithIndexedProperty<RandomAreasForTrustData, string>(
                                        new[] { "pkWardId" }, new object[] { System.Convert.ToInt64(currentWard.pkWardId) });

                    if (Datalist.Any())
                    {
                        var Data = Datalist.First();
                        decompressedXML = DataManager.Instance.mGenericMethods.decompressByteArray(Data.CompressedWardData);
                    }
                }

                if (string.IsNullOrEmpty(decompressedXML)) return null;
                var theWard = XmlSerializerHelper.XmlDeserialize<Ward>(decompressedXML) as Ward;

                theWard.EntrySlot.fkFunctionalRiskCategoryId = theWard.fkFunctionalRiskCategoryId;
                if (theWard != null)
                {

                    foreach (var WardArea in theWard.EntrySlot.WardArea)
                    {
                        //Need to add the Funcation Risk to the drill down
                        SlotId = theWard.EntrySlot.fkFunctionalRiskCategoryId;
                        WardArea.pkDMTFrequencyWardsId = SlotId;
                        mArea.Add(WardArea);
                    }
                }

            }
            catch (Exception WProblem)
            {
                DataManager.Instance.saveErrorLog(WProblem.Message + WProblem.StackTrace);
            }
            return mArea;
        }


        private List<WardArea> getWardAreaFromTrust()
        {

            if (AppConfigurations.SynchType == AppConfigurations.eCAMSyncronisation.Optimised)
            {
                return getWardAreaFromTrustEX();
            }

            List<WardArea> mArea = new List<WardArea>();
            List<object> Locations = DataManager.Instance.mCache.mRandomAreas;
            if (AuditType.Equals("validation") || AuditType.Equals("reaudit"))
                Locations = DataManager.Instance.mCache.mValidation;
            foreach (object Trusts in Locations)
            {
                if (Trusts?.GetType() == typeof(AreasForTrustCollection))
                {
                    var theColl = (AreasForTrustCollection)Trusts;
                    foreach (var The_Trusts in theColl.Trust)
                    {
                        foreach (var theWard in The_Trusts.Ward)
                        {
                            if (theWard.pkWardId == currentWard.pkWardId)
                            {
                                foreach (var WardArea in theWard.EntrySlot.WardArea)
                                {
                                    //Need to add the Funcation Risk to the drill down
                                    SlotId = theWard.EntrySlot.fkFunctionalRiskCategoryId;
                                    WardArea.pkDMTFrequencyWardsId = SlotId;
                                    mArea.Add(WardArea);
                                }

                                break;
                            }
                        }
                    }
                }
            }

            return mArea;
        }



        public List<AreaItem> getAreas(bool getPassedAreas = false)
        {
            tableData = new List<AreaItem>();
            try
            {
                Int32 WardId = Int32.Parse(currentWard.pkWardId);

                var theWardArea = getWardAreaFromTrust();

                var areasAudited = DataManager.Instance.getAuditedRoomsForWardID(currentWard.pkWardId, AuditType, SlotId);
                var incompleteCheck = DataManager.Instance.GetAreaAuditedIncompleteItems().Where(x => x.WardID == WardId && x.AuditType == AuditType && x.SlotId == SlotId);
                mWardArea =  new List<WardArea>();
                var _Ward = DataManager.Instance.getWardByID(currentWard.pkWardId, false);

                var Categories = DataManager.Instance.mDBManager.GetItems<FunctionalRiskCategory, Int64>();

                if (_Ward == null || theWardArea == null)
                    return null;

                WardTypeID = _Ward.fkWardTypeId;

                if (_Ward != null)
                {
                    foreach (WardArea aWardArea in _Ward.WardArea)
                    {
                        foreach (WardArea curArea in theWardArea)
                        {
                            if (curArea.pkWardAreaId == aWardArea.pkWardAreaId)
                            {

                                var areaItem = new eCAM.Core.Models.AreaItem();
                                if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.SortRoomsByCodeName))
                                {
                                    if (String.IsNullOrEmpty(aWardArea.areaName))
                                    {
                                        areaItem.Title = aWardArea.roomCode;
                                    }
                                    else
                                    {
                                        areaItem.Title = aWardArea.roomCode + " - " + aWardArea.areaName;
                                    }
                                }
                                else
                                if (String.IsNullOrEmpty(aWardArea.roomCode))
                                {
                                    areaItem.Title = aWardArea.areaName;
                                }
                                else
                                {
                                    areaItem.Title = aWardArea.areaName + " - " + aWardArea.roomCode;
                                }
                              
                              
                                
                                areaItem.SortOrder = aWardArea.SortOrder;
                                areaItem.WardAreaId = aWardArea.pkWardAreaId;
                                areaItem.fkWardAreaFunctionalRiskCategoryId =  curArea.fkWardAreaFunctionalRiskCategoryId;
                                var currentWardAreaRiskCategory = Categories.SingleOrDefault(x => x.pkFunctionalRiskCategoryId == curArea.fkWardAreaFunctionalRiskCategoryId);
                                if (currentWardAreaRiskCategory!=null)
                                {
                                    areaItem.RiskCategoryName = currentWardAreaRiskCategory.typeDescription;
                                }
                                areaItem.LastAuditDate = curArea.LastAuditDate;

                                areaItem.Status = AreaItem.ItemStatus.Pending;
                                foreach (var areaAudited in areasAudited)
                                {
                                    if (areaAudited.WardAreaID == aWardArea.pkWardAreaId)
                                    {
                                        areaItem.Status = areaAudited.bSkiped ? AreaItem.ItemStatus.Skipped : AreaItem.ItemStatus.Completed;
                                        if (areaItem.Status == AreaItem.ItemStatus.Completed)
                                        {
                                            areaItem.LastAuditDate = DateTime.Parse(areaAudited.AuditDate);
                                        }
                                    }
                                }



                              
                                tableData.Add(areaItem);

                                
                                mWardArea.Add(aWardArea);
                            }
                        }
                    }
                }
            }
            catch (Exception Problem)
            {
                DataManager.Instance.saveErrorLog(Problem.Message + Problem.StackTrace);
            }

            tableData = tableData.OrderBy(x => x.fkWardAreaFunctionalRiskCategoryId).ThenBy(x=> x.SortOrder).ToList();
            return tableData;
        }


        public string getSkippedReason(string inputWardArea)
        {
            return DataManager.Instance.getSkippedReasonForWardAreaID(inputWardArea, SlotId);
        }

        public int getNumberOfAuditedRoomsForWardID(int SlotId)
        {
            return DataManager.Instance.getNumberOfAuditedRoomsForWardID(currentWard.pkWardId, AuditType, SlotId);
        }

        public FunctionalRiskCategory GetRiskCategory(int fkFunctionalRiskCategoryId)
        {
            var RiskCategories = DataManager.Instance.mDBManager.GetItems<FunctionalRiskCategory, Int64>();

            return RiskCategories.SingleOrDefault(x => x.pkFunctionalRiskCategoryId == fkFunctionalRiskCategoryId);
        }

        public bool HasMinRoomCount(List<eCAM.Core.Models.AreaItem> Items , int WardFunctionalRiskCategoryId )
        {
            var WardFuctionalRisk = GetRiskCategory(WardFunctionalRiskCategoryId);

            int RoomPerCent = WardFuctionalRisk.RoomPercentage;

            var MinCountObject =  DataManager.Instance.mCache.mObjectCounts.SingleOrDefault(x => x?.GetType() == typeof(MinimumAreasCountCollection)) as MinimumAreasCountCollection;

            int? MinimumRoomCount= null;

            if (MinCountObject != null)
            {
                if (MinCountObject.parameter != null && MinCountObject.parameter.Any())
                {
                    MinimumRoomCount = Int32.Parse(MinCountObject.parameter.First().minimumRooms);
                }
            }




            foreach (var i in Items.Select(x => x.fkWardAreaFunctionalRiskCategoryId).Distinct())
            {
                double lMaxRoomsAllowedAudti = System.Math.Round(Items.Count(x => x.fkWardAreaFunctionalRiskCategoryId == i) * RoomPerCent / 100.0);

                if (MinimumRoomCount.HasValue)
                {
                    if (MinimumRoomCount.Value > lMaxRoomsAllowedAudti)
                    {
                        return true;
                    }
                }

            }

            
            return false;
        }

        public bool checkConditionsPercentage(out string Title, List<eCAM.Core.Models.AreaItem> Items, int WardFunctionalRiskCategoryId)
        {
            //Need to check the count allow

            Title = "Background task are still running , please try again in few seconds";
            

           

            if (isBusy){
                return false;
            }

            Title = "";


            var WardFuctionalRisk = GetRiskCategory(WardFunctionalRiskCategoryId);

            int RoomPerCent = WardFuctionalRisk.RoomPercentage;

            var MinCountObject = DataManager.Instance.mCache.mObjectCounts.SingleOrDefault(x => x?.GetType() == typeof(MinimumAreasCountCollection)) as MinimumAreasCountCollection;

            int? MinimumRoomCount = null;

            if (MinCountObject != null)
            {
                if (MinCountObject.parameter != null && MinCountObject.parameter.Any())
                {
                    MinimumRoomCount = Int32.Parse(MinCountObject.parameter.First().minimumRooms);
                }
            }

            int? ConfiguredMinimumRoomCount = MinimumRoomCount;

            foreach (var i in Items.Select(x => x.fkWardAreaFunctionalRiskCategoryId).Distinct())
            {
                MinimumRoomCount = ConfiguredMinimumRoomCount;
                int skippedCount = Items.Count(x => x.fkWardAreaFunctionalRiskCategoryId == i && x.Status == AreaItem.ItemStatus.Skipped);
                int categoryAreaCount = Items.Count(x => x.fkWardAreaFunctionalRiskCategoryId == i);
                int NoOfCompletedRooms = Items.Count(x => x.fkWardAreaFunctionalRiskCategoryId == i && x.Status == AreaItem.ItemStatus.Completed);
                int notSkippedCount = categoryAreaCount - skippedCount;

                if (notSkippedCount == 0)
                {
                    continue;
                }

                double lMaxRoomsAllowedAudti = System.Math.Round(notSkippedCount * RoomPerCent / 100.0);

                if (MinimumRoomCount.HasValue && categoryAreaCount <= MinimumRoomCount.Value)
                {
                    MinimumRoomCount = categoryAreaCount;//If wardsize is smaller than Minimum Perform Tests , we make minmum audited tests as ward size
                }


                int RoomPossible = categoryAreaCount - NoOfCompletedRooms - skippedCount;
                double RoomRequired = lMaxRoomsAllowedAudti - NoOfCompletedRooms;

                if (RoomRequired > RoomPossible)
                {
                    double Rectify = RoomRequired - RoomPossible;
                    lMaxRoomsAllowedAudti -= Rectify;
                }

                if (MinimumRoomCount.HasValue && categoryAreaCount < MinimumRoomCount.Value)
                {
                    var WardCategory = Items.First(x => x.fkWardAreaFunctionalRiskCategoryId == i);

                    Title = $"Minimum requiremnts not met for {WardCategory.RiskCategoryName}";
                    return false;
                }


                if (MinimumRoomCount.HasValue && lMaxRoomsAllowedAudti <= (MinimumRoomCount.Value) - skippedCount && NoOfCompletedRooms < MinimumRoomCount.Value - skippedCount)
                {
                   var WardCategory = Items.First(x => x.fkWardAreaFunctionalRiskCategoryId == i);

                    Title = $"Minimum requiremnts not met for {WardCategory.RiskCategoryName}";
                    return false;
                }
                else
                {
                    if (NoOfCompletedRooms < lMaxRoomsAllowedAudti)
                    {

                        var WardCategory = Items.First(x => x.fkWardAreaFunctionalRiskCategoryId == i);

                        Title = $"Minimum requiremnts not met for {WardCategory.RiskCategoryName}";
                        return false;
                    }
                }
            }

            return true;
        }


        public bool checkConditions(out string Title)
        {
            //Need to check the count allow

            Title = "Background task are still running , please try again in few seconds";

            if (isBusy)
                return false;

            Title = "Must audit each room before proceeding to the sign-off page";
            var completeItems = tableData.Where(x => x.Status != AreaItem.ItemStatus.Pending).Count();
            int minRoomCount = tableData.Count();


            if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.ReAuditSingleRoom) && isShowingFailedReAudits() )
            {
                if (getNumberOfAuditedRoomsForWardID(SlotId) >= tableData.Where(x => x.Status != AreaItem.ItemStatus.Pending).Count())
                {
                    return true;
                }

                return false;
            }

            var process_1 = minRoomCount;
            //Call minimum rooms needs to be tested
            var mObjCount = (from x in DataManager.Instance.mCache.mObjectCounts where (x?.GetType() == typeof(MinimumAreasCountCollection)) select (MinimumAreasCountCollection)x).SingleOrDefault();
            if (mObjCount != null)
                if (mObjCount.parameter != null && mObjCount.parameter.Count() > 0)
                {
                    process_1 = Int32.Parse(mObjCount.parameter.First().minimumRooms);
                    process_1 = process_1 == 0 ? minRoomCount : process_1;
            
                    if (process_1 > 0)
                    {
                        Title = "Must audit atleast " + process_1 + " room(s) before proceed to the sign-off page";
                    }
                    if (minRoomCount < process_1)
                    {
                        process_1 = minRoomCount;
                        Title = "Must audit each room before proceeding to the sign-off page";
                    }
                }
            if (getNumberOfAuditedRoomsForWardID(SlotId) >= process_1)
            {
                return true;
            }
            int i = 0;
            foreach (var section in tableData)
            {
                switch (section.Status)
                {
                    case AreaItem.ItemStatus.Completed:
                        break;
                    default:
                        {

                            return false;
                        }
                }
                ++i;
            }
            return true;
        }

        public void SaveEvidenceImage(ImageEvidence theImage)
        {
            DataManager.Instance.SaveImageEvindeceItems(new ImageEvidence[] { theImage });
        }

        public void setHeaderPath()
        {
            if (AuditType == "audit" || AuditType == "nonScheduled")
            {
                DataManager.Instance.mCache.headerParams[4] = (currentWard.wardName + " (Due Date: " + string.Format("{0:dd/MM/yyyy}", dueDate) + ")");
            }
            else
            {
                DataManager.Instance.mCache.headerParams[4] = (currentWard.wardName);
            }

            DataManager.Instance.mCache.headerParams[5] = ("");
        }



        public override void setDrillDownPath()
        {
            if (DataManager.Instance.mCache.CurrentDrillDown.ContainsKey("Area"))
            {
                DataManager.Instance.mCache.CurrentDrillDown["Area"] = (currentWard.wardName + " (Due Date: " + string.Format("{0:dd/MM/yyyy}", dueDate) + ")");
            }
            else
            {
                DataManager.Instance.mCache.CurrentDrillDown.Add("Area", currentWard.wardName + " (Due Date: " + string.Format("{0:dd/MM/yyyy}", dueDate) + ")");
            }
            if (DataManager.Instance.mCache.CurrentDrillDown.ContainsKey("Room"))
            {
                DataManager.Instance.mCache.CurrentDrillDown.Remove("Room");
            }
        }

        public void setHeaderPath(String  wardName, DateTime dueDate)
        {
            if (AuditType == "audit" || AuditType == "nonScheduled")
            {
                DataManager.Instance.mCache.headerParams[4] = (wardName + " (Due Date: " + string.Format("{0:dd/MM/yyyy}", dueDate) + ")");
            }
            else
            {
                DataManager.Instance.mCache.headerParams[4] = (wardName);
            }

            DataManager.Instance.mCache.headerParams[5] = ("");
        }

        public Task<WardArea> LoadAreaWithQuestionData(WardArea WardArea)
        {
            WardArea theWardAreaWithQuestions = WardArea;
            List<string> elementIds = new List<string>();

            elementIds.AddRange(from y in theWardAreaWithQuestions.AreaElements
                                select y.Element.pkElementId);

            elementIds = elementIds.Distinct().ToList(); 

            var Element = DataManager.Instance.mDBManager.GetItemsWithIndexedProperty<Element, Int64>("pkElementId", elementIds.ToArray()) as IEnumerable<Element>;

            foreach (var areaQuestion in theWardAreaWithQuestions.AreaElements)
            {
                try
                {
                    var mReferingElement = Element.SingleOrDefault(x=>x.pkElementId == areaQuestion.Element.pkElementId);

                    if (mReferingElement == null)
                    {
                        areaQuestion.Element.Action = new ActionModel[] { } ;
                        continue;
                    }

                    var _Action = JsonSerializerHelper.DeserializeObject<ActionModel[]>(mReferingElement.ActionJSON);

                    if (_Action == null)
                    {
                        areaQuestion.Element.Action = new ActionModel[] { };
                        continue;
                    }

                    areaQuestion.Element.Action = _Action;


                }
                catch (Exception IM)
                {
                    DataManager.Instance.saveErrorLog(IM.Message + IM.StackTrace);
                }
            }

            return Task.FromResult<WardArea>(theWardAreaWithQuestions);
        }
    }
}
