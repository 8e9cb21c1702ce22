/*
 * Holds the app's build configuration in mutable static fields and switches it between customer
 * builds. A caller picks a build in one of two ways: SetActiveBuildFromURL matches a name and then
 * applies it, or the caller assigns CurrentBuild and calls setCurrentBuildConfigData directly.
 * That method overwrites only the fields its branch names and keeps every other field as the
 * initializers or an earlier call left it. It then gives the new flag list to DBConstants and
 * calls Localisation.SetupLocalisation. GeteCAMBuildFromConfigKey only translates a key into a
 * build, and setTrustName fills the DataManager cache's header list and board name from a numeric
 * id.
 */
namespace ZenlaTro.Core
{
    using System.Collections.Generic;

    /// <summary>
    /// Every member is static, so one configuration is shared by the whole process, and each reader
    /// sees whatever the last applied build left behind.
    /// </summary>
    public static class AppConfigurations
    {

        /// <summary>
        /// Selects which rectification wording set is used. Only the Ixrotro and Dorlezo builds
        /// change it away from its initial Default.
        /// </summary>
        public enum eCAMRectificationLocalization
        {
            /// <summary>
            /// The values are explicit, and Default is 4 rather than 0. So
            /// default(eCAMRectificationLocalization), or a zero cast to this type, gives Ixrotro,
            /// not Default.
            /// </summary>
            Ixrotro = 0,
            Dortarel = 1,
            VelsaVel = 2,
            Domains = 3,
            Default = 4,
            Cymedor = 5,
            Dorlezo = 6
        }

        /// <summary>
        /// setCurrentBuildConfigData sets this to false at the start of every call, along with
        /// PseudoLogin and ForceFullUserAccess. A true value set before a build is applied
        /// therefore does not survive it.
        /// </summary>
        public static bool SimulateOffline = false;

        public static bool PseudoLogin = false;

        public static bool ForceFullUserAccess = false;

        /// <summary>
        /// Unlike the three fields above it, no shown method resets or assigns this. It keeps
        /// whatever value it had across build changes.
        /// </summary>
        public static bool SkipWardCountForSignOff = false;

        public enum eCAMBuild
        {
            /// <summary>
            /// Appstore is 0, so default(eCAMBuild) and the CurrentBuild initializer agree.
            /// </summary>
            Appstore = 0,
            ZenlaTroDev = 1,
            ObraviaDemo = 2,
            Ellanix = 3,
            Quabeto = 4,
            RenraliaDemo = 5,
            LANRINIXDemo = 6,
            BRIRETOR = 7,
            Zallero = 8,
            Dorlezo = 9,
            TheZenrolio = 10,
            Zaldenia_And_Tellato = 11,
            Zaldenia_Community = 12,
            VellaNo = 13,
            Zalbetor = 14,
            Norvizo = 15,
            DomesticDemo = 16,
            DomesticDev = 17,
            DomesticDev2 = 18,
            CountyDratevo = 19,
            CountyDratevoDemo = 20,
            NorthRenletia = 21,
            NorthJalberelDemo = 22,
            NorthJalberel = 23,
            PelvevexDemo = 24,
            CymedorDemo = 25,
            Cymedor = 26,
            Ixrotro = 27,
            Pelvevex = 28,
            /// <summary>
            /// QualeNo, QualeNoDemo, RalroTia, DalraRen and DalraRenDemo have no branch in
            /// setCurrentBuildConfigData and no name in either lookup method. Applying one of them
            /// changes only the three debug flags, and it republishes the flag list left by the
            /// previous build.
            /// </summary>
            QualeNo = 29,
            QualeNoDemo = 30,
            RalroTia = 31,
            DalraRen = 32,
            DalraRenDemo = 33,
            /// <summary>
            /// -1 is the not-found value that GeteCAMBuildFromConfigKey returns.
            /// setCurrentBuildConfigData has no branch for it, so applying it works like the
            /// unhandled builds above.
            /// </summary>
            _Undefined = -1
        }

        public enum eCAMUpload
        {
            /// <summary>
            /// After a build is applied, Legacy remains only for Appstore, DomesticDemo and
            /// DomesticDev. Every other branch sets Queue.
            /// </summary>
            Queue = 0,
            Legacy = 1,
        }

        public enum eCAMSyncronisation
        {
            /// <summary>
            /// The numbers are explicit and skip 2, 3 and 6. Any code that casts between this enum
            /// and int depends on these exact values, so a new member needs its own unused number.
            /// </summary>
            Legacy = 0,
            Optimised = 1,
            SampleData = 4,
            F2F = 5,
            ZoneBasedSynch = 7,
        }

        public enum eCAMLocalization
        {
            /// <summary>
            /// No shown method reassigns CurrentLocalazation, so it stays NHS whichever build is
            /// applied.
            /// </summary>
            NHS = 0,
            RALDEZO = 1
        }

        public enum eCAMEvidenceCapture
        {
            /// <summary>
            /// Every branch of setCurrentBuildConfigData sets Multiple. Single is seen only before
            /// the first call or after a build that has no branch.
            /// </summary>
            Single = 0,
            Multiple = 1
        }

        /// <summary>
        /// Each branch gives this field a brand-new list, and the method's final step hands that
        /// same list object to DBConstants.AppFlags. Both names then refer to one list, so a change
        /// made through either is visible through the other. It starts empty, and an empty list is
        /// what gets published if the very first build applied has no branch.
        /// </summary>
        private static List<DBConstants.eCAMAppFlags> ActiveAppFlags = new List<DBConstants.eCAMAppFlags>();

        /// <summary>
        /// Appstore is the fallback build: the starting value if no build is ever selected.
        /// </summary>
        public static eCAMBuild CurrentBuild = eCAMBuild.Appstore;

        /// <summary>
        /// Only three branches assign this: Ixrotro, Dorlezo and DomesticDev (which sets Default).
        /// Every other branch keeps the value from before.
        /// </summary>
        public static eCAMRectificationLocalization RectificationLocalization = eCAMRectificationLocalization.Default;

        /// <summary>
        /// Every branch sets Optimised, so Legacy holds only until setCurrentBuildConfigData first
        /// applies a build that has a branch.
        /// </summary>
        public static eCAMSyncronisation SynchType = eCAMSyncronisation.Legacy;

        public static eCAMUpload UploadType = eCAMUpload.Legacy;

        /// <summary>
        /// Every branch sets Multiple, so Single is only the starting value.
        /// </summary>
        public static eCAMEvidenceCapture EvidenceCaptureType = eCAMEvidenceCapture.Single;

        /// <summary>
        /// Only the Appstore, DomesticDev, DomesticDev2 and most customer builds assign this. The
        /// Demo, Cymedor, Ellanix, Quabeto and Ixrotro branches leave it at whatever an earlier
        /// build set.
        /// </summary>
        public static bool EnableSaveAuditForLater = false;

        /// <summary>
        /// Only some branches set AppID: Cymedor 99, Ellanix 5, Quabeto 113, TheZenrolio 101,
        /// Pelvevex 1142, NorthJalberel 168, and 106 for Ixrotro and both Zaldenia builds. BRIRETOR
        /// and Zallero set 7368, the initial value. Any other branch keeps the previous build's
        /// AppID.
        /// </summary>
        public static int AppID = 7368;

        public static int MaxSignatureNameDigits = 100;

        /// <summary>
        /// The same carry-over applies here. Appstore, ZenlaTroDev, DomesticDev,
        /// DomesticDev2 and Zalbetor do not set trustId. setTrustName maps only ids 19 to 34 to a
        /// board name.
        /// </summary>
        public static int trustId = 14;

        /// <summary>
        /// Every branch except Appstore sets HierarchyURL and SynchURL together from
        /// WebservicesConfigs.GetURLString. Appstore leaves both as they were, which is empty only
        /// if no earlier build set them.
        /// </summary>
        public static string HierarchyURL = string.Empty;
        public static string SynchURL = string.Empty;
        public static string SynapseURL = string.Empty;

        public static eCAMLocalization CurrentLocalazation = eCAMLocalization.NHS;

        /// <summary>
        /// 1800 seconds is 30 minutes. None of the build branches changes it.
        /// </summary>
        public static int SessionTimeoutInSeconds = 1800;

        /// <summary>
        /// No branch changes the title, so it is the same for every build.
        /// </summary>
        public static string ApplicationTitle = "ZenlaTro";

        /// <summary>
        /// Apply default config values for the current build
        /// </summary>
        public static void setCurrentBuildConfigData()
        {
            // Only these three fields are reset unconditionally. Each of the fields below keeps
            // its old value unless the matching branch assigns it.
            SimulateOffline = false;
            PseudoLogin = false;
            ForceFullUserAccess = false;

            // Appstore is the only branch that adds AllowRegistration, and it is one of only two
            // branches (with VellaNo) that add SortRoomsByCodeName.
            if (CurrentBuild == eCAMBuild.Appstore) {
                // Creating a new list replaces the previous build's flags instead of adding to
                // them. Without it, flags such as AllowRegistration would stay active after a
                // later switch to another build.
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                    DBConstants.eCAMAppFlags.SortRoomsByCodeName,
                    DBConstants.eCAMAppFlags.AllowRegistration
                });
                // Appstore's UploadType is Legacy. Together with DomesticDemo and DomesticDev, it
                // is one of only three branches that use Legacy upload.
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Legacy;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
            }
            else if (CurrentBuild == eCAMBuild.CymedorDemo) {
                // CymedorDemo enables only Generic and does not touch EnableSaveAuditForLater or
                // AppID, so both keep the values from before.
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                // Passed to setTrustName, the value 32 selects the board name "Scottish Ambulance
                // Service".
                trustId = 32;
                // Each build calls GetURLString twice with its own build value. true supplies
                // HierarchyURL and false supplies SynchURL, and that flag is the only difference
                // between the two calls.
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.CymedorDemo,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.CymedorDemo, false);
            }
            else if (CurrentBuild == eCAMBuild.Cymedor) {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                trustId = 14;
                // AppID 99 stays in place for any later build whose branch does not set AppID.
                AppID = 99;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.Cymedor,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.Cymedor, false);
            }
            else if (CurrentBuild == eCAMBuild.Ellanix) {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                // trustId 1 is below 19. If setTrustName is given this id, it falls to its default
                // case and leaves BoardName unchanged.
                trustId = 1;
                AppID = 5;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.Ellanix,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.Ellanix, false);
            }
            else if (CurrentBuild == eCAMBuild.Quabeto) {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                trustId = 14;
                AppID = 113;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.Quabeto,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.Quabeto, false);
            }
            else if (CurrentBuild == eCAMBuild.Ixrotro) {
                // IncludeEnvironmentalRectifications, ReAuditSingleRoom and IxrotroSignOff appear
                // in no other branch.
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                    DBConstants.eCAMAppFlags.IncludeEnvironmentalRectifications,
                    DBConstants.eCAMAppFlags.ReAuditSingleRoom,
                    DBConstants.eCAMAppFlags.IxrotroSignOff,
                    DBConstants.eCAMAppFlags.ShowNurcingActionsCompletedButton
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                // Besides Dorlezo, this is the only branch that sets a non-Default wording. It
                // remains after switching to any build other than DomesticDev or Dorlezo.
                RectificationLocalization = eCAMRectificationLocalization.Ixrotro;
                trustId = 14;
                // Ixrotro shares AppID 106 with Zaldenia_Community and Zaldenia_And_Tellato.
                AppID = 106;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.Ixrotro,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.Ixrotro, false);
            }
            else if (CurrentBuild == eCAMBuild.DomesticDemo) {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic
                });
                SynchType = eCAMSyncronisation.Optimised;
                // DomesticDemo keeps Legacy upload. It does not set EnableSaveAuditForLater, so
                // that flag keeps its previous value.
                UploadType = eCAMUpload.Legacy;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                // Passed to setTrustName, id 27 selects the board name "Orkney".
                trustId = 27;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.DomesticDemo,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.DomesticDemo, false);
            }
            else if (CurrentBuild == eCAMBuild.DomesticDev) {
                // HideNonScheduled appears only here. NorthJalberelSignOff appears only here and
                // in DomesticDev2, not in the NorthJalberel branch.
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                    DBConstants.eCAMAppFlags.HideNonScheduled,
                    DBConstants.eCAMAppFlags.ShowDomesticActionsCompletedButton,
                    DBConstants.eCAMAppFlags.NorthJalberelSignOff,
                    DBConstants.eCAMAppFlags.ShowNurcingActionsCompletedButton
                });
                // This is the only assignment that returns the wording to Default. Applying
                // DomesticDev after Ixrotro or Dorlezo clears their wording, but applying any
                // other build does not.
                RectificationLocalization = eCAMRectificationLocalization.Default;
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Legacy;
                // Only DomesticDev and DomesticDev2 set this to true. Every other branch that
                // assigns it sets false.
                EnableSaveAuditForLater = true;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                // AllowValidation is declared at the end of the class. Only DomesticDev turns it
                // off. Only ZenlaTroDev, ObraviaDemo and RenraliaDemo set it back to
                // true, so a build applied after DomesticDev otherwise keeps it false.
                AllowValidation = false;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.DomesticDev,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.DomesticDev, false);
            }
            else if (CurrentBuild == eCAMBuild.DomesticDev2) {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                    DBConstants.eCAMAppFlags.ShowDomesticActionsCompletedButton,
                    DBConstants.eCAMAppFlags.NorthJalberelSignOff,
                    DBConstants.eCAMAppFlags.ShowNurcingActionsCompletedButton
                });
                SynchType = eCAMSyncronisation.Optimised;
                // Unlike DomesticDev, this build uses Queue upload and drops HideNonScheduled. It
                // leaves AllowValidation and RectificationLocalization untouched.
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = true;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.DomesticDev2, true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.DomesticDev2, false);
            }
            else if (CurrentBuild == eCAMBuild.ZenlaTroDev) {
                // ShowAdvisoryComments is added only by ZenlaTroDev, VellaNo and Zallero.
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                    DBConstants.eCAMAppFlags.ShowDomesticActionsCompletedButton,
                    DBConstants.eCAMAppFlags.ShowAdvisoryComments
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                // This assignment undoes the false that DomesticDev would otherwise leave behind.
                AllowValidation = true;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.ZenlaTroDev,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.ZenlaTroDev, false);
            }
            else if (CurrentBuild == eCAMBuild.ObraviaDemo) {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                AllowValidation = true;
                // Id 35 is above the 19 to 34 range that setTrustName maps, so it yields no board
                // name.
                trustId = 35;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.ObraviaDemo,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.ObraviaDemo, false);
            }
            else if (CurrentBuild == eCAMBuild.RenraliaDemo)
            {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                    DBConstants.eCAMAppFlags.ShowDomesticActionsCompletedButton
                });
                // RenraliaDemo is one of five builds that set trustId 1, along with Ellanix,
                // BRIRETOR, NorthRenletia and Dorlezo.
                trustId = 1;
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                AllowValidation = true;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.RenraliaDemo, true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.RenraliaDemo, false);
            }
            else if (CurrentBuild == eCAMBuild.VellaNo) {
                // Apart from Appstore, VellaNo is the only build that enables SortRoomsByCodeName.
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                    DBConstants.eCAMAppFlags.SortRoomsByCodeName,
                    DBConstants.eCAMAppFlags.ShowAdvisoryComments
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                // trustId 29 is also used by CountyDratevoDemo. Passed to setTrustName it selects
                // "Tayside".
                trustId = 29;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.VellaNo,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.VellaNo, false);
            }
            else if (CurrentBuild == eCAMBuild.TheZenrolio) {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                trustId = 14;
                // AppID 101 is assigned only by this branch.
                AppID = 101;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.TheZenrolio,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.TheZenrolio, false);
            }
            else if (CurrentBuild == eCAMBuild.BRIRETOR) {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                trustId = 1;
                // The value is the same as the field initializer. Setting it here undoes any AppID
                // left by an earlier build.
                AppID = 7368;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.BRIRETOR,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.BRIRETOR, false);
            }
            else if (CurrentBuild == eCAMBuild.Zallero) {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                    DBConstants.eCAMAppFlags.ShowAdvisoryComments
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                trustId = 14;
                AppID = 7368;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.Zallero,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.Zallero, false);
            }
            else if (CurrentBuild == eCAMBuild.Zalbetor) {
                // Zalbetor sets neither trustId nor AppID, so both keep the previous build's
                // values.
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                    DBConstants.eCAMAppFlags.ShowDomesticActionsCompletedButton
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.Zalbetor,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.Zalbetor, false);
            }
            else if (CurrentBuild == eCAMBuild.Norvizo) {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                trustId = 2;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.Norvizo,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.Norvizo, false);
            }
            else if (CurrentBuild == eCAMBuild.PelvevexDemo) {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                });
                // Passed to setTrustName, id 33 selects "Dumfries and Galloway".
                trustId = 33;
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.PelvevexDemo,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.PelvevexDemo, false);
            }
            else if (CurrentBuild.Equals(eCAMBuild.Pelvevex))
            {
                // DomesticRectificationsOnly appears in no other branch.
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[]
                {
                    DBConstants.eCAMAppFlags.Generic,
                    DBConstants.eCAMAppFlags.DomesticRectificationsOnly,
                    DBConstants.eCAMAppFlags.ShowDomesticActionsCompletedButton
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                // AppID 1142 is assigned only by this branch.
                AppID = 1142;
                trustId = 15;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.Pelvevex, true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.Pelvevex, false);
            }
            else if (CurrentBuild == eCAMBuild.CountyDratevoDemo) {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                    DBConstants.eCAMAppFlags.ShowDomesticActionsCompletedButton
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                // This build shares trustId 29 with VellaNo.
                trustId = 29;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.CountyDratevoDemo,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.CountyDratevoDemo, false);
            }
            else if (CurrentBuild == eCAMBuild.CountyDratevo) {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                    DBConstants.eCAMAppFlags.ShowDomesticActionsCompletedButton
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                // CountyDratevo uses trustId 14, the same value as the initializer and as several
                // other builds.
                trustId = 14;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.CountyDratevo,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.CountyDratevo, false);
            }
            else if (CurrentBuild == eCAMBuild.NorthRenletia) {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                    DBConstants.eCAMAppFlags.ShowDomesticActionsCompletedButton
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                // NorthRenletia sets trustId 1 and no AppID, so AppID keeps its previous value.
                trustId = 1;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.NorthRenletia,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.NorthRenletia, false);
            }
            else if (CurrentBuild == eCAMBuild.NorthJalberelDemo) {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                    DBConstants.eCAMAppFlags.ShowDomesticActionsCompletedButton
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                // Passed to setTrustName, id 30 selects "W.Isles".
                trustId = 30;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.NorthJalberelDemo,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.NorthJalberelDemo, false);
            }
            else if (CurrentBuild == eCAMBuild.NorthJalberel) {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                    DBConstants.eCAMAppFlags.ShowDomesticActionsCompletedButton,
                    DBConstants.eCAMAppFlags.ShowNurcingActionsCompletedButton
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                trustId = 15;
                // NorthJalberel is the only non-development build that adds both the domestic and
                // the nursing actions-completed buttons.
                AppID = 168; 
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.NorthJalberel,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.NorthJalberel, false);
            }
            else if (CurrentBuild == eCAMBuild.LANRINIXDemo) {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                    DBConstants.eCAMAppFlags.ShowDomesticActionsCompletedButton
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                // Passed to setTrustName, id 31 selects "State Hospital".
                trustId = 31;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.LANRINIXDemo,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.LANRINIXDemo, false);
            }
            else if (CurrentBuild == eCAMBuild.Zaldenia_Community) {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                // Ids 17 and 18, used by the two Zaldenia builds, are below 19, so setTrustName
                // leaves BoardName unchanged for either.
                trustId = 17;
                AppID = 106;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.Zaldenia_Community,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.Zaldenia_Community, false);
            }
            else if (CurrentBuild == eCAMBuild.Zaldenia_And_Tellato) {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                trustId = 18;
                AppID = 106;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.Zaldenia_And_Tellato,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.Zaldenia_And_Tellato, false);
            }
            else if (CurrentBuild == eCAMBuild.Dorlezo) {
                ActiveAppFlags = new List<DBConstants.eCAMAppFlags>(new[] {
                    DBConstants.eCAMAppFlags.Generic,
                });
                SynchType = eCAMSyncronisation.Optimised;
                UploadType = eCAMUpload.Queue;
                EnableSaveAuditForLater = false;
                EvidenceCaptureType = eCAMEvidenceCapture.Multiple;
                // This sets the Dorlezo rectification wording. That wording then persists if
                // another build that does not set RectificationLocalization is applied afterwards.
                RectificationLocalization = eCAMRectificationLocalization.Dorlezo;
                // Dorlezo is the last branch. A build that matches none of the branches skips
                // straight to the two calls below with the fields unchanged.
                trustId = 1;
                HierarchyURL = WebservicesConfigs.GetURLString(eCAMBuild.Dorlezo,true);
                SynchURL = WebservicesConfigs.GetURLString(eCAMBuild.Dorlezo, false);
            }

            // This shares the list object rather than copying it. DBConstants.AppFlags therefore
            // changes only when this method runs again and assigns a new list.
            DBConstants.AppFlags = ActiveAppFlags;
            // This call runs last, after every field has been assigned for the build. Any of these
            // fields it reads already hold the new build's values.
            Localisation.SetupLocalisation();
        }

        /// <summary>
        /// Matches hierarchyURL against the build names, ignoring case. For example, "cymedordemo"
        /// selects CymedorDemo. Appstore is not in the list. An unmatched value leaves CurrentBuild
        /// as it was, and that build's settings are then reapplied. A null hierarchyURL throws
        /// NullReferenceException at the first ToLower call.
        /// </summary>
        public static void SetActiveBuildFromURL(string hierarchyURL, string Extras=null)
        {
            // Both sides are lowercased before an exact Equals check. "COUNTYDRATEVO" therefore
            // matches CountyDratevo and not CountyDratevoDemo, and order does not matter.
            // Surrounding spaces are not trimmed, so " Cymedor" matches nothing.
            if (hierarchyURL.ToLower().Equals("DomesticDemo".ToLower()))
                CurrentBuild = eCAMBuild.DomesticDemo;
            else if (hierarchyURL.ToLower().Equals("DomesticDev".ToLower()))
                CurrentBuild = eCAMBuild.DomesticDev;
            else if (hierarchyURL.ToLower().Equals("DomesticDev2".ToLower()))
                CurrentBuild = eCAMBuild.DomesticDev2;
            else if (hierarchyURL.ToLower().Equals("ZenlaTroDev".ToLower()))
                CurrentBuild = eCAMBuild.ZenlaTroDev;
            else if (hierarchyURL.ToLower().Equals("RenraliaDemo".ToLower()))
                CurrentBuild = eCAMBuild.RenraliaDemo;
            else if (hierarchyURL.ToLower().Equals("Zalbetor".ToLower()))
                CurrentBuild = eCAMBuild.Zalbetor;
            else if (hierarchyURL.ToLower().Equals("CountyDratevoDemo".ToLower()))
                CurrentBuild = eCAMBuild.CountyDratevoDemo;
            else if (hierarchyURL.ToLower().Equals("CountyDratevo".ToLower()))
                CurrentBuild = eCAMBuild.CountyDratevo;
            else if (hierarchyURL.ToLower().Equals("NorthRenletia".ToLower()))
                CurrentBuild = eCAMBuild.NorthRenletia;
            else if (hierarchyURL.ToLower().Equals("NorthJalberelDemo".ToLower()))
                CurrentBuild = eCAMBuild.NorthJalberelDemo;
            else if (hierarchyURL.ToLower().Equals("NorthJalberel".ToLower()))
                CurrentBuild = eCAMBuild.NorthJalberel;
            else if (hierarchyURL.ToLower().Equals("LANRINIXDemo".ToLower()))
                CurrentBuild = eCAMBuild.LANRINIXDemo;
            else if (hierarchyURL.ToLower().Equals("ObraviaDemo".ToLower()))
                CurrentBuild = eCAMBuild.ObraviaDemo;
            else if (hierarchyURL.ToLower().Equals("Norvizo".ToLower()))
                CurrentBuild = eCAMBuild.Norvizo;
            else if (hierarchyURL.ToLower().Equals("PelvevexDemo".ToLower()))
                CurrentBuild = eCAMBuild.PelvevexDemo;
            else if (hierarchyURL.ToLower().Equals("Quabeto".ToLower()))
                CurrentBuild = eCAMBuild.Quabeto;
            else if (hierarchyURL.ToLower().Equals("Pelvevex".ToLower()))
                CurrentBuild = eCAMBuild.Pelvevex;
            else if (hierarchyURL.ToLower().Equals("CymedorDemo".ToLower()))
                CurrentBuild = eCAMBuild.CymedorDemo;
            else if (hierarchyURL.ToLower().Equals("Cymedor".ToLower()))
                CurrentBuild = eCAMBuild.Cymedor;
            else if (hierarchyURL.ToLower().Equals("Ellanix".ToLower()))
                CurrentBuild = eCAMBuild.Ellanix;
            else if (hierarchyURL.ToLower().Equals("Ixrotro".ToLower()))
                CurrentBuild = eCAMBuild.Ixrotro;
            else if (hierarchyURL.ToLower().Equals("VellaNo".ToLower()))
                CurrentBuild = eCAMBuild.VellaNo;
            else if (hierarchyURL.ToLower().Equals("Zaldenia_And_Tellato".ToLower()))
                CurrentBuild = eCAMBuild.Zaldenia_And_Tellato;
            else if (hierarchyURL.ToLower().Equals("Zaldenia_Community".ToLower()))
                CurrentBuild = eCAMBuild.Zaldenia_Community;
            else if (hierarchyURL.ToLower().Equals("Dorlezo".ToLower()))
                CurrentBuild = eCAMBuild.Dorlezo;
            else if (hierarchyURL.ToLower().Equals("TheZenrolio".ToLower()))
                CurrentBuild = eCAMBuild.TheZenrolio;
            else if (hierarchyURL.ToLower().Equals("BRIRETOR".ToLower()))
                CurrentBuild = eCAMBuild.BRIRETOR;
            else if (hierarchyURL.ToLower().Equals("Zallero".ToLower()))
                CurrentBuild = eCAMBuild.Zallero;

            // This runs even when no name matched, so a bad name still resets the three debug
            // flags and reapplies the current build.
            setCurrentBuildConfigData();
        }

        /// <summary>
        /// Unlike SetActiveBuildFromURL, this match is case-sensitive and exact. "cymedor" returns
        /// _Undefined, not Cymedor. Null also falls to the default. This method only returns the
        /// build. It does not set CurrentBuild or apply any settings.
        /// </summary>
        public static eCAMBuild GeteCAMBuildFromConfigKey(string Key)
        {
            // The keys are the same 28 names that SetActiveBuildFromURL accepts. Appstore,
            // QualeNo, QualeNoDemo, RalroTia, DalraRen and DalraRenDemo have no case here.
            switch (Key)
            {
                case "DomesticDev":
                    return eCAMBuild.DomesticDev;
                case "DomesticDemo":
                    return eCAMBuild.DomesticDemo;
                case "DomesticDev2":
                    return eCAMBuild.DomesticDev2;
                case "RenraliaDemo":
                    return eCAMBuild.RenraliaDemo;
                case "ZenlaTroDev":
                    return eCAMBuild.ZenlaTroDev;
                case "VellaNo":
                    return eCAMBuild.VellaNo;
                case "Zalbetor":
                    return eCAMBuild.Zalbetor;
                case "Norvizo":
                    return eCAMBuild.Norvizo;
                case "NorthRenletia":
                    return eCAMBuild.NorthRenletia;
                case "CountyDratevoDemo":
                    return eCAMBuild.CountyDratevoDemo;
                case "CountyDratevo":
                    return eCAMBuild.CountyDratevo;
                case "Quabeto":
                    return eCAMBuild.Quabeto;
                case "LANRINIXDemo":
                    return eCAMBuild.LANRINIXDemo;
                case "ObraviaDemo":
                    return eCAMBuild.ObraviaDemo;
                case "NorthJalberelDemo":
                    return eCAMBuild.NorthJalberelDemo;
                case "NorthJalberel":
                    return eCAMBuild.NorthJalberel;
                case "PelvevexDemo":
                    return eCAMBuild.PelvevexDemo;
                case "Pelvevex":
                    return eCAMBuild.Pelvevex;
                case "CymedorDemo":
                    return eCAMBuild.CymedorDemo;
                case "Ellanix":
                    return eCAMBuild.Ellanix;
                case "Cymedor":
                    return eCAMBuild.Cymedor;
                case "Ixrotro":
                    return eCAMBuild.Ixrotro;
                case "Dorlezo":
                    return eCAMBuild.Dorlezo;
                case "Zaldenia_Community":
                    return eCAMBuild.Zaldenia_Community;
                case "Zaldenia_And_Tellato":
                    return eCAMBuild.Zaldenia_And_Tellato;
                case "TheZenrolio":
                    return eCAMBuild.TheZenrolio;
                case "BRIRETOR":
                    return eCAMBuild.BRIRETOR;
                case "Zallero":
                    return eCAMBuild.Zallero;
                // Any unknown or misspelled key yields _Undefined, which the caller rejects.
                default:
                    return eCAMBuild._Undefined;
            }
        }
           
        /// <summary>
        /// Returns the enum member name, for example "Zaldenia_And_Tellato" with the underscores
        /// kept. Renaming a member changes this text.
        /// </summary>
        public static string GetBuildName()
        {
            // A value outside the declared members prints as its number. For example,
            // (eCAMBuild)99 gives "99".
            return CurrentBuild.ToString();
        }

        public static void setTrustName(int TrustID)
        {
            // Ten empty entries are built fresh on every call, so header values from an earlier
            // call are discarded.
            List<string> headerParametr = new List<string>();
            headerParametr.Add("");
            headerParametr.Add("");
            headerParametr.Add("");
            headerParametr.Add("");
            headerParametr.Add("");
            headerParametr.Add("");
            headerParametr.Add("");
            headerParametr.Add("");
            headerParametr.Add("");
            headerParametr.Add("");

            // The headers are replaced before the id is checked, so even an id outside 19 to 34
            // resets them.
            DataManager.Instance.mCache.headerParams = headerParametr;
            // Only ids 19 to 34 assign BoardName. With the initial trustId of 14, for example,
            // BoardName keeps whatever it already held.
            switch (TrustID)
            {
                case 19:
                    DataManager.Instance.mCache.BoardName = "Ayr and Arran";
                    break;
                case 20:
                    DataManager.Instance.mCache.BoardName = "Borders";
                    break;
                case 21:
                    DataManager.Instance.mCache.BoardName = "Fife";
                    break;
                case 22:
                    DataManager.Instance.mCache.BoardName = "Forth Valley";
                    break;
                case 23:
                    DataManager.Instance.mCache.BoardName = "Grampian";
                    break;
                case 24:
                    DataManager.Instance.mCache.BoardName = "GGC";
                    break;
                case 25:
                    DataManager.Instance.mCache.BoardName = "Highland";
                    break;
                case 26:
                    DataManager.Instance.mCache.BoardName = "Lothian";
                    break;
                case 27:
                    DataManager.Instance.mCache.BoardName = "Orkney";
                    break;
                case 28:
                    DataManager.Instance.mCache.BoardName = "Shetland";
                    break;
                case 29:
                    DataManager.Instance.mCache.BoardName = "Tayside";
                    break;
                case 30:
                    DataManager.Instance.mCache.BoardName = "W.Isles";
                    break;
                case 31:
                    DataManager.Instance.mCache.BoardName = "State Hospital";
                    break;
                case 32:
                    DataManager.Instance.mCache.BoardName = "Scottish Ambulance Service";
                    break;
                case 33:
                    DataManager.Instance.mCache.BoardName = "Dumfries and Galloway";
                    break;
                case 34:
                    DataManager.Instance.mCache.BoardName = "Golden Jubilee";
                    break;
                // An unmapped id deliberately changes nothing here, so BoardName is neither
                // cleared nor given a placeholder.
                default:
                    break;
            }

        }

        /// <summary>
        /// This static initializer runs before any static method of the class executes, so
        /// AllowValidation is true until a build branch assigns it. Its position at the end of the
        /// class does not delay this.
        /// </summary>
        public static bool AllowValidation = true;
    }
}
