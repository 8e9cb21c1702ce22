/*
 * Wraps an IHierarchy taken from the static ServiceContainer and passes each hierarchy or
 * data-capture request on to it. It adds the stored application id to every call and, for most
 * calls, the trust id that the same service reports. ServiceContainer keeps one lazily built
 * instance per registered type. An IHierarchy registration must therefore exist before a
 * DataService is constructed, or the constructor throws. AppId starts from
 * AppConfigurations.AppID, and SetAppId replaces it for all later calls.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Xml.Serialization;


namespace ZenlaTro.Core
{
    public class DataService
    {

        /// <summary>
        /// Every forwarding method uses whatever instance this field holds at call time; only
        /// setNewURL reassigns it.
        /// </summary>
        private IHierarchy mHierarchyService;

        #region Properties

        private int AppId { get; set; }

        #endregion

        public DataService()
        {
            mHierarchyService = ServiceContainer.Resolve<IHierarchy>();
            AppId = AppConfigurations.AppID;
        }

        public int getTrustID()
        {
            return mHierarchyService.getTrustID();
        }

        /// <summary>
        /// The url argument is not read. The service is resolved again from the container, which
        /// returns the same lazily created instance unless Register was called for IHierarchy in
        /// the meantime.
        /// </summary>
        public void setNewURL(string url)
        {
            mHierarchyService = ServiceContainer.Resolve<IHierarchy>();
        }

        public void SetAppId(int appId)
        {
            AppId = appId;
        }
        public ArrayOfBase64Binary GetDataCaptureCountsForTrust()
        {
            // The trust id is asked of the service on every call rather than cached, so a change
            // there shows up at once.
            return mHierarchyService.GetDataCaptureCountsForTrust(mHierarchyService.getTrustID(), AppId);
        }

        public ArrayOfBase64Binary GetWardHierarchy()
        {
            return mHierarchyService.GetWardHierarchy(mHierarchyService.getTrustID(), AppId);
        }

        public ArrayOfBase64Binary GetUserHierarchy()
        {
            return mHierarchyService.GetUserHierarchy(AppId);
        }

        public ArrayOfBase64Binary GetTrustHierarchy()
        {
            return mHierarchyService.GetTrustHierarchy(mHierarchyService.getTrustID(), AppId);
        }

        public ArrayOfBase64Binary GetDataCaptureDetails()
        {
            // This call takes the app id first and the trust id second, the reverse of the
            // neighbouring trust-scoped calls.
            return mHierarchyService.GetDataCaptureDetails(AppId, mHierarchyService.getTrustID());
        }

        public ArrayOfBase64Binary GetRandomAreasForTrust()
        {
            return mHierarchyService.GetRandomAreasForTrust(mHierarchyService.getTrustID(), AppId);
        }

        public ArrayOfBase64Binary GetLastRandomAreasForTrust()
        {
            return mHierarchyService.GetLastRandomAreasForTrust(mHierarchyService.getTrustID(), AppId);
        }
    }

    public static class ServiceContainer
    {
        /// <summary>
        /// Each Lazy builds its service on the first Resolve and hands back that same object
        /// afterwards.
        /// </summary>
        private static readonly Dictionary<Type, Lazy<object>> services = new Dictionary<Type, Lazy<object>>();

        public static void Register<T>(Func<T> function)
        {
            // Registering a type again replaces its entry. Later Resolve calls then get a fresh
            // instance, while objects that already resolved keep the old one.
            services[typeof(T)] = new Lazy<object>(() => function());
        }

        public static T Resolve<T>()
        {
            return (T)Resolve(typeof(T));
        }

        public static object Resolve(Type type)
        {
            Lazy<object> service;
            // Lookup is by exact type, so a service registered under a concrete class cannot be
            // resolved through its interface.
            if (services.TryGetValue(type, out service))
                return service.Value;

            // An unregistered type raises a general Exception instead of returning null or a
            // default.
            throw new Exception("Service not found!");
        }
    }


}
