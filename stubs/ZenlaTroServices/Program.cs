// Stand-in for the vendor's web services (Hierarchy.asmx, Synch.asmx, InfectionControl), which
// can't be had: a SoapCore host on 127.0.0.1 answering at any base path, computed from Store.
//
// Settings (command line --name value, or environment ZENLATRO_SERVICES_NAME):
//   PORT  port on 127.0.0.1 (default 5080; --urls overrides)
//   DATA  folder for uploaded audits and registrations (default ./data beside the program)
//   SEED  seed file (default seed.json beside the program)
//   BUSY  number of uploads to answer busy ("1205") after the start (default 0)
using System;
using System.IO;
using System.Linq;
using System.ServiceModel.Channels;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using SoapCore;

namespace ZenlaTroServices
{
    public class HierarchyService : IHierarchySoap
    {
        readonly Store store;

        public HierarchyService(Store store)
        {
            this.store = store;
        }

        public byte[][] GetDataCaptureCountsForTrust(int trustId, int appId) => store.DataCaptureCounts(trustId, appId);
        public byte[][] GetDataCaptureDetails(int appId, int trustId) => store.DataCaptureDetails(appId, trustId);
        public byte[][] GetLastRandomAreasForTrust(int trustId, int appId) => store.LastRandomAreas(trustId, appId);
        public byte[][] GetRandomAreasForTrust(int trustId, int appId) => store.RandomAreas(trustId, appId);
        public byte[][] GetTrustHierarchy(int trustId, int appId) => store.TrustHierarchy(trustId, appId);
        public byte[][] GetUserHierarchy(int appId) => store.UserHierarchy(appId);
        public byte[][] GetWardHierarchy(int trustId, int appId) => store.WardHierarchy(trustId, appId);
    }

    public class SynchService : ISynchSoap
    {
        readonly Store store;

        public SynchService(Store store)
        {
            this.store = store;
        }

        public string[] UploadAuditToQueue(int applicationId, byte[] audit, string fileName) => store.Upload(applicationId, audit, fileName);
    }

    public class InfectionControlService : IInfectionControl
    {
        readonly Store store;

        public InfectionControlService(Store store)
        {
            this.store = store;
        }

        public DemoUserRegistration RegisterUser(string FirstName, string LastName, string email, string username, string password, DemoType demoType)
            => store.Register(FirstName, LastName, email, username, password, demoType);
    }

    public static class Program
    {
        const string HierarchyPath = "/Hierarchy.asmx";
        const string SynchPath = "/Synch.asmx";
        const string InfectionControlPath = "/InfectionControl.svc";

        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            builder.Configuration.AddEnvironmentVariables("ZENLATRO_SERVICES_");
            builder.Configuration.AddCommandLine(args);
            var config = builder.Configuration;

            if (string.IsNullOrEmpty(config["urls"]) || !string.IsNullOrEmpty(config["PORT"]))
                builder.WebHost.UseUrls("http://127.0.0.1:" + (config["PORT"] ?? "5080"));

            var seedPath = config["SEED"] ?? Path.Combine(AppContext.BaseDirectory, "seed.json");
            var dataDir = config["DATA"] ?? Path.Combine(AppContext.BaseDirectory, "data");
            var store = new Store(seedPath, dataDir, int.TryParse(config["BUSY"], out var busy) ? busy : 0);

            builder.Services.AddSingleton(store);
            builder.Services.AddSoapCore();
            builder.Services.AddSingleton<HierarchyService>();
            builder.Services.AddSingleton<SynchService>();
            builder.Services.AddSingleton<InfectionControlService>();

            var app = builder.Build();

            // The app's builds call their own base addresses through http_proxy, so the request
            // path is whatever the build's URL has: the service is told by the last segment.
            app.Use(async (context, next) =>
            {
                var path = context.Request.Path.Value ?? "";
                var last = path.TrimEnd('/').Split('/').Last();
                if (last.Equals("hierarchy.asmx", StringComparison.OrdinalIgnoreCase))
                    context.Request.Path = HierarchyPath;
                else if (last.Equals("synch.asmx", StringComparison.OrdinalIgnoreCase))
                    context.Request.Path = SynchPath;
                else if (last.EndsWith(".svc", StringComparison.OrdinalIgnoreCase) || last.Equals("infectioncontrol", StringComparison.OrdinalIgnoreCase))
                    context.Request.Path = InfectionControlPath;
                await next();
            });

            ((IApplicationBuilder)app).UseSoapEndpoint<HierarchyService>(HierarchyPath, new SoapEncoderOptions { MessageVersion = MessageVersion.Soap11 }, SoapSerializer.XmlSerializer);
            ((IApplicationBuilder)app).UseSoapEndpoint<SynchService>(SynchPath, new SoapEncoderOptions { MessageVersion = MessageVersion.Soap11 }, SoapSerializer.XmlSerializer);
            ((IApplicationBuilder)app).UseSoapEndpoint<InfectionControlService>(InfectionControlPath, new SoapEncoderOptions { MessageVersion = MessageVersion.Soap11 }, SoapSerializer.DataContractSerializer);

            // For the person or test running the stand-in: what it holds, and load to simulate.
            app.MapGet("/_stand-in/audits", () => Results.Json(store.StoredAudits()));
            app.MapPost("/_stand-in/busy", (int count) =>
            {
                store.AddBusyAnswers(count);
                return Results.Text("next " + count + " upload(s) answered busy");
            });

            app.Run();
        }
    }
}
