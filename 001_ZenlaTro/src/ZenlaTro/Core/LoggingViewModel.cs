/*
 * Shows and clears one of two local log stores, chosen by loggingIndex: 0 selects failed audits
 * and 1 selects error logs. getLogData fills LogData from DataManager, and cleanAndReload deletes
 * the selected store before refilling it. htmlEmail turns the loaded entries into an HTML table.
 */
using System;
using System.Collections.Generic;
namespace ZenlaTro.Core
{
    public class LoggingViewModel
    {
        public List<DBMetaData> LogData;
        /// <summary>
        /// Any value other than 0 or 1 makes getLogData leave an empty list and makes
        /// cleanAndReload delete nothing.
        /// </summary>
        public int loggingIndex {
            get;
            set;
        }
        public LoggingViewModel()
        {
            
        }
        /// <summary>
        /// The store is deleted before the reload, so the reload shows it emptied.
        /// </summary>
        public void cleanAndReload(){
            

            if (loggingIndex == 0) {
                DataManager.Instance.deleteAllFailedAudits();
            } else if (loggingIndex == 1) {
                DataManager.Instance.deleteAllErrorLogs();
            }

            getLogData();



        }
        public void getLogData(){
            LogData = new List<DBMetaData>();
            if(loggingIndex == 0){
                LogData = DataManager.Instance.getFailedAudits();
            return;
            }

            if(loggingIndex == 1){
                LogData = DataManager.Instance.getErrorLogs();
                return;
            }
        }
        /// <summary>
        /// Slot 0 gets the title followed by " Version v" and the version, so "2.3" ends in "
        /// Version v2.3". Slots 1 to 5 are blanked.
        /// </summary>
        public void setHeaderPath(string version){
            DataManager.Instance.mCache.headerParams[0] = ZenlaTro.Core.AppConfigurations.ApplicationTitle +  "" + " Version v"+version;
            DataManager.Instance.mCache.headerParams[1] = "";
            DataManager.Instance.mCache.headerParams[2] = "";
            DataManager.Instance.mCache.headerParams[3] = "";
            DataManager.Instance.mCache.headerParams[4] = "";
            DataManager.Instance.mCache.headerParams[5] = "";
        }
        /// <summary>
        /// Returns null until getLogData has run. Otherwise it returns a style block and a
        /// Date/Data table with one row per entry in LogData order, or just the header row when
        /// LogData is empty.
        /// </summary>
        public string htmlEmail(){
            if (LogData == null) {
                return null;
            }
               	        
            string rtrnString = "<style type=\"text/css\">.tg  {border-collapse:collapse;border-spacing:0;border-color:#6c6c6c;}"+
            ".tg td{font-family:Arial, sans-serif;font-size:14px;padding:20px 40px;border-style:solid;border-width:0px;"+
            "overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#444;background-color:#F4F4F4;}.tg th{font-family:Arial, sans-serif;text-align: left;font-size:20px;font-weight:bold;padding:20px 20px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#449A39;background-color:#e7e7e7;}.tg .tg-szh5{font-size:26px}.tg .tg-i0ck{font-size:20px;background-color:#ffffff;color:#000000}</style>"+
               	        "<table class=\"tg\" style=\"undefined;table-layout: fixed; width: 100%\"><colgroup><col style=\"width: 40%\"><col style=\"width: 60%\"></colgroup><tr><th class=\"tg-031e\">Date</th><th class=\"tg-031e\">Data</th></tr>";

            foreach (var item in LogData)
            {
                rtrnString = rtrnString + "<tr><td class=\"tg-031e\">"+item.Date+"</td><td class=\"tg-031e\">"+item.Data+"</td></tr>";
            }
                  
               	        		
            
            rtrnString += "</table>";

                   return rtrnString;

        }
    }
}
