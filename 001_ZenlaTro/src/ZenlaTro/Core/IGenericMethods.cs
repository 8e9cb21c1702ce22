using System;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.ServiceModel;

namespace ZenlaTro.Core
{
    /// <summary>
    /// Platform-specific helpers that shared core code reaches through this interface.
    /// </summary>
    public interface IGenericMethods
    {
        /// <summary>
        /// Encode the password
        /// </summary>
        /// <param name="pass"></param>
        /// <param name="salt"></param>
        /// <returns></returns>
        string EncodePassword(string pass, string salt);

        /// <summary>
        /// Delete all files in the input list - Called after the audits are uploaded.
        /// </summary>
        /// <param name="inputFileNames"></param>
        /// 

        void deleteFiles(List<string> inputFileNames);

        /// <summary>
        /// checks the internet connection
        /// </summary>
        /// 

        bool hasInternetConnection();

        /// <summary>
        /// Returns a string from a byte array
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        string decompressByteArray(byte[] input);

        /// <summary>
        /// Returns a compressed byte array from uncompressed file data - Used to compress the data before upload
        /// </summary>
        /// <param name="uncompressedFileData"></param>
        /// <returns></returns>
        byte[] compressToByteArray(byte[] uncompressedFileData);

        /// <summary>
        /// Returns a stream from a byte array response.
        /// </summary>
        /// <param name="uncompressedDestinationStream"></param>
        /// <returns></returns>
        Stream decompressStream(Stream uncompressedDestinationStream);

        // Report insights
        void ReportInsights(Exception e);

        /// <summary>
        /// Writes the given string out as XML for inspection while testing.
        /// </summary>
        void testWriteXML(string input);

        /// <summary>
        /// The deepcopy method used to create a clone
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        object DeepCopy(object obj);

        /// <summary>
        /// Gets the path to the Sqlite database
        /// </summary>
        /// <returns></returns>
        string GetLocalDBPath();

        /// <summary>
        /// Tells the underlying application that the cache is no longer valid
        /// </summary>
        void InvokeCacheNullAction();

        /// <summary>
        /// Creates a new instance of the WCF HttpBinding depending on if its secure
        /// </summary>
        /// <param name="IsHTTPS"></param>
        /// <returns></returns>
        BasicHttpBinding CreateBasicHttp(bool IsHTTPS);

        /// <summary>
        /// Retrieves the DNS License Texts for a given Base URL
        /// </summary>
        /// <param name="URI_String"></param>
        /// <returns></returns>
        string GetLicenseString(string URI_String);

        /// <summary>
        /// Tells the WCF Service reference tp Synch2 that the Address has changed
        /// </summary>
        void SetSynch2Reference();

        /// <summary>
        /// Tells the WCF Service reference to Hierarchy that the Address has changed
        /// </summary>
        void SetHierarchy2Reference();
    }
}
