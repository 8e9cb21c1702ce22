/*
 * Maps the running build and a device platform to a crash-reporting app id string. GetHockeyAppKey
 * starts from a default id picked by platform alone. It then switches on the build held in
 * AppConfigurations.CurrentBuild, and each build that lists an id for the given platform
 * overwrites that default. Because the default is assigned before the switch, a build missing from
 * the switch, or one that names an id for just one platform, falls back to the platform default.
 * The class keeps no state of its own, so the result depends only on the argument and the current
 * build setting.
 */
namespace ZenlaTro.Core
{
    public static class CrashAnalyticsConfig
    {
   
        /// <summary>
        /// Widnows is never tested in GetHockeyAppKey, so it fails every platform check and always
        /// receives the default Android id, whatever the build.
        /// </summary>
        public enum Platform
        {
            iOS,
            Android,
            Widnows,
            /// <summary>
            /// An alias, not a fourth value: it has the same underlying value as Android, so a
            /// WCF_Android argument compares equal to Platform.Android and follows every Android
            /// branch below.
            /// </summary>
            WCF_Android = Android
        }
        /// <summary>
        /// Returns the default Android id unless a later rule replaces it, so every platform and
        /// build gets a non-null string. For example, Ixrotro on Android matches no branch inside
        /// its case and keeps the default Android id.
        /// </summary>
        public static string GetHockeyAppKey(Platform CurPlatform)
        {
            // Starting value that also serves Widnows, because no later branch assigns to ret for
            // that platform.
            string ret = "HOCKEYAPP_APP_ID_DEFAULT_ANDROID";
            
            // Sets the iOS default before the switch so that iOS builds with no iOS branch, such
            // as Cymedor or Zaldenia_Community, still get an iOS id rather than the Android one.
            if (CurPlatform == Platform.iOS)
            {
                ret = "HOCKEYAPP_APP_ID_DEFAULT_IOS";
            }

            // A build with no case here skips the switch and returns the platform default set
            // above.
            switch (AppConfigurations.CurrentBuild)
            {
                // These four builds reassign the same two defaults already chosen, so their result
                // equals the default for the platform.
                case AppConfigurations.eCAMBuild.ZenlaTroDev:
                case AppConfigurations.eCAMBuild.RenraliaDemo:
                case AppConfigurations.eCAMBuild.DomesticDev:
                case AppConfigurations.eCAMBuild.DomesticDev2:
                    if (CurPlatform == Platform.Android)
                    {
                        ret = "HOCKEYAPP_APP_ID_DEFAULT_ANDROID";
                    }
                    else if (CurPlatform == Platform.iOS)
                    {
                        ret = "HOCKEYAPP_APP_ID_DEFAULT_IOS";
                    }
                    break;
                // From here most cases pair one Android id with one iOS id; for example QualeNo on
                // iOS overwrites the iOS default with the _02 id and breaks out.
                case AppConfigurations.eCAMBuild.QualeNo:
                    if (CurPlatform == Platform.Android)
                    {
                        ret = "HOCKEYAPP_APP_ID_01";
                    }
                    else if (CurPlatform == Platform.iOS)
                    {
                        ret = "HOCKEYAPP_APP_ID_02";
                    }
                    break;
                case AppConfigurations.eCAMBuild.QualeNoDemo:
                    if (CurPlatform == Platform.Android)
                    {
                        ret = "HOCKEYAPP_APP_ID_03";
                    }
                    else if (CurPlatform == Platform.iOS)
                    {
                        ret = "HOCKEYAPP_APP_ID_04";
                    }
                    break;
                case AppConfigurations.eCAMBuild.RalroTia:
                    if (CurPlatform == Platform.Android)
                    {
                        ret = "HOCKEYAPP_APP_ID_05";
                    }
                    else if (CurPlatform == Platform.iOS)
                    {
                        ret = "HOCKEYAPP_APP_ID_06";
                    }
                    break;

                case AppConfigurations.eCAMBuild.DalraRen:
                    if (CurPlatform == Platform.Android)
                    {
                        ret = "HOCKEYAPP_APP_ID_07";
                    }
                    else if (CurPlatform == Platform.iOS)
                    {
                        ret = "HOCKEYAPP_APP_ID_08";
                    }
                    break;

                case AppConfigurations.eCAMBuild.DalraRenDemo:
                    if (CurPlatform == Platform.Android)
                    {
                        ret = "HOCKEYAPP_APP_ID_09";
                    }
                    else if (CurPlatform == Platform.iOS)
                    {
                        ret = "HOCKEYAPP_APP_ID_10";
                    }
                    break;

                case AppConfigurations.eCAMBuild.Zalbetor:
                    if (CurPlatform == Platform.Android)
                    {
                        ret = "HOCKEYAPP_APP_ID_11";
                    }
                    else if (CurPlatform == Platform.iOS)
                    {
                        ret = "HOCKEYAPP_APP_ID_12";
                    }
                    break;

                case AppConfigurations.eCAMBuild.Norvizo:
                    if (CurPlatform == Platform.Android)
                    {
                        ret = "HOCKEYAPP_APP_ID_13";
                    }
                    else if (CurPlatform == Platform.iOS)
                    {
                        ret = "HOCKEYAPP_APP_ID_14";
                    }
                    break;

                case AppConfigurations.eCAMBuild.VellaNo:
                    if (CurPlatform == Platform.Android)
                    {
                        ret = "HOCKEYAPP_APP_ID_15";
                    }
                    else if (CurPlatform == Platform.iOS)
                    {
                        ret = "HOCKEYAPP_APP_ID_16";
                    }
                    break;
                case AppConfigurations.eCAMBuild.LANRINIXDemo:
                    if (CurPlatform == Platform.Android)
                    {
                        ret = "HOCKEYAPP_APP_ID_17";
                    }
                    else if (CurPlatform == Platform.iOS)
                    {
                        ret = "HOCKEYAPP_APP_ID_18";
                    }
                    break;
                // Only iOS is overridden here, with the _19 id.
                case AppConfigurations.eCAMBuild.Ixrotro:
                    if (CurPlatform == Platform.iOS)
                    {
                        ret = "HOCKEYAPP_APP_ID_19";
                    }
                    break;
                // Cymedor and CymedorDemo share the _20 id on Android, while on iOS both keep the
                // iOS default.
                case AppConfigurations.eCAMBuild.Cymedor:
                case AppConfigurations.eCAMBuild.CymedorDemo:
                    if (CurPlatform == Platform.Android)
                    {
                        ret = "HOCKEYAPP_APP_ID_20";
                    }
                    break;

                case AppConfigurations.eCAMBuild.Ellanix:
                    if (CurPlatform == Platform.Android)
                    {
                        ret = "HOCKEYAPP_APP_ID_21";
                    }
                    else if (CurPlatform == Platform.iOS)
                    {
                        ret = "HOCKEYAPP_APP_ID_22";
                    }
                    break;
                case AppConfigurations.eCAMBuild.Quabeto:
                    if (CurPlatform == Platform.Android)
                    {
                        ret = "HOCKEYAPP_APP_ID_23";
                    }
                    else if (CurPlatform == Platform.iOS)
                    {
                        ret = "HOCKEYAPP_APP_ID_24";
                    }
                    break;

                // The two Zaldenia builds each set only their own Android id, so iOS callers get
                // the iOS default.
                case AppConfigurations.eCAMBuild.Zaldenia_Community:
                    if (CurPlatform == Platform.Android)
                    {
                        ret = "HOCKEYAPP_APP_ID_25";
                    }
                    break;
                case AppConfigurations.eCAMBuild.Zaldenia_And_Tellato:
                    if (CurPlatform == Platform.Android)
                    {
                        ret = "HOCKEYAPP_APP_ID_26";
                    }
                    break;

                // Pelvevex and its demo share the _27 id on iOS, while Android keeps the Android
                // default.
                case AppConfigurations.eCAMBuild.PelvevexDemo:
                case AppConfigurations.eCAMBuild.Pelvevex:
                    if (CurPlatform == Platform.iOS)
                    {
                        ret = "HOCKEYAPP_APP_ID_27";
                    }
                    break;
                // Uses two independent ifs instead of else-if, but a platform value equals at most
                // one of iOS and Android. Only one assignment can run, so the outcome matches the
                // else-if cases.
                case AppConfigurations.eCAMBuild.BRIRETOR:
                    if (CurPlatform == Platform.iOS)
                    {
                        ret = "HOCKEYAPP_APP_ID_28";
                    }
                    if (CurPlatform == Platform.Android)
                    {
                        ret = "HOCKEYAPP_APP_ID_29";
                    }
                    break;

                case AppConfigurations.eCAMBuild.Zallero:
                    if (CurPlatform == Platform.iOS)
                    {
                        ret = "HOCKEYAPP_APP_ID_30";
                    }
                    if (CurPlatform == Platform.Android)
                    {
                        ret = "HOCKEYAPP_APP_ID_31";
                    }
                    break;
                // The Android and iOS checks appear in the opposite order to the two cases above,
                // which makes no difference because only one can match.
                case AppConfigurations.eCAMBuild.Dorlezo:
                    if (CurPlatform == Platform.Android)
                    {
                        ret = "HOCKEYAPP_APP_ID_32";
                    }

                    if (CurPlatform == Platform.iOS)
                    {
                        ret = "HOCKEYAPP_APP_ID_33";
                    }

                    break;
            }

            // Never null: ret holds one of the string literals on every path.
            return ret;
        }

       
    }
}
