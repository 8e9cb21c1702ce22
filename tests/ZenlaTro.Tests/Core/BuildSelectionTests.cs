/*
 * Tests for two things: how a ConfigKey maps to an eCAMBuild value, and what SetActiveBuildFromURL
 * writes into the static AppConfigurations state that the tests read through `using static`. That
 * state covers the build, trust id, upload type, service URLs, app flags and debug switches. The
 * tests share one xUnit collection and derive from AppConfigurationsState, so tests in that
 * collection never run in parallel on this shared state.
 */
using Xunit;
using ZenlaTro.Core;
using static ZenlaTro.Core.AppConfigurations;

namespace ZenlaTro.Tests.Core
{
    /// <summary>
    /// Choosing a build from a ConfigKey decides the service addresses, the trust, the app id and
    /// the feature flags every screen reads.
    /// </summary>
    [Collection(AppConfigurationsCollection.Name)]
    public class BuildSelectionTests : AppConfigurationsState
    {
        [Theory]
        [InlineData("CymedorDemo", eCAMBuild.CymedorDemo)]
        [InlineData("Ixrotro", eCAMBuild.Ixrotro)]
        [InlineData("Zallero", eCAMBuild.Zallero)]
        [InlineData("Zaldenia_And_Tellato", eCAMBuild.Zaldenia_And_Tellato)]
        [InlineData("DomesticDev2", eCAMBuild.DomesticDev2)]
        public void ConfigKey_names_its_build(string key, eCAMBuild expected)
        {
            Assert.Equal(expected, GeteCAMBuildFromConfigKey(key));
        }

        /// <summary>
        /// Key matching is case sensitive, so lower-case "cymedordemo" is undefined even though
        /// SetActiveBuildFromURL accepts it. "Appstore" is also undefined, although eCAMBuild has
        /// an Appstore member.
        /// </summary>
        [Theory]
        [InlineData("cymedordemo")]
        [InlineData("Appstore")]
        [InlineData("NoSuchSite")]
        [InlineData(null)]
        public void Unknown_or_miscased_ConfigKey_is_undefined(string key)
        {
            Assert.Equal(eCAMBuild._Undefined, GeteCAMBuildFromConfigKey(key));
        }

        [Fact]
        public void GetURLString_appends_the_endpoint_to_the_builds_base_and_is_empty_without_one()
        {
            // The expected URLs are built from the base held in the configs table, so the test
            // keeps holding if that address changes.
            var baseUrl = WebservicesConfigs.Configs[eCAMBuild.Ixrotro].URL;

            // Passing true picks the Hierarchy endpoint, and the default or false picks Synch.
            Assert.Equal(baseUrl + "/Hierarchy.asmx", WebservicesConfigs.GetURLString(eCAMBuild.Ixrotro, true));
            Assert.Equal(baseUrl + "/Synch.asmx", WebservicesConfigs.GetURLString(eCAMBuild.Ixrotro));
            // Appstore has no base URL here, so the result is an empty string rather than
            // "/Hierarchy.asmx" on its own.
            Assert.Equal(string.Empty, WebservicesConfigs.GetURLString(eCAMBuild.Appstore, true));
        }

        [Fact]
        public void SetActiveBuildFromURL_ignores_case_and_applies_the_builds_settings()
        {
            // Unlike GeteCAMBuildFromConfigKey, this name lookup ignores case.
            SetActiveBuildFromURL("cymedordemo");

            Assert.Equal(eCAMBuild.CymedorDemo, CurrentBuild);
            Assert.Equal(32, trustId);
            Assert.Equal(eCAMUpload.Queue, UploadType);
            Assert.Equal(WebservicesConfigs.GetURLString(eCAMBuild.CymedorDemo, true), HierarchyURL);
            Assert.Equal(WebservicesConfigs.GetURLString(eCAMBuild.CymedorDemo, false), SynchURL);
            // Assert.Single requires the flag list to hold exactly one entry, Generic.
            Assert.Equal(DBConstants.eCAMAppFlags.Generic, Assert.Single(DBConstants.AppFlags));
        }

        [Fact]
        public void Ixrotro_build_turns_on_its_flags_and_wording()
        {
            SetActiveBuildFromURL("Ixrotro");

            Assert.Equal(106, AppID);
            Assert.Equal(eCAMRectificationLocalization.Ixrotro, RectificationLocalization);
            Assert.Contains(DBConstants.eCAMAppFlags.IxrotroSignOff, DBConstants.AppFlags);
            Assert.Contains(DBConstants.eCAMAppFlags.ReAuditSingleRoom, DBConstants.AppFlags);
            Assert.DoesNotContain(DBConstants.eCAMAppFlags.AllowRegistration, DBConstants.AppFlags);
            Assert.EndsWith("/Hierarchy.asmx", HierarchyURL);
        }

        /// <summary>
        /// The build stays the same on a miss, but the debug switches are still cleared.
        /// </summary>
        [Fact]
        public void Unmatched_name_keeps_the_build_and_resets_the_debug_switches()
        {
            SetActiveBuildFromURL("Zallero");
            PseudoLogin = true;
            SimulateOffline = true;

            // A build name followed by a path does not match any build, so CurrentBuild and
            // HierarchyURL stay as Zallero set them.
            SetActiveBuildFromURL("Ixrotro/Hierarchy.asmx");

            Assert.Equal(eCAMBuild.Zallero, CurrentBuild);
            Assert.Equal(WebservicesConfigs.GetURLString(eCAMBuild.Zallero, true), HierarchyURL);
            Assert.False(PseudoLogin);
            Assert.False(SimulateOffline);
        }
    }
}
