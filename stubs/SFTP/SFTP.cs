// Stand-in for the SFTP_LIB uploader library, which is not served: it uploads a file by SFTP with the
// served SSH.NET package. Host, port, user and password come from the environment (SFTP_HOST,
// SFTP_PORT, SFTP_USER, SFTP_PASSWORD); the app names none of them.
using System;
using System.IO;
using System.Threading.Tasks;
using Renci.SshNet;

namespace SFTP_LIB
{
    public class UploadResult
    {
        public bool Success { get; set; }
        public Exception Error { get; set; }
    }

    public class SFTP
    {
        public Task<UploadResult> UploadFile_Async(string localPath, string remoteFolder, string remoteName)
        {
            return Task.Run(() =>
            {
                try
                {
                    string host = Environment.GetEnvironmentVariable("SFTP_HOST") ?? "localhost";
                    int port = int.Parse(Environment.GetEnvironmentVariable("SFTP_PORT") ?? "22");
                    using (var client = new SftpClient(host, port, Environment.GetEnvironmentVariable("SFTP_USER") ?? "", Environment.GetEnvironmentVariable("SFTP_PASSWORD") ?? ""))
                    {
                        client.Connect();
                        if (!client.Exists(remoteFolder))
                            client.CreateDirectory(remoteFolder);
                        using (var file = File.OpenRead(localPath))
                            client.UploadFile(file, remoteFolder + "/" + remoteName);
                    }
                    return new UploadResult { Success = true };
                }
                catch (Exception e)
                {
                    return new UploadResult { Success = false, Error = e };
                }
            });
        }
    }
}
