/*
 * Maps each build target to the base address of its web services and turns that base into a full
 * service endpoint. The table is built once, on the first read of Configs, and the same dictionary
 * is returned on every later read. GetURLString reads the table through Configs rather than the
 * field, so the table exists by the time it is used. It then appends either the hierarchy or the
 * synch service page to the chosen base.
 */
using System.Collections.Generic;

namespace ZenlaTro.Core
{
    /// <summary>
    /// Static, so one table is shared by every caller in the process for its whole lifetime.
    /// </summary>
    public static class WebservicesConfigs
    {
        /// <summary>
        /// Null until the first read of Configs fills it; code in this class should go through
        /// Configs rather than read this field directly.
        /// </summary>
        static Dictionary<AppConfigurations.eCAMBuild, WebProperties> configs;
        /// <summary>
        /// Hands out the live dictionary itself, so an entry that a caller adds or replaces is seen
        /// by every later GetURLString call.
        /// </summary>
        public static Dictionary<AppConfigurations.eCAMBuild, WebProperties> Configs
        {
            get
            {
                if (configs != null)
                {
                    return configs;
                }

                // Runs only while the field is null, which is on the first read; after that the
                // early return above skips it.
                SetupConfigs();
                return configs;
            }
        }

        private static void SetupConfigs()
        {

            // Dictionary.Add throws ArgumentException on a repeated key, so each build may appear
            // only once in this method. A second entry for the same build would stop the table
            // from being built at all.
            configs = new Dictionary<AppConfigurations.eCAMBuild, WebProperties>();
            // Every entry here follows one pattern: a base address with no trailing slash, plus
            // Domain and SecuredWebservices. GetURLString adds the leading slash of the page name
            // itself.
            configs.Add(AppConfigurations.eCAMBuild.DomesticDev, new WebProperties()
            {
                URL = "https://dev2.vendorapps.example/DomesticDevWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.DomesticDev2, new WebProperties()
            {
                URL = "https://dev2.vendorapps.example/DomesticDevWebServicesSec2/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.ZenlaTroDev, new WebProperties()
            {
                URL = "https://dev2.vendorapps.example/ZenlaTroWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            // Shares its base address with ZenlaTroDev, so both builds resolve to the same
            // endpoints.
            configs.Add(AppConfigurations.eCAMBuild.ObraviaDemo, new WebProperties()
            {
                URL = "https://dev2.vendorapps.example/ZenlaTroWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.RenraliaDemo, new WebProperties()
            {
                URL = "https://dev2.vendorapps.example/RenraliaDemoWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.QualeNo, new WebProperties()
            {
                URL = "https://app.vendorapps.example/QualeNoWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.QualeNoDemo, new WebProperties()
            {
                URL = "https://dev.vendorapps.example/QualeNoDemoWebServicesSec2/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.RalroTia, new WebProperties()
            {
                URL = "https://app8.vendorapps.example/RalroTiaWebServicesSec2/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.DalraRen, new WebProperties()
            {
                URL = "https://app.vendorapps.example/DalraRenWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.DalraRenDemo, new WebProperties()
            {
                URL = "https://dev.vendorapps.example/DalraRenDemoWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.LANRINIXDemo, new WebProperties()
            {
                URL = "https://dev.vendorapps.example/LANRINIXDemoWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.Zalbetor, new WebProperties()
            {
                URL = "https://app8.vendorapps.example/ZalbetorWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.Norvizo, new WebProperties()
            {
                URL = "https://app8.vendorapps.example/NorvizoWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.PelvevexDemo, new WebProperties()
            {
                URL = "https://dev.vendorapps.example/PelvevexDemoWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.Pelvevex, new WebProperties()
            {
                URL = "https://app.vendorapps.example/PelvevexWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.CymedorDemo, new WebProperties()
            {
                URL = "https://dev.vendorapps.example/CymedorDemoWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.Cymedor, new WebProperties()
            {
                URL = "https://app8.vendorapps.example/CymedorWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            // Uses the http scheme while SecuredWebservices is still set to true. The flag is a
            // stored value and is not derived from the address.
            configs.Add(AppConfigurations.eCAMBuild.Ixrotro, new WebProperties()
            {
                URL = "http://portal.hospitalsite.example/IxrotroWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.VellaNo, new WebProperties()
            {
                URL = "https://app8.vendorapps.example/VellaNoWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            // This build and Zaldenia_Community point at the same base address, so both sync
            // against one service.
            configs.Add(AppConfigurations.eCAMBuild.Zaldenia_And_Tellato, new WebProperties()
            {
                URL = "https://app2.vendorapps.example/LANRINIXWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.Zaldenia_Community, new WebProperties()
            {
                URL = "https://app2.vendorapps.example/LANRINIXWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.Dorlezo, new WebProperties()
            {
                URL = "https://app8.vendorapps.example/DorlezoWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.TheZenrolio, new WebProperties()
            {
                URL = "https://app8.vendorapps.example/TheZenrolioWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.BRIRETOR, new WebProperties()
            {
                URL = "https://app8.vendorapps.example/BRIRETORWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            // The base path here carries another build's name on a different host, so the build
            // name cannot be used to predict its address.
            configs.Add(AppConfigurations.eCAMBuild.Zallero, new WebProperties()
            {
                URL = "http://vm-app-01.example/RenraliaWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            configs.Add(AppConfigurations.eCAMBuild.Ellanix, new WebProperties()
            {
                URL = "https://app9.vendorapps.example/EllanixWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
            // This is the last entry. Any build without an entry gets an empty string back from
            // GetURLString instead of an exception.
            configs.Add(AppConfigurations.eCAMBuild.Quabeto, new WebProperties()
            {
                URL = "https://app.vendorapps.example/QuabetoRoyalWebServicesSec/ZenlaTro",
                Domain = "",
                SecuredWebservices = true
            });
        }

        /// <summary>
        /// Returns an empty string, never null, when the build has no entry or its entry is null;
        /// callers should test for empty before using the address. Example: a base of
        /// ".../ZenlaTro" with IsHierarchy true gives
        /// ".../ZenlaTro/Hierarchy.asmx", otherwise ".../ZenlaTro/Synch.asmx".
        /// </summary>
        public static string GetURLString(AppConfigurations.eCAMBuild Target, bool IsHierarchy = false)
        {
            string url = string.Empty;
            WebProperties p;
            // TryGetValue avoids KeyNotFoundException for builds missing from the table. The null
            // check covers an entry stored as null, for example one replaced through Configs.
            if (Configs.TryGetValue(Target, out p) && p != null)
            {
                // The page name is joined onto the stored base as plain text. A base that ended in
                // "/" would therefore give a double slash, such as "base//Synch.asmx".
                if (IsHierarchy)
                {
                    url = string.Format("{0}{1}", p.URL, "/Hierarchy.asmx");
                }
                else
                {
                    url = string.Format("{0}{1}", p.URL, "/Synch.asmx");
                }
            }
            return url;
        }

    }

    /// <summary>
    /// Carries one build's connection settings. Only URL is read in this file; SecuredWebservices
    /// and Domain are stored for other code to use.
    /// </summary>
    public class WebProperties
    {

        /// <summary>
        /// Set to true in every entry of the table above.
        /// </summary>
        public bool SecuredWebservices { get; set; }
        /// <summary>
        /// Base address without the service page; GetURLString appends "/Hierarchy.asmx" or
        /// "/Synch.asmx" to it.
        /// </summary>
        public string URL { get; set; }
        /// <summary>
        /// Assigned for every entry in the table but never read in this file.
        /// </summary>
        public string Domain { get; set; }

    }
}
