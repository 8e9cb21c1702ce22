/*
 * Sets a service address and fetches hierarchy and area data as base64 binary arrays, mostly keyed
 * by trust and application ids.
 */
namespace ZenlaTro.Core
{
    public interface IHierarchy
    {
        void setNewURL(string url);
        ArrayOfBase64Binary GetDataCaptureCountsForTrust(int trustId, int appId);
        /// <summary>
        /// Takes appId before trustId, unlike its neighbours.
        /// </summary>
        ArrayOfBase64Binary GetDataCaptureDetails(int appId, int trustId);
        ArrayOfBase64Binary GetLastRandomAreasForTrust(int trustId, int appId);
        ArrayOfBase64Binary GetRandomAreasForTrust(int trustId, int appId);
        ArrayOfBase64Binary GetTrustHierarchy(int trustId, int appId);
        ArrayOfBase64Binary GetUserHierarchy(int appId);
        ArrayOfBase64Binary GetWardHierarchy(int trustId, int appId);
        int getTrustID();
    }
}
