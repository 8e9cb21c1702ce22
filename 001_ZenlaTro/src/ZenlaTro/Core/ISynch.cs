/*
 * Sets a service address and uploads raw audit bytes, returning strings.
 */
using System;

namespace ZenlaTro.Core
{
    public interface ISynch
    {
        void setNewURL(string url);
        string[] UploadAuditToQueue(int applicationId, Byte[] audit, string fileName);
    }
}
