/*
 * Holds per-session state for the app. Lists marked JsonIgnore stay out of Json.NET output, while
 * mCellsData, mWards and the public properties are written and read back.
 * PreventNullReferenceException gives most collection fields fresh empty instances and gives
 * headerParams nine slots, so code that reads them afterwards does not meet null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZenlaTro.Core
{
        #pragma warning disable 612, 618
        public class CasheHelper
        {
            [JsonIgnore]
            public List<object> mHierarchy;
            [JsonIgnore]
            public List<object> mObjectCounts;
            [JsonIgnore]
            public List<object> mRandomAreas;
            [Obsolete]
            public List<object> mWards;
            [JsonIgnore]
            public List<object> mNonScheduled;
            [JsonIgnore]
            public List<object> mValidation;
            [JsonIgnore]
            public List<object> mDomains;


            public List<RoomQuestionnaireParams> mCellsData;
            public User mUser { get; set; }
            public List<string> headerParams { get; set; }
            public Dictionary<string, string> CurrentDrillDown { get; set; }
            public string BoardName { get; set; }
            public AreaAudited newRoomAudited { get; set; }
            public bool newWardAudited { get; set; }
            public bool newWardSignedOff { get; set; }
            public bool BackToSynchronise { get; set; }
            public bool forceRedownlaod { get; set; }
            public bool HasOneZone { get; set; }
            /// <summary>
            /// Assigns new instances rather than clearing, so anything these fields held is
            /// dropped. mHierarchy, mWards, mDomains, mUser and the scalar properties are left as
            /// they were.
            /// </summary>
            public void PreventNullReferenceException()
            {
                mObjectCounts = new List<object>();
                mRandomAreas = new List<object>();
                mNonScheduled = new List<object>();
                mValidation = new List<object>();
                CurrentDrillDown = new Dictionary<string, string>();
                mCellsData = new List<RoomQuestionnaireParams>();
                headerParams = new List<string>();
                // The nine empty strings give headerParams indices 0 to 8, so code can assign
                // headerParams[n] by index without an ArgumentOutOfRangeException.
                headerParams.Add("");
                headerParams.Add("");
                headerParams.Add("");
                headerParams.Add("");
                headerParams.Add("");
                headerParams.Add("");
                headerParams.Add("");
                headerParams.Add("");
                headerParams.Add("");
            }

        }
}
