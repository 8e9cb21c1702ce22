/*
 * Builds an HTML report table for one audited ward area and updates the header path that names the
 * room. SetupData must succeed first: it unpacks the compressed, JSON-serialised WardArea into
 * curWardArea. Both getTitlesString and setHeaderPath then read that field without a null check.
 * getTitlesString picks a table template from the application flags, loads the audited area for
 * curWardArea, AuditType and SlotId, and fills one row per enabled non-domain entry. Each row puts
 * the encoded title, ticked rectification actions, comments and evidence images in the first cell,
 * then one Pass or Fail cell per department, so the cells emitted per row must match the chosen
 * template's headers.
 */
using System;
using System.Linq;
using System.Net;

using ZenlaTro.Core.Helpers;
using System.Text.RegularExpressions;
using ZenlaTro.Core.Models.Evidence;


namespace ZenlaTro.Core
{
    /// <summary>
    /// Keeps the selected ward area and the audit context between SetupData and the report calls.
    /// The table templates are instance fields, so their header text is read from Localisation
    /// once, when the instance is constructed. A language change made afterwards does not reach an
    /// existing instance.
    /// </summary>
    public class AreaReportViewModel : BaseViewModel
    {
        /// <summary>
        /// Template for every body cell. {TITLE} is replaced with ready-built HTML, so any text put
        /// into it must already be encoded, as getTitlesString does for titles, action titles,
        /// comments and image data.
        /// </summary>
        private const string strRow = "<td class=\"tg-031e\">{TITLE}</td>";
        /// <summary>
        /// Default four-column layout (room, Domestic, Estates, Nursing), used when none of the
        /// layout flags checked in getTitlesString is set. {ROOMNAME} and {ROWS} are filled at the
        /// end of getTitlesString. That method overwrites this field with the chosen layout, so the
        /// default text is replaced for any later call on the same instance.
        /// </summary>
        private string strTable = "<style type=\"text/css\">\n" +
            ".tg  {border-collapse:collapse;border-spacing:0;border-color:#6c6c6c;}\n" +
            ".tg td{font-family:Arial, sans-serif;font-size:14px;padding:20px 40px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#444;background-color:#F4F4F4;text-align: left;  padding:25px 5px;}\n" +
            ".tg th{font-family:Arial, sans-serif;text-align: left;font-size:19px;overflow-wrap: break-word;font-weight:bold;padding:25px 5px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#449A39;background-color:#e7e7e7;}\n" +
             ".tg .tg-szh5{font-size:26px}\n" +
            ".tg .tg-i0ck{font-size:20px;background-color:#ffffff;color:#000000}\n" +
            "</style>\n"+
            "<table class=\"tg\" style=\"undefined;table-layout: fixed; width: 100%\">\n" +
            "<colgroup>\n" +
            "<col style=\"width: 50%\">\n" +
            "<col style=\"width: 16%\">\n" +
            "<col style=\"width: 16%\">\n" +
            "<col style=\"width: 16%\">\n" +
            "</colgroup>\n"+
            "  <tr>\n    <th class=\"tg-031e\">{ROOMNAME}</th>\n    <th class=\"tg-031e\">"+ Localisation.LocalisationStrings["localisation_Domestic_key"] + "</th>\n" +
            "    <th class=\"tg-031e\">" + Localisation.LocalisationStrings["localisation_Estates_key"] + "</th>\n" +
            "    <th class=\"tg-031e\">" + Localisation.LocalisationStrings["localisation_Nursing_key"] + "</th>\n" +
            "  </tr>\n" +
            "{ROWS}" +
            "</table>";

        /// <summary>
        /// Two-column layout (room, Domestic) chosen by DomesticRectificationsOnly. For that flag
        /// the row code emits only the title cell and the Domestic cell.
        /// </summary>
        private string strTableQuatalin = "<style type=\"text/css\">\n" +
            ".tg  {border-collapse:collapse;border-spacing:0;border-color:#6c6c6c;}\n" +
            ".tg td{font-family:Arial, sans-serif;font-size:14px;padding:20px 40px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#444;background-color:#F4F4F4;text-align: left;  padding:25px 5px;}\n" +
            ".tg th{font-family:Arial, sans-serif;text-align: left;font-size:19px;overflow-wrap: break-word;font-weight:bold;padding:25px 5px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#449A39;background-color:#e7e7e7;}\n" +
             ".tg .tg-szh5{font-size:26px}\n" +
            ".tg .tg-i0ck{font-size:20px;background-color:#ffffff;color:#000000}\n" +
            "</style>\n" +
            "<table class=\"tg\" style=\"undefined;table-layout: fixed; width: 100%\">\n" +
            "<colgroup>\n" +
            "<col style=\"width: 80%\">\n" +
            "<col style=\"width: 16%\">\n" +
            "</colgroup>\n" +
            "  <tr>\n    <th class=\"tg-031e\">{ROOMNAME}</th>\n    <th class=\"tg-031e\">" + Localisation.LocalisationStrings["localisation_Domestic_key"] + "</th>\n" +
            "  </tr>\n" +
            "{ROWS}" +
            "</table>";

        /// <summary>
        /// Two-column layout (room, Nursing) chosen by NursingRectificationsOnly. For that flag the
        /// row code puts the Nursing status in the second cell and skips every other department
        /// cell.
        /// </summary>
        private string strTableNursingOnly = "<style type=\"text/css\">\n" +
            ".tg  {border-collapse:collapse;border-spacing:0;border-color:#6c6c6c;}\n" +
            ".tg td{font-family:Arial, sans-serif;font-size:14px;padding:20px 40px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#444;background-color:#F4F4F4;text-align: left; padding:25px 5px;}\n" +
            ".tg th{font-family:Arial, sans-serif;text-align: left;font-size:19px;overflow-wrap: break-word;font-weight:bold;padding:25px 5px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#449A39;background-color:#e7e7e7;}\n" +
             ".tg .tg-szh5{font-size:26px}\n" +
            ".tg .tg-i0ck{font-size:20px;background-color:#ffffff;color:#000000}\n" +
            "</style>\n" +
            "<table class=\"tg\" style=\"undefined;table-layout: fixed; width: 100%\">\n" +
            "<colgroup>\n" +
            "<col style=\"width: 80%\">\n" +
            "<col style=\"width: 16%\">\n" +
            "</colgroup>\n" +
            "  <tr>\n    <th class=\"tg-031e\">{ROOMNAME}</th>\n    <th class=\"tg-031e\">" + Localisation.LocalisationStrings["localisation_Nursing_key"] + "</th>\n" +
            "  </tr>\n" +
            "{ROWS}" +
            "</table>";

        /// <summary>
        /// Five-column layout for IncludeEnvironmentalRectifications. {FOURTHRECTNAME} is replaced
        /// with the localised Environmental label when this layout is chosen, before {ROOMNAME} and
        /// {ROWS} are filled.
        /// </summary>
        private string strTableEnvironmental = "<style type=\"text/css\">\n" +
                ".tg  {border-collapse:collapse;border-spacing:0;border-color:#6c6c6c;}\n" +
                ".tg td{font-family:Arial, sans-serif;font-size:14px;padding:20px 40px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#444;background-color:#F4F4F4;text-align: left; padding:25px 5px;}\n" +
                ".tg th{font-family:Arial, sans-serif;text-align: left;font-size:19px;overflow-wrap: break-word;font-weight:bold;padding:25px 5px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#449A39;background-color:#e7e7e7;}\n" +
                ".tg .tg-szh5{font-size:26px}\n" +
                ".tg .tg-i0ck{font-size:20px;background-color:#ffffff;color:#000000}\n" +
                "</style>\n" +
                "<table class=\"tg\" style=\"undefined;table-layout: fixed; width: 100%\">\n" +
                "<colgroup>\n" +
                "<col style=\"width: 39%\">\n" +
                "<col style=\"width: 15%\">\n" +
                "<col style=\"width: 14%\">\n" +
                "<col style=\"width: 14%\">\n" +
                 "<col style=\"width: 21.2%\">\n" +
                "</colgroup>\n" +
                "  <tr>\n    <th class=\"tg-031e\">{ROOMNAME}</th>\n    <th class=\"tg-031e\">"+ Localisation.LocalisationStrings["localisation_Domestic_key"] + "</th>\n" +
                "    <th class=\"tg-031e\">" + Localisation.LocalisationStrings["localisation_Estates_key"] + "</th>\n" +
                "    <th class=\"tg-031e\">" + Localisation.LocalisationStrings["localisation_Nursing_key"] + "</th>\n" +
                 "    <th class=\"tg-031e\">{FOURTHRECTNAME}</th>\n" +
                "  </tr>\n" +
                "{ROWS}" +
                "</table>";

        /// <summary>
        /// Seven-column layout (room plus Domestic, Estates, Nursing, Environmental, Porters, Beds)
        /// chosen by the SixRectifications flag. It matches the six status cells the row code emits
        /// for that flag.
        /// </summary>
        private string strTableFiveRectification = "<style type=\"text/css\">\n" +
        ".tg  {border-collapse:collapse;border-spacing:0;border-color:#6c6c6c;}\n" +
        ".tg td{font-family:Arial, sans-serif;font-size:14px;padding:20px 40px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#444;background-color:#F4F4F4;text-align: left; padding:25px 5px;}\n" +
        ".tg th{font-family:Arial, sans-serif;text-align: left;font-size:19px;overflow-wrap: break-word;font-weight:bold;padding:25px 5px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#449A39;background-color:#e7e7e7;}\n" +
        ".tg .tg-szh5{font-size:26px}\n" +
        ".tg .tg-i0ck{font-size:20px;background-color:#ffffff;color:#000000}\n" +
        "</style>\n" +
        "<table class=\"tg\" style=\"undefined;table-layout: fixed; width: 100%\">\n" +
        "<colgroup>\n" +
        "<col style=\"width: 39%\">\n" +
        "<col style=\"width: 13%\">\n" +
         "<col style=\"width: 10%\">\n" +
          "<col style=\"width: 10%\">\n" +
          "<col style=\"width: 13%\">\n" +
          "<col style=\"width: 10%\">\n" +
          "<col style=\"width: 10%\">\n" +
        "</colgroup>\n" +
        "  <tr>\n    <th class=\"tg-031e\">{ROOMNAME}</th>\n    <th class=\"tg-031e\">"+ Localisation.LocalisationStrings["localisation_Domestic_key"] + "</th>\n" +
                    "    <th class=\"tg-031e\">" + Localisation.LocalisationStrings["localisation_Estates_key"] + "</th>\n" +
                    "    <th class=\"tg-031e\">" + Localisation.LocalisationStrings["localisation_Nursing_key"] + "</th>\n" +
                    " <th class=\"tg-031e\">" + Localisation.LocalisationStrings["localisation_Environmental_key"] + "</th>\n" +
                    " <th class=\"tg-031e\">" + Localisation.LocalisationStrings["localisation_Porters_key"] + "</th>\n" +
                    " <th class=\"tg-031e\">" + Localisation.LocalisationStrings["localisation_Beds_key"] + "</th>" +
        "</tr>\n" +
        "{ROWS}" +
        "</table>";

        /// <summary>
        /// Six-column layout for the FiveRectifications flag. It has no Environmental header, and
        /// the row code for this flag emits no Environmental cell.
        /// </summary>
        private string strTableFiveSERectification = "<style type=\"text/css\">\n" +
        ".tg  {border-collapse:collapse;border-spacing:0;border-color:#6c6c6c;}\n" +
        ".tg td{font-family:Arial, sans-serif;font-size:14px;padding:20px 40px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#444;background-color:#F4F4F4;text-align: left; padding:25px 5px;}\n" +
        ".tg th{font-family:Arial, sans-serif;text-align: left;font-size:19px;overflow-wrap: break-word;font-weight:bold;padding:25px 5px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#449A39;background-color:#e7e7e7;}\n" +
        ".tg .tg-szh5{font-size:26px}\n" +
        ".tg .tg-i0ck{font-size:20px;background-color:#ffffff;color:#000000}\n" +
        "</style>\n" +
        "<table class=\"tg\" style=\"undefined;table-layout: fixed; width: 100%\">\n" +
        "<colgroup>\n" +
        "<col style=\"width: 39%\">\n" +
        "<col style=\"width: 13%\">\n" +
         "<col style=\"width: 13%\">\n" +
          "<col style=\"width: 13%\">\n" +
          "<col style=\"width: 13%\">\n" +
          "<col style=\"width: 13%\">\n" +
        "</colgroup>\n" +
        "  <tr>\n    <th class=\"tg-031e\">{ROOMNAME}</th>\n    <th class=\"tg-031e\">"+ Localisation.LocalisationStrings ["localisation_Domestic_key"] + "</th>\n" +
                    "    <th class=\"tg-031e\">" + Localisation.LocalisationStrings["localisation_Estates_key"] + "</th>\n" +
                    "    <th class=\"tg-031e\">" + Localisation.LocalisationStrings["localisation_Nursing_key"] + "</th>\n" +
                    " <th class=\"tg-031e\">" + Localisation.LocalisationStrings["localisation_Porters_key"] + "</th>\n" +
                    " <th class=\"tg-031e\">" + Localisation.LocalisationStrings["localisation_Beds_key"] + "</th>" +
        "</tr>\n" +
        "{ROWS}" + "</table>";


        /// <summary>
        /// Three-column layout (room, Domestic, Estates) chosen by HideNurcingRectifigations. The
        /// row code drops the Nursing cell for that flag unless IncludeEnvironmentalRectifications
        /// is also set; in that case the Environmental layout is the one chosen.
        /// </summary>
        private string strTableNoNurcing = "<style type=\"text/css\">\n" +
      ".tg  {border-collapse:collapse;border-spacing:0;border-color:#6c6c6c;}\n" +
      ".tg td{font-family:Arial, sans-serif;font-size:14px;padding:20px 40px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#444;background-color:#F4F4F4;text-align: left; padding:25px 5px;}\n" +
      ".tg th{font-family:Arial, sans-serif;text-align: left; font-size:19px;overflow-wrap: break-word;font-weight:bold;padding:25px 5px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#449A39;background-color:#e7e7e7;}\n" +
       ".tg .tg-szh5{font-size:26px}\n" +
      ".tg .tg-i0ck{font-size:20px;background-color:#ffffff;color:#000000}\n" +
      "</style>\n" +
      "<table class=\"tg\" style=\"undefined;table-layout: fixed; width: 100%\">\n" +
      "<colgroup>\n" +
      "<col style=\"width: 50%\">\n" +
      "<col style=\"width: 25%\">\n" +
       "<col style=\"width: 25%\">\n" +
      "</colgroup>\n" +
      "  <tr>\n    <th class=\"tg-031e\">{ROOMNAME}</th>\n    <th class=\"tg-031e\">"+ Localisation.LocalisationStrings["localisation_Domestic_key"] + "</th>\n" +
                  "    <th class=\"tg-031e\">" + Localisation.LocalisationStrings["localisation_Estates_key"] + "</th>\n" +
      "  </tr>\n" +
      "{ROWS}" +
      "</table>";

        //Members
        public WardArea curWardArea { get; set; }

        public int QuestionIndex { get; set; }

        public int curAreaIndex { get; set; }

        public DateTime dueDate { get; set; }

        /// <summary>
        /// Passed with curWardArea.pkWardAreaId and SlotId to look up the audited area in
        /// getTitlesString, so it must be set before that call.
        /// </summary>
        public string AuditType { get; set; }

        /// <summary>
        /// Slot key for the same audited-area lookup; a value with no stored audit makes
        /// getTitlesString return its error marker.
        /// </summary>
        public int SlotId { get; set; }

        public bool IsAndroid { get; set; }

        public int DomainId { get; set; }

        /// <summary>
        /// Unpacks the compressed JSON into curWardArea and reports success. It returns false for a
        /// null array, for data that decompresses to null or empty text, and when decompression or
        /// deserialisation throws. On false, curWardArea keeps whatever value it had, so the report
        /// should not be built after a failure.
        /// </summary>
        public bool SetupData(byte[] curWardAreaCompressed)
        {
            try
            {
                if (curWardAreaCompressed != null)
                {
                    // DecompressByteArray comes from the base class; its result is tested for null
                    // or empty text before any JSON parsing is tried.
                    string curWardAreaString = DecompressByteArray(curWardAreaCompressed);
                    if (!string.IsNullOrEmpty(curWardAreaString))
                    {
                        curWardArea = JsonSerializerHelper.DeserializeObject<WardArea>(curWardAreaString);
                    }
                    else
                    {
                        // Empty decompressed text is treated as failure without calling the
                        // deserialiser.
                        return false;
                    }

                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The exception goes to both insight reporting and the error log and is not
                // rethrown, so callers only see the false result.
                DataManager.Instance.ReportInsights(ex);
                DataManager.Instance.saveErrorLog(ex.Message + " " + ex.StackTrace);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the full HTML report (style block plus table) for curWardArea, or the literal
        /// text {ERROR} when no audited area is stored for it. SetupData must have set curWardArea,
        /// since its key and AreaElements are read without null checks. A FormatException from
        /// Guid.Parse on a malformed image id is not caught and leaves this method; the try blocks
        /// below only cover comment lookups.
        /// </summary>
        public string getTitlesString()
        {
            string strOut = string.Empty;

            // The layout checks run in a fixed order and each match overwrites strTable, so when
            // several flags are set the last match wins. IncludeEnvironmentalRectifications beats
            // HideNurcingRectifigations, which beats NursingRectificationsOnly, and so on back to
            // SixRectifications. The row code below picks its cells from the same flags
            // separately, so any change here must be mirrored there.
            if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.SixRectifications))
            {
                strTable = strTableFiveRectification;
            }
            if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.FiveRectifications))
            {
                strTable = strTableFiveSERectification;
            }
            if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.DomesticRectificationsOnly))
            {
                strTable = strTableQuatalin;
            }
            if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.NursingRectificationsOnly))
            {
                strTable = strTableNursingOnly;
            }
            if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.HideNurcingRectifigations))
            {
                strTable = strTableNoNurcing;
            }
            if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.IncludeEnvironmentalRectifications))
            {
                // Replace returns a new string, so the field template keeps its placeholder and
                // the substitution is redone on every call.
                strTable = strTableEnvironmental.Replace("{FOURTHRECTNAME}", Localisation.LocalisationStrings["localisation_Environmental_key"]);
            }
          
            // Looks up the stored audit answers for this area, audit type and slot. The template
            // has already been chosen even when this returns null.
            AreaAudited dbAreaAudit = DataManager.Instance.getAuditedAreaForWardAreaID(curWardArea.pkWardAreaId, AuditType, SlotId);
            if (dbAreaAudit == null)
            {
                // The marker is returned as ordinary text in place of the table, not thrown.
                return "{ERROR}";
            }
            string tableBody = ""; //Will hold the full table of titles
            // Position in curWardArea.AreaElements for the current item. It counts every
            // non-domain item, enabled or not, so each entry stays paired with the element at the
            // same position. Domain items are filtered out before the loop and never advance it.
            int index = 0;

            // Only entries with IsDomainData false become rows, in the order WardAreaData yields
            // them.
            foreach (var item in dbAreaAudit.WardAreaData.Where(x => x.IsDomainData == false))
            {

                // Collects the td cells of this row; they are wrapped in tr tags only after every
                // cell is added.
                var rowStyle = "";

                //Title Column
                if (!item.bEnabledCell)
                {
                    // A disabled entry produces no row but still advances index. Without this,
                    // every later item would read the actions of the wrong element.
                    index++;
                    continue;
                }

                // The title, and later every action title, comment and image payload, is
                // HTML-encoded before it goes into the cell markup.
                string strTitle = WebUtility.HtmlEncode(item.strTitle);

                // One HTML fragment per department. Each stays empty unless one of its actions is
                // ticked or an image is attached.
                string strTitleDomestics = "";
                string strTitleEstates = "";
                string strTitleNursing = "";
                string strEnrironemtTitle = "";
                string strPortersTitle = "";
                string strBedsTitle = "";

                // Per-department counts of the actions of that type seen so far in this element.
                // The n-th action of a type is matched to btnCheckBoxes[n] of that department's
                // data.
                int nIndexDom = 0, nIndexEst = 0, nIndexNur = 0, nIndexEnv = 0, nIndexPorters = 0, nIndexBeds = 0;

                // When AreaElements has no entry at this index, no action lines or department
                // comments are added, though images and the Pass/Fail cells still are.
                if (curWardArea.AreaElements.Length > index)
                {
                    // Type ids are compared as strings, and each branch reads one department's
                    // checkbox data: "1" Domestic, "2" Estates, "3" Nursing, "4" Environmental,
                    // "5" Porters, "6" Beds. A branch is skipped while the item's matching Is...
                    // value is 0 is false, that is when it holds 1; the same value blanks that
                    // department's status cell below.
                    foreach (ActionModel action in curWardArea.AreaElements[index].Element.Action)
                    {
                        if (action.fkActionTypeId == "1" && item.IsDomestic == 0)
                        {
                            // Worked example: actions of types 1, 2, 1 with Domestic checkboxes
                            // [false, true] give one Domestic line, the third action's title. That
                            // action is the second of type 1, so it reads index 1. If the checkbox
                            // list is shorter than the action count, the extra actions add
                            // nothing.
                            if (item.mDomesticData != null && item.mDomesticData.btnCheckBoxes.Count > nIndexDom)
                            {
                                if (item.mDomesticData.btnCheckBoxes[nIndexDom])
                                {
                                    strTitleDomestics += "</br>" + WebUtility.HtmlEncode(action.ActionTitle);
                                }
                            }
                            // The counter advances whether or not the box exists or was ticked,
                            // keeping later actions aligned with their checkbox positions.
                            nIndexDom++;
                        }

                        if (action.fkActionTypeId == "2" && item.IsEstates == 0)
                        {

                            // Estates is the only department with a comment per action, read from
                            // strEstatesComments at the same position as the checkbox.
                            if (item.mEstatesData != null && item.mEstatesData.btnCheckBoxes.Count > nIndexEst)
                            {
                                if (item.mEstatesData != null && item.mEstatesData.btnCheckBoxes[nIndexEst])
                                {
                                    strTitleEstates += "</br>" + WebUtility.HtmlEncode(action.ActionTitle);

                                    // Estate comments
                                    try
                                    {
                                        // A missing or too-short comments collection throws here.
                                        // The exception is logged and the action title is kept
                                        // without a comment.
                                        if (!string.IsNullOrEmpty(item.strEstatesComments[nIndexEst]))
                                        {
                                            strTitleEstates += " - " + WebUtility.HtmlEncode(item.strEstatesComments[nIndexEst]);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        DataManager.Instance.saveErrorLog(ex.Message + ex.StackTrace);
                                        DataManager.Instance.ReportInsights(ex);
                                    }

                                }

                            }
                            nIndexEst++;
                        }

                        // Nursing, Environmental, Porters and Beds follow the Domestic pattern,
                        // each with its own counter, flag and checkbox data.
                        if (action.fkActionTypeId == "3" && item.IsNursing == 0)
                        {
                            if (item.mNursingData != null && item.mNursingData.btnCheckBoxes.Count > nIndexNur)
                            {
                                if (item.mNursingData.btnCheckBoxes[nIndexNur])
                                {
                                    strTitleNursing += "</br>" + WebUtility.HtmlEncode(action.ActionTitle);
                                }
                            }

                            nIndexNur++;
                        }

                        if (action.fkActionTypeId == "4" && item.IsEnvironmental == 0)
                        {
                            if (item.mEnvironmentalData != null && item.mEnvironmentalData.btnCheckBoxes.Count > nIndexEnv)
                            {
                                if (item.mEnvironmentalData.btnCheckBoxes[nIndexEnv])
                                {
                                    strEnrironemtTitle += "</br>" + WebUtility.HtmlEncode(action.ActionTitle);
                                }
                            }

                            nIndexEnv++;
                        }

                        if (action.fkActionTypeId == "5" && item.IsPorters == 0)
                        {
                            if (item.mPortersData != null && item.mPortersData.btnCheckBoxes.Count > nIndexPorters)
                            {
                                if (item.mPortersData.btnCheckBoxes[nIndexPorters])
                                {
                                    strPortersTitle += "</br>" + WebUtility.HtmlEncode(action.ActionTitle);
                                }
                            }

                            nIndexPorters++;
                        }

                        if (action.fkActionTypeId == "6" && item.IsBeds == 0)
                        {
                            if (item.mBedsData != null && item.mBedsData.btnCheckBoxes.Count > nIndexBeds)
                            {
                                if (item.mBedsData.btnCheckBoxes[nIndexBeds])
                                {
                                    strBedsTitle += "</br>" + WebUtility.HtmlEncode(action.ActionTitle);
                                }
                            }

                            nIndexBeds++;
                        }
                    }
                }

                // Domestic Rectifications
                if (!String.IsNullOrEmpty(strTitleDomestics))
                {
                    // The bold heading is added only when actions exist, so the Domestic comment
                    // below appears only if at least one Domestic action was ticked. The heading's
                    // two breaks also count toward the row padding later.
                    strTitleDomestics = "</br></br><b>" + Localisation.LocalisationStrings["localisation_Domestic_key"] + " Rectifications</b>" + strTitleDomestics;

                    // definition comments
                    try
                    {
                        if (!string.IsNullOrEmpty(item.strDomesticComments))
                        {
                            strTitleDomestics += "</br>" + WebUtility.HtmlEncode(item.strDomesticComments);
                        }
                    }
                    catch (Exception ex)
                    {
                        DataManager.Instance.saveErrorLog(ex.Message + ex.StackTrace);
                        DataManager.Instance.ReportInsights(ex);
                    }

                }

                // Nursing Rectifications
                if (!String.IsNullOrEmpty(strTitleNursing))
                {
                    // Heading first, then the single Nursing comment, encoded on its own line.
                    strTitleNursing = "</br></br><b>" + Localisation.LocalisationStrings["localisation_Nursing_key"] + " Rectifications</b>" + strTitleNursing;

                    // definition comments
                    try
                    {
                        if (!string.IsNullOrEmpty(item.strNursingComments))
                        {
                            strTitleNursing += "</br>" + WebUtility.HtmlEncode(item.strNursingComments);
                        }
                    }
                    catch (Exception ex)
                    {
                        DataManager.Instance.saveErrorLog(ex.Message + ex.StackTrace);
                        DataManager.Instance.ReportInsights(ex);
                    }
                }


                 // Environmental Rectifications
                if (!String.IsNullOrEmpty(strEnrironemtTitle))
                {
                    // Environmental, Porters and Beds repeat the heading-plus-comment pattern with
                    // their own localised label and comment field.
                    strEnrironemtTitle = $"</br></br><b>{Localisation.LocalisationStrings["localisation_Environmental_key"]} Rectifications</b>" + strEnrironemtTitle;

                    // definition comments
                    try
                    {
                        if (!string.IsNullOrEmpty(item.strEnvironmentalComments))
                        {
                            strEnrironemtTitle += "</br>" + WebUtility.HtmlEncode(item.strEnvironmentalComments);
                        }
                    }
                    catch (Exception ex)
                    {
                        DataManager.Instance.saveErrorLog(ex.Message + ex.StackTrace);
                        DataManager.Instance.ReportInsights(ex);
                    }
                }

                // Porters Rectifications
                if (!String.IsNullOrEmpty(strPortersTitle))
                {
                    strPortersTitle = $"</br></br><b>{Localisation.LocalisationStrings["localisation_Porters_key"]} Rectifications</b>" + strPortersTitle;

                    // definition comments
                    try
                    {
                        if (!string.IsNullOrEmpty(item.strPortersComments))
                        {
                            strPortersTitle += "</br>" + WebUtility.HtmlEncode(item.strPortersComments);
                        }
                    }
                    catch (Exception ex)
                    {
                        DataManager.Instance.saveErrorLog(ex.Message + ex.StackTrace);
                        DataManager.Instance.ReportInsights(ex);
                    }
                }

                // Beds Rectifications
                if (!String.IsNullOrEmpty(strBedsTitle))
                {
                    strBedsTitle = $"</br></br><b>{Localisation.LocalisationStrings["localisation_Beds_key"]} Rectifications</b>" + strBedsTitle;

                    // definition comments
                    try
                    {
                        if (!string.IsNullOrEmpty(item.strBedsComments))
                        {
                            strBedsTitle += "</br>" + WebUtility.HtmlEncode(item.strBedsComments);
                        }
                    }
                    catch (Exception ex)
                    {
                        DataManager.Instance.saveErrorLog(ex.Message + ex.StackTrace);
                        DataManager.Instance.ReportInsights(ex);
                    }
                }

                // Estates Rectifications
                if (!String.IsNullOrEmpty(strTitleEstates))
                {
                    // Estates gets a heading but no general comment, because its comments were
                    // already attached to each ticked action above.
                    strTitleEstates = "</br></br><b>" + Localisation.LocalisationStrings["localisation_Estates_key"] + " Rectifications</b>" + strTitleEstates;
                }

                // Fixed display size in pixels for every evidence image, whatever the stored
                // image's own dimensions.
                int ScaleImgWidth = 460;
                int ScaleImgHeight = 320;


                // Domestic Images
                if (item.imgDomestic != null && item.imgDomestic.Any())
                {
                    // Images are appended after the same department's heading and comment. They
                    // are added even when no action was ticked, and then appear without a heading.
                    foreach (string img in item.imgDomestic)
                    {
                        if (!String.IsNullOrEmpty(img))
                        {
                            // Guid.Parse throws FormatException for a non-empty id that is not a
                            // GUID. Nothing here catches it, so one bad id ends the whole report.
                            Guid imgGuid = Guid.Parse(img);
                            ImageEvidence imgEvi = DataManager.Instance.GetImageEvidence(imgGuid);

                            // The stored data follows a data URI prefix that declares base64 PNG.
                            // It is HTML-encoded because it sits inside a double-quoted src
                            // attribute.
                            strTitleDomestics += "</br></br><img src=\"" + string.Format("{0}{1}", "data:image/png;base64, ", WebUtility.HtmlEncode(imgEvi.Data)) + "\"height=\"" + ScaleImgHeight.ToString() + "\" width=\"" + ScaleImgWidth.ToString() + "\">";

                        }

                    }

                }


                // Estates Images
                if (item.imgEstates != null && item.imgEstates.Any())
                {
                    // Each department repeats this image loop into its own fragment, so a change
                    // to one loop has to be repeated in all six.
                    foreach (string img in item.imgEstates)
                    {
                        if (!String.IsNullOrEmpty(img))
                        {
                            Guid imgGuid = Guid.Parse(img);
                            ImageEvidence imgEvi = DataManager.Instance.GetImageEvidence(imgGuid);
                            
                            strTitleEstates += "</br></br><img src=\"" + string.Format("{0}{1}", "data:image/png;base64, ", WebUtility.HtmlEncode(imgEvi.Data)) + "\"height=\"" + ScaleImgHeight.ToString() + "\" width=\"" + ScaleImgWidth.ToString() + "\">";

                        }

                    }

                }


                // Nursing Images
                if (item.imgNursing != null && item.imgNursing.Any())
                {
                    foreach (string img in item.imgNursing)
                    {
                        if (!String.IsNullOrEmpty(img))
                        {
                            Guid imgGuid = Guid.Parse(img);
                            ImageEvidence imgEvi = DataManager.Instance.GetImageEvidence(imgGuid);

                            strTitleNursing += "</br></br><img src=\"" + string.Format("{0}{1}", "data:image/png;base64, ", WebUtility.HtmlEncode(imgEvi.Data)) + "\"height=\"" + ScaleImgHeight.ToString() + "\" width=\"" + ScaleImgWidth.ToString() + "\">";

                        }

                    }

                }


                // Environmental Images
                if (item.imgEnvironmental != null && item.imgEnvironmental.Any())
                {
                    foreach (string img in item.imgEnvironmental)
                    {
                        if (!String.IsNullOrEmpty(img))
                        {
                            Guid imgGuid = Guid.Parse(img);
                            ImageEvidence imgEvi = DataManager.Instance.GetImageEvidence(imgGuid);

                            strEnrironemtTitle += "</br></br><img src=\"" + string.Format("{0}{1}", "data:image/png;base64, ", WebUtility.HtmlEncode(imgEvi.Data)) + "\"height=\"" + ScaleImgHeight.ToString() + "\" width=\"" + ScaleImgWidth.ToString() + "\">";

                        }

                    }

                }


                // Porters Images
                if (item.imgPorters != null && item.imgPorters.Any())
                {
                    foreach (string img in item.imgPorters)
                    {
                        if (!String.IsNullOrEmpty(img))
                        {
                            Guid imgGuid = Guid.Parse(img);
                            ImageEvidence imgEvi = DataManager.Instance.GetImageEvidence(imgGuid);

                            strPortersTitle += "</br></br><img src=\"" + string.Format("{0}{1}", "data:image/png;base64, ", WebUtility.HtmlEncode(imgEvi.Data)) + "\"height=\"" + ScaleImgHeight.ToString() + "\" width=\"" + ScaleImgWidth.ToString() + "\">";

                        }

                    }

                }

                // Beds Images
                if (item.imgBeds != null && item.imgBeds.Any())
                {
                    foreach (string img in item.imgBeds)
                    {
                        if (!String.IsNullOrEmpty(img))
                        {
                            Guid imgGuid = Guid.Parse(img);
                            ImageEvidence imgEvi = DataManager.Instance.GetImageEvidence(imgGuid);

                            strBedsTitle += "</br></br><img src=\"" + string.Format("{0}{1}", "data:image/png;base64, ", WebUtility.HtmlEncode(imgEvi.Data)) + "\"height=\"" + ScaleImgHeight.ToString() + "\" width=\"" + ScaleImgWidth.ToString() + "\">";

                        }

                    }

                }


                // Append item rectifications , comments and images
                strTitle = strTitle + strTitleDomestics + strTitleEstates + strTitleNursing + strEnrironemtTitle + strPortersTitle + strBedsTitle;


                // Calculate the lines number for spacing
                var brNumber = Regex.Matches(strTitle, "</br>").Count;
                // Each bool's text, True or False, becomes Fail or Pass, preceded by two tabs, in
                // the Replace calls below.
                var strDomestic = item.bDomesticExpanted.ToString();
                var strEstates = item.bEstatesExpanted.ToString();
                var strNursing = item.bNursingExpanted.ToString();
                var strEnrironmentNursing = item.bEnvironmentalExpanted.ToString();
                var strPortersNursing = item.bPortersExpanted.ToString();
                var strBedsNursing = item.bBedsExpanted.ToString();

                // A department whose Is... value is 1 shows an empty status cell, matching the
                // rectification branches above that skip the same department.
                if (item.IsEstates == 1)
                    strEstates = "";

                if (item.IsDomestic == 1)
                    strDomestic = "";

                if (item.IsNursing == 1)
                    strNursing = "";

                if (item.IsEnvironmental == 1)
                    strEnrironmentNursing = "";

                if (item.IsPorters == 1)
                    strPortersNursing = "";

                if (item.IsBeds == 1)
                    strBedsNursing = "";

                // Replace works on the bool's text, so a status emptied above stays empty. For
                // example, bEstatesExpanted true yields two tabs followed by Fail.
                strDomestic = strDomestic.Replace("True", "\t\tFail").Replace("False", "\t\tPass");
                strEstates = strEstates.Replace("True", "\t\tFail").Replace("False", "\t\tPass");
                strNursing = strNursing.Replace("True", "\t\tFail").Replace("False", "\t\tPass");
                strEnrironmentNursing = strEnrironmentNursing.Replace("True", "\t\tFail").Replace("False", "\t\tPass");
                strPortersNursing = strPortersNursing.Replace("True", "\t\tFail").Replace("False", "\t\tPass");
                strBedsNursing = strBedsNursing.Replace("True", "\t\tFail").Replace("False", "\t\tPass");

                // Each status cell gets as many </br> tags as the title cell contains, so every
                // cell in the row carries the same number of line breaks. Example: a Domestic
                // heading (two breaks) plus one ticked action (one break) gives brNumber 3, so
                // Pass becomes two tabs, Pass and three breaks. Empty statuses are padded too.
                for (int i = 0; i < brNumber; i++)
                {
                    strDomestic += "</br>";
                    strEstates += "</br>";
                    strNursing += "</br>";
                    strEnrironmentNursing += "</br>";
                    strPortersNursing += "</br>";
                    strBedsNursing += "</br>";
                }


                // Append all titles
                rowStyle += strRow.Replace("{TITLE}", strTitle);
                // The second column holds Nursing under NursingRectificationsOnly, matching that
                // layout's only department header, and Domestic in every other layout.
                if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.NursingRectificationsOnly))
                {
                    rowStyle += strRow.Replace("{TITLE}", strNursing);
                }
                else
                {
                    rowStyle += strRow.Replace("{TITLE}", strDomestic);
                }


                // SixRectifications adds the five remaining departments in header order,
                // Environmental included, for seven cells in the seven-column layout.
                // NursingRectificationsOnly suppresses this block even when both flags are set.
                if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.SixRectifications) && !DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.NursingRectificationsOnly))
                {
                    rowStyle += strRow.Replace("{TITLE}", strEstates);
                    rowStyle += strRow.Replace("{TITLE}", strNursing);

                    rowStyle += strRow.Replace("{TITLE}", strEnrironmentNursing);

                    rowStyle += strRow.Replace("{TITLE}", strPortersNursing);

                    rowStyle += strRow.Replace("{TITLE}", strBedsNursing);
                }

                // This if/else is separate from the SixRectifications block above. When
                // FiveRectifications is absent, the else branch still runs, but it adds no cells
                // when SixRectifications is set.
                if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.FiveRectifications) && !DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.NursingRectificationsOnly))
                {
                    // FiveRectifications adds four cells and leaves out Environmental, matching
                    // the six-column layout.
                    rowStyle += strRow.Replace("{TITLE}", strEstates);
                    rowStyle += strRow.Replace("{TITLE}", strNursing);

                    rowStyle += strRow.Replace("{TITLE}", strPortersNursing);

                    rowStyle += strRow.Replace("{TITLE}", strBedsNursing);
                }
                else
                {
                    // Rows for the default, HideNurcingRectifigations and
                    // IncludeEnvironmentalRectifications layouts are built here. Rows under
                    // DomesticRectificationsOnly or NursingRectificationsOnly stop at two cells.
                    // Cell counts: default 4, hidden nursing 3, environmental 5.
                    if (!DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.DomesticRectificationsOnly) && !DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.SixRectifications) && !DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.NursingRectificationsOnly))
                    {
                        rowStyle += strRow.Replace("{TITLE}", strEstates);
                        // Nursing is kept when IncludeEnvironmentalRectifications is set because
                        // that flag's layout, checked last above, has a Nursing header even if
                        // nursing is hidden.
                        if (!DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.HideNurcingRectifigations) || DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.IncludeEnvironmentalRectifications))
                            rowStyle += strRow.Replace("{TITLE}", strNursing);

                        if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.IncludeEnvironmentalRectifications))
                        {
                            rowStyle += strRow.Replace("{TITLE}", strEnrironmentNursing);
                        }
                    }
                }

                // Each enabled item becomes exactly one table row.
                string oneResultRow = "<tr>\n" + rowStyle + "</tr>\n";
                tableBody += oneResultRow;
                // index advances once per processed item, mirroring the disabled-item path above.
                index++;
            } //End of foreach

            //Return end here
            strOut = strTable.Replace("{ROWS}", tableBody).Replace("{ROOMNAME}", WebUtility.HtmlEncode(curWardArea.areaName + " " + curWardArea.roomCode));

            // {ROWS} is filled before {ROOMNAME}. The area name and room code are joined with one
            // space and encoded. With no enabled items the table keeps only its header row.
            return strOut;
        }

        /// <summary>
        /// Shifts the header path one step left and puts this room in the last slot. Entries 3 and
        /// 4 move to 2 and 3 before 4 is overwritten, so the order of these assignments matters.
        /// Example: slots 2 to 4 holding A, B, C become B, C, "Room: 12 - Ward". Needs at least
        /// five entries and curWardArea set; entries 0 and 1 are untouched.
        /// </summary>
        public void setHeaderPath()
        {
            DataManager.Instance.mCache.headerParams[2] = DataManager.Instance.mCache.headerParams[3];
            DataManager.Instance.mCache.headerParams[3] = DataManager.Instance.mCache.headerParams[4];
            DataManager.Instance.mCache.headerParams[4] = "Room: " + curWardArea.roomCode + " - " + curWardArea.areaName;
        }
    }
}
