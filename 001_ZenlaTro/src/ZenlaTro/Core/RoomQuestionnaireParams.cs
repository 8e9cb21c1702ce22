/*
 * Holds one audit question's state for a room. The question constructor builds it from
 * QuestionTextValues, creating an ActionsCheckBoxes group for each rectification domain that
 * DBConstants.AppFlags turns on and copying the per-domain flags and scores. Each domain has
 * actual and total score getters that return the element weight, Likehood times Severity, or 0.
 * Which one they return depends on bEnabledCell, the domain's expanded flag and its Is flag.
 * Dispose releases the checkbox groups and clears the text and image references.
 */
using System;
using System.Collections.Generic;
using ZenlaTro.Core.Models;

namespace ZenlaTro.Core
{
    public class RoomQuestionnaireParams : IDisposable
    {
        public bool IsDomainData { get; set; }
        // defines environs expanded or not
        public bool bItemDescriptionExpanted { get; set; }
        public bool bDomesticExpanted { get; set; }
        public bool bNursingExpanted { get; set; }
        public bool bEstatesExpanted { get; set; }
        public bool bEnvironmentalExpanted { get; set; }
        public bool bPortersExpanted { get; set; }
        public bool bBedsExpanted { get; set; }
        /// <summary>
        /// Set from Active == 1 in the question constructor; when false every score getter returns
        /// 0 without reading ScoreParams.
        /// </summary>
        public bool bEnabledCell { get; set; }
        public string strTitle { get; set; }
        public string strDescription { get; set; }
        public string VersionID { get; set; }
        public string pkElementId { get; set; }
        /// <summary>
        /// The domestic group is built for every question; the other five groups stay null unless
        /// the app flags create them, so check for null before use.
        /// </summary>
        public ActionsCheckBoxes mDomesticData { get; set; }
        public ActionsCheckBoxes mEstatesData { get; set; }
        public ActionsCheckBoxes mNursingData { get; set; }
        public ActionsCheckBoxes mEnvironmentalData { get; set; }
        public ActionsCheckBoxes mPortersData { get; set; }
        public ActionsCheckBoxes mBedsData { get; set; }

        /// <summary>
        /// A value of 0 lets the domain's element weight count toward its scores; any other value
        /// makes both its actual and total scores 0, unless an actual-score overload is told to
        /// skip the check.
        /// </summary>
        public int IsDomestic { get; set; }
        public int IsEstates { get; set; }
        public int IsNursing { get; set; }
        public int IsEnvironmental { get; set; }
        public int IsPorters { get; set; }
        public int IsBeds { get; set; }

        public string strDomesticComments { get; set; }
        public string strNursingComments { get; set; }
        /// <summary>
        /// A public field, not a property; the question constructor fills it with one empty string
        /// per estates text value, and the parameterless constructor leaves it null.
        /// </summary>
        public List<string> strEstatesComments;
        public string strEnvironmentalComments { get; set; }
        public string strPortersComments { get; set; }
        public string strBedsComments { get; set; }

        /// <summary>
        /// The question constructor sets all six image lists to null.
        /// </summary>
        public List<String> imgDomestic { get; set; }
        public List<String> imgEstates { get; set; }
        public List<String> imgNursing { get; set; }
        public List<String> imgEnvironmental { get; set; }
        public List<String> imgPorters { get; set; }
        public List<String> imgBeds { get; set; }

        public bool IsActionsCompleted { get; set; }
        public DateTime auditStartTime { get; set; }
        public DateTime auditEndTime { get; set; }

        /// <summary>
        /// Likelihood and severity arrive as strings and are parsed again on every score call.
        /// </summary>
        public RoomScoresParams ScoreParams { get; set; }

        public SignOffData SignOff { get; set; }

        /// <summary>
        /// Disposes and nulls each checkbox group that exists; a second call finds them null and
        /// disposes nothing. Flags, ScoreParams, SignOff and the audit times are left as they are.
        /// </summary>
        public void Dispose()
        {
            strTitle = strDescription = VersionID = pkElementId = strDomesticComments = strNursingComments = strEnvironmentalComments = strPortersComments = strBedsComments = null;
            imgDomestic = imgEstates = imgNursing = imgEnvironmental = imgPorters = imgBeds = null;
            if (mDomesticData != null)
            {
                mDomesticData.Dispose();
            }
            mDomesticData = null;
            if (mEstatesData != null)
            {
                mEstatesData.Dispose();
            }
            mEstatesData = null;
            if (mNursingData != null)
            {
                mNursingData.Dispose();
            }
            mNursingData = null;
            if (mEnvironmentalData != null)
            {
                mEnvironmentalData.Dispose();
            }
            mEnvironmentalData = null;
            if (mPortersData != null)
            {
                mPortersData.Dispose();
            }
            mPortersData = null;
            if (mBedsData != null)
            {
                mBedsData.Dispose();
            }
            mBedsData = null;
            strEstatesComments = null;
        }

        public RoomQuestionnaireParams()
        {
        }
        public RoomQuestionnaireParams(QuestionTextValues inputQuestionParams)
        {
            bEnabledCell = (inputQuestionParams.Active == 1);
            pkElementId = inputQuestionParams.pkElementId;
            VersionID = inputQuestionParams.VersionID;
            bDomesticExpanted = false;
            bNursingExpanted = false;
            bEstatesExpanted = false;
            bEnvironmentalExpanted = false;
            bPortersExpanted = false;
            bBedsExpanted = false;

            strTitle = inputQuestionParams.QuestionName;
            strDescription = inputQuestionParams.QuestionDescription;
            imgDomestic = imgEstates = imgNursing = imgEnvironmental = imgPorters = imgBeds = null;

            // Domestic actions are built in every configuration; DomesticRectificationsOnly stops
            // after this and leaves the other five groups null.
            mDomesticData = new ActionsCheckBoxes(inputQuestionParams.lstDomesticTextValues, inputQuestionParams.lstDomesticActionIDValues);

            if (!DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.DomesticRectificationsOnly))
            {
                mEstatesData = new ActionsCheckBoxes(inputQuestionParams.lstEstatesTextValues, inputQuestionParams.lstEstatesActionIDValues);
                mNursingData = new ActionsCheckBoxes(inputQuestionParams.lstNursingTextValues, inputQuestionParams.lstNursingActionIDValues);

                // SixRectifications adds environmental, porters and beds groups on top of estates
                // and nursing.
                if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.SixRectifications))
                {
                    mEnvironmentalData = new ActionsCheckBoxes(inputQuestionParams.lstEnvironmentalTextValues, inputQuestionParams.lstEnvironmentalActionIDValues);
                    IsEnvironmental = inputQuestionParams.IsEnvironmental;

                    mPortersData = new ActionsCheckBoxes(inputQuestionParams.lstPortersTextValues, inputQuestionParams.lstPortersActionIDValues);
                    IsPorters = inputQuestionParams.IsPorters;

                    mBedsData = new ActionsCheckBoxes(inputQuestionParams.lstBedsTextValues, inputQuestionParams.lstBedsActionIDValues);
                    IsBeds = inputQuestionParams.IsBeds;

                }
                // FiveRectifications builds environmental and porters but no beds group. The else
                // below pairs with this test, so IncludeEnvironmentalRectifications is checked
                // whenever FiveRectifications is clear, even with SixRectifications set, and then
                // rebuilds the environmental group.
                if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.FiveRectifications))
                {

                    mEnvironmentalData = new ActionsCheckBoxes(inputQuestionParams.lstEnvironmentalTextValues, inputQuestionParams.lstEnvironmentalActionIDValues);
                    IsEnvironmental = inputQuestionParams.IsEnvironmental;

                    mPortersData = new ActionsCheckBoxes(inputQuestionParams.lstPortersTextValues, inputQuestionParams.lstPortersActionIDValues);
                    IsPorters = inputQuestionParams.IsPorters;

                    IsBeds = inputQuestionParams.IsBeds;

                }

                else if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.IncludeEnvironmentalRectifications))
                {
                    mEnvironmentalData = new ActionsCheckBoxes(inputQuestionParams.lstEnvironmentalTextValues, inputQuestionParams.lstEnvironmentalActionIDValues);
                    IsEnvironmental = inputQuestionParams.IsEnvironmental;
                }
            }


            // All six flags are copied here for every configuration, including domains whose
            // checkbox group was not built, so the values set inside the branches above end up the
            // same.
            IsEstates = inputQuestionParams.IsEstates;
            IsNursing = inputQuestionParams.IsNursing;
            IsDomestic = inputQuestionParams.IsDomestic;
            IsEnvironmental = inputQuestionParams.IsEnvironmental;
            IsPorters = inputQuestionParams.IsPorters;
            IsBeds = inputQuestionParams.IsBeds;

            ScoreParams = inputQuestionParams.RoomScores;

            strEstatesComments = new List<string>();

            // lstEstatesTextValues is read even in DomesticRectificationsOnly mode, so it must not
            // be null; with 3 estates texts the comment list starts as three empty strings.
            for (int x = 0; x < inputQuestionParams.lstEstatesTextValues.Count; x++)
            {
                strEstatesComments.Add("");
            }
        }

        public double getElementWeight()
        {
            if (!bEnabledCell)
            {
                return 0;
            }
            return Convert.ToDouble(ScoreParams.Likehood) * Convert.ToDouble(ScoreParams.Severity);
        }
        /// <summary>
        /// Counts the weight only when the element is enabled, the domestic section is not expanded
        /// and IsDomestic is 0; weight 12 with bDomesticExpanted true gives 0.
        /// </summary>
        public double getDomesticActualScore()
        {
            if (!bEnabledCell)
            {
                return 0;
            }

            if ((!bDomesticExpanted) & (IsDomestic == 0))
            {
                return Convert.ToDouble(ScoreParams.Likehood) * Convert.ToDouble(ScoreParams.Severity);
            }

            return 0;
        }
        /// <summary>
        /// With skipIsDomestic true, the IsDomestic flag is bypassed; a disabled element still
        /// scores 0.
        /// </summary>
        public double getDomesticActualScore(bool skipIsDomestic)
        {
            // Passing false gives exactly the parameterless overload's result.
            if (!skipIsDomestic)
            {
                return getDomesticActualScore();
            }

            if (bEnabledCell && !bDomesticExpanted)
            {
                return Convert.ToDouble(ScoreParams.Likehood) * Convert.ToDouble(ScoreParams.Severity);
            }
            return 0;
        }
        /// <summary>
        /// Unlike the actual score this ignores bDomesticExpanted, so actual never exceeds total:
        /// with Likehood "2", Severity "5", IsDomestic 0 and the section expanded, total is 10 and
        /// actual is 0.
        /// </summary>
        public double getDomesticTotalScore()
        {
            if (!bEnabledCell)
            {
                return 0;
            }

            if ((IsDomestic == 0))
            {
                return Convert.ToDouble(ScoreParams.Likehood) * Convert.ToDouble(ScoreParams.Severity);
            }

            return 0;
        }

        /// <summary>
        /// Same rule as the domestic actual score, using bEstatesExpanted and IsEstates; IsEstates
        /// 1 gives 0 even when the section is collapsed.
        /// </summary>
        public double getEstatesActualScore()
        {
            if (!bEnabledCell)
            {
                return 0;
            }

            if ((!bEstatesExpanted) & (IsEstates == 0))
            {
                return Convert.ToDouble(ScoreParams.Likehood) * Convert.ToDouble(ScoreParams.Severity);
            }

            return 0;
        }
        /// <summary>
        /// With skipIsEstates true only bEnabledCell and bEstatesExpanted decide; false defers to
        /// the parameterless overload.
        /// </summary>
        public double getEstatesActualScore(bool skipIsEstates)
        {
            if (!skipIsEstates)
            {
                return getEstatesActualScore();
            }

            if (bEnabledCell && !bEstatesExpanted)
            {
                return Convert.ToDouble(ScoreParams.Likehood) * Convert.ToDouble(ScoreParams.Severity);
            }
            return 0;
        }

        /// <summary>
        /// Ignores bEstatesExpanted, so an enabled element with IsEstates 0 yields the full weight.
        /// </summary>
        public double getEstatesTotalScore()
        {
            if (!bEnabledCell)
            {
                return 0;
            }

            if (IsEstates == 0)
            {
                return Convert.ToDouble(ScoreParams.Likehood) * Convert.ToDouble(ScoreParams.Severity);
            }

            return 0;
        }

        /// <summary>
        /// Nursing counterpart of the domestic actual score, gated by bNursingExpanted and
        /// IsNursing.
        /// </summary>
        public double getNursingActualScore()
        {
            if (!bEnabledCell)
            {
                return 0;
            }

            if ((!bNursingExpanted) & (IsNursing == 0))
            {
                return Convert.ToDouble(ScoreParams.Likehood) * Convert.ToDouble(ScoreParams.Severity);
            }

            return 0;
        }
        /// <summary>
        /// Skipping IsNursing means an element whose IsNursing is non-zero still scores its weight
        /// when enabled and collapsed.
        /// </summary>
        public double getNursingActualScore(bool skipIsNursing)
        {
            if (!skipIsNursing)
            {
                return getNursingActualScore();
            }

            if (bEnabledCell && !bNursingExpanted)
            {
                return Convert.ToDouble(ScoreParams.Likehood) * Convert.ToDouble(ScoreParams.Severity);
            }
            return 0;
        }

        /// <summary>
        /// Full weight when enabled and IsNursing is 0, whatever the section's expanded state.
        /// </summary>
        public double getNursingTotalScore()
        {
            if (!bEnabledCell)
            {
                return 0;
            }

            if (IsNursing == 0)
            {
                return Convert.ToDouble(ScoreParams.Likehood) * Convert.ToDouble(ScoreParams.Severity);
            }

            return 0;
        }

        /// <summary>
        /// IsEnvironmental is copied in every configuration, so this can return the weight even
        /// when no environmental checkbox group was built.
        /// </summary>
        public double getEnvironmentalActualScore()
        {
            if (!bEnabledCell)
            {
                return 0;
            }

            if ((!bEnvironmentalExpanted) & (IsEnvironmental == 0))
            {
                return Convert.ToDouble(ScoreParams.Likehood) * Convert.ToDouble(ScoreParams.Severity);
            }

            return 0;
        }
        /// <summary>
        /// True skips IsEnvironmental; only the enabled and expanded flags decide.
        /// </summary>
        public double getEnvironmentalActualScore(bool skipIsEnvironmental)
        {

            if (!skipIsEnvironmental)
            {
                return getEnvironmentalActualScore();
            }


            if (bEnabledCell && !bEnvironmentalExpanted)
            {
                return Convert.ToDouble(ScoreParams.Likehood) * Convert.ToDouble(ScoreParams.Severity);
            }

            return 0;
        }
        /// <summary>
        /// Expanded state plays no part; IsEnvironmental 0 on an enabled element yields the weight.
        /// </summary>
        public double getEnvironmentalTotalScore()
        {
            if (!bEnabledCell)
            {
                return 0;
            }

            if ((IsEnvironmental == 0))
            {
                return Convert.ToDouble(ScoreParams.Likehood) * Convert.ToDouble(ScoreParams.Severity);
            }

            return 0;
        }

        /// <summary>
        /// Porters counterpart: the weight only when enabled, bPortersExpanted is false and
        /// IsPorters is 0.
        /// </summary>
        public double getPortersActualScore()
        {
            if (!bEnabledCell)
            {
                return 0;
            }

            if ((!bPortersExpanted) & (IsPorters == 0))
            {
                return Convert.ToDouble(ScoreParams.Likehood) * Convert.ToDouble(ScoreParams.Severity);
            }

            return 0;
        }
        /// <summary>
        /// skipNotPorters true ignores IsPorters; false defers to the parameterless overload.
        /// </summary>
        public double getPortersActualScore(bool skipNotPorters)
        {
            if (!skipNotPorters)
            {
                return getPortersActualScore();
            }

            if (bEnabledCell && !bPortersExpanted)
            {
                return Convert.ToDouble(ScoreParams.Likehood) * Convert.ToDouble(ScoreParams.Severity);
            }
            return 0;
        }
        /// <summary>
        /// Ignores bPortersExpanted; returns 0 when disabled or when IsPorters is non-zero.
        /// </summary>
        public double getPortersTotalScore()
        {
            if (!bEnabledCell)
            {
                return 0;
            }

            if ((IsPorters == 0))
            {
                return Convert.ToDouble(ScoreParams.Likehood) * Convert.ToDouble(ScoreParams.Severity);
            }

            return 0;
        }

        /// <summary>
        /// Beds scoring still applies under FiveRectifications, since IsBeds is copied there even
        /// though no beds checkbox group is built.
        /// </summary>
        public double getBedsActualScore()
        {
            if (!bEnabledCell)
            {
                return 0;
            }

            if ((!bBedsExpanted) & (IsBeds == 0))
            {
                return Convert.ToDouble(ScoreParams.Likehood) * Convert.ToDouble(ScoreParams.Severity);
            }

            return 0;
        }
        /// <summary>
        /// With skipNotBeds true, an enabled, collapsed element scores its weight whatever IsBeds
        /// holds.
        /// </summary>
        public double getBedsActualScore(bool skipNotBeds)
        {
            if (!skipNotBeds)
            {
                return getBedsActualScore();
            }

            if (bEnabledCell && !bBedsExpanted)
            {
                return Convert.ToDouble(ScoreParams.Likehood) * Convert.ToDouble(ScoreParams.Severity);
            }
            return 0;
        }

        /// <summary>
        /// Weight when enabled and IsBeds is 0, regardless of bBedsExpanted.
        /// </summary>
        public double getBedsTotalScore()
        {
            if (!bEnabledCell)
            {
                return 0;
            }

            if ((IsBeds == 0))
            {
                return Convert.ToDouble(ScoreParams.Likehood) * Convert.ToDouble(ScoreParams.Severity);
            }

            return 0;
        }
    }

    public class RoomScoresParams
    {
        public string Likehood { get; set; }

        public string Severity { get; set; }

        public RoomScoresParams()
        {          
        }

        public RoomScoresParams(string inputLikehood, string inputSeverity)
        {
            Likehood = inputLikehood;
            Severity = inputSeverity;
        }
    }

}
