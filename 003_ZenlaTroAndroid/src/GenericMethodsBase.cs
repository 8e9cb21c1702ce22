using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using DnsClient;
using DnsClient.Protocol;
using Newtonsoft.Json;
using ZenlaTro.Core;

namespace ZenlaTro.Linked
{
    /// <summary>
    /// The platform work that the core reaches through IGenericMethods; the app supplies the
    /// connectivity check and the cache-null notice.
    /// </summary>
    public abstract class GenericMethodsBase : IGenericMethods
    {
        public abstract bool hasInternetConnection();

        public abstract void InvokeCacheNullAction();

        /// <summary>
        /// The ASP.NET membership hashed form that Membership.Password/PasswordSalt come in: SHA1 over
        /// the Base64-decoded salt followed by the UTF-16LE password bytes, Base64-encoded.
        /// </summary>
        public string EncodePassword(string pass, string salt)
        {
            byte[] saltBytes = Convert.FromBase64String(salt);
            byte[] passBytes = Encoding.Unicode.GetBytes(pass);
            byte[] all = new byte[saltBytes.Length + passBytes.Length];
            Buffer.BlockCopy(saltBytes, 0, all, 0, saltBytes.Length);
            Buffer.BlockCopy(passBytes, 0, all, saltBytes.Length, passBytes.Length);
            using (SHA1 sha1 = SHA1.Create())
            {
                return Convert.ToBase64String(sha1.ComputeHash(all));
            }
        }

        public void deleteFiles(List<string> inputFileNames)
        {
            foreach (string fileName in inputFileNames)
            {
                File.Delete(fileName);
            }
        }

        public string decompressByteArray(byte[] input)
        {
            using (Stream decompressed = decompressStream(new MemoryStream(input)))
            using (StreamReader reader = new StreamReader(decompressed, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        public byte[] compressToByteArray(byte[] uncompressedFileData)
        {
            MemoryStream output = new MemoryStream();
            using (GZipStream gzip = new GZipStream(output, CompressionMode.Compress))
            {
                gzip.Write(uncompressedFileData, 0, uncompressedFileData.Length);
            }
            return output.ToArray();
        }

        public Stream decompressStream(Stream compressedSourceStream)
        {
            MemoryStream output = new MemoryStream();
            using (GZipStream gzip = new GZipStream(compressedSourceStream, CompressionMode.Decompress))
            {
                gzip.CopyTo(output);
            }
            output.Position = 0;
            return output;
        }

        static readonly object insightsLock = new object();

        /// <summary>
        /// There is no insights service to report to: each report goes to insights.log beside the database.
        /// </summary>
        public void ReportInsights(Exception e)
        {
            lock (insightsLock)
            {
                File.AppendAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "insights.log"), DateTime.Now + " " + e + Environment.NewLine);
            }
        }

        public void testWriteXML(string input)
        {
            File.WriteAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "test.xml"), input);
        }

        /// <summary>
        /// A copy through JSON of every public property, so the copy shares nothing with obj.
        /// </summary>
        public object DeepCopy(object obj)
        {
            if (obj == null)
                return null;
            return JsonConvert.DeserializeObject(JsonConvert.SerializeObject(obj), obj.GetType());
        }

        public string GetLocalDBPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ZenlaTro.db");
        }

        public BasicHttpBinding CreateBasicHttp(bool IsHTTPS)
        {
            BasicHttpBinding binding = new BasicHttpBinding(IsHTTPS ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None)
            {
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferSize = int.MaxValue
            };
            if (IsHTTPS)
            {
                // The callers send the web service user name and licence password.
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
            }
            return binding;
        }

        /// <summary>
        /// The text of the first TXT record of the URL's host; empty when there is none or no answer.
        /// </summary>
        public string GetLicenseString(string URI_String)
        {
            try
            {
                LookupClient lookup = new LookupClient(new LookupClientOptions { Timeout = TimeSpan.FromSeconds(1), Retries = 0 });
                IDnsQueryResponse response = lookup.Query(new Uri(URI_String).Host, QueryType.TXT);
                TxtRecord record = response.Answers.TxtRecords().FirstOrDefault();
                return record == null ? string.Empty : string.Concat(record.Text);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public void SetSynch2Reference()
        {
            ServiceContainer.Resolve<ISynch>().setNewURL(AppConfigurations.SynchURL);
        }

        public void SetHierarchy2Reference()
        {
            ServiceContainer.Resolve<IHierarchy>().setNewURL(AppConfigurations.HierarchyURL);
        }
    }
}
