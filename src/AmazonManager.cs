/*
 * Uploads, downloads, checks for and deletes one save file in an S3-style bucket over HTTP, with
 * each request signed by the S3 HMAC-SHA1 scheme. AmazonManager derives the local folder and the
 * object name, calls the amazon class, then updates IsExistFile and shows a popup for the outcome.
 * The amazon class builds each request with AmazonUtil.GetRequest and signs it with
 * AddAuthorization, which gets its canonical string from MakeCanonicalString. TransferStream
 * copies the bytes. Send and receive close the game database before they touch the file.
 */
using System.Collections.Generic;
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security;
using System.Net.Security;
using System.Globalization;



/// <summary>
/// Outcome of a transfer; ShowErrorpopup turns each non-success value into a popup.
/// </summary>
public enum AMAZON_RESULT
{
    SUCCESS,

    NOT_EXIST_LOCAL_FILE,
    NOT_EXIST_AMAZON_FILE,

    EXIST_LOCAL_FILE
}


/// <summary>
/// Game-side entry point. All four public methods derive the same folder and object name, so the
/// local file name and the remote key are always identical.
/// </summary>
class AmazonManager : Singlton<AmazonManager>
{
    /// <summary>
    /// Result of the last check: set true by a successful upload and false after a successful
    /// download or any delete.
    /// </summary>
    public bool IsExistFile = false;

    amazon s3 = new amazon();

    public bool IsExistSavedData()
    {
        string saveFilePath = string.Format("{0}/garlania/mlb2014", UnityEngine.Application.persistentDataPath);
        // The object name is the game index between a fixed prefix and suffix, so index 7 gives
        // "$48367123". The local file is saveFilePath + "/" + that name.
        string directoryName = string.Format("$4836{0}123", GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nGameIndex.ToString());

        // True only when a signed GET for the object gets a successful response.
        IsExistFile = s3.SearchDataAmazonS3Request(directoryName, saveFilePath);

        return IsExistFile;
    }

    public void SendAmazon()
    {
        GlobalData.GetLevelManager().m_GameDataStorage.CloseDB();

        string saveFilePath = string.Format("{0}/garlania/mlb2014", UnityEngine.Application.persistentDataPath);
        string directoryName = string.Format("$4836{0}123", GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nGameIndex.ToString());


        AMAZON_RESULT result = s3.SendAmazonS3Request(directoryName, saveFilePath);

        GameUI.ActiveLoadingUI(false, string.Empty);

        if (result == AMAZON_RESULT.SUCCESS)
        {
            // After a successful upload the local copy is removed. Uploading the same index again
            // then returns NOT_EXIST_LOCAL_FILE until a new save file is written.
            File.Delete(saveFilePath + "/" + directoryName);

            // Pressing OK runs OkExitGame.
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, BCommonStringTBL.GetStringG(1019359), true, OkExitGame, null));

            IsExistFile = true;
        }
        else
        {
            ShowErrorpopup(result);
        }

    }

    public void ReceiveAmazon()
    {
        GlobalData.GetLevelManager().m_GameDataStorage.CloseDB();

        string saveFilePath = string.Format("{0}/garlania/mlb2014", UnityEngine.Application.persistentDataPath);
        string directoryName = string.Format("$4836{0}123", GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nGameIndex.ToString());

        AMAZON_RESULT result = s3.ReceiveAmazonS3Request(directoryName, saveFilePath);

        GameUI.ActiveLoadingUI(false, string.Empty);

        if (result == AMAZON_RESULT.SUCCESS)
        {
            // The remote copy is removed after it has been downloaded. The delete reports nothing
            // back, so its failure goes unnoticed.
            s3.DeleteAmazonS3Request(directoryName, saveFilePath);

            IsExistFile = false;

            // Pressing OK returns to the logo scene through GoLogoScene.
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, BCommonStringTBL.GetStringG(1019360), true, GoLogoScene, null));
        }
        else
        {
            ShowErrorpopup(result);
        }

    }

    public void DeleteAmazon()
    {
        string saveFilePath = string.Format("{0}/garlania/mlb2014", UnityEngine.Application.persistentDataPath);
        string directoryName = string.Format("$4836{0}123", GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nGameIndex.ToString());

        s3.DeleteAmazonS3Request(directoryName, saveFilePath);

        // Cleared whether or not the delete reached the server.
        IsExistFile = false;
    }

    private void ShowErrorpopup(AMAZON_RESULT error)
    {
        GameUI.ActiveLoadingUI(false, string.Empty);

        // SUCCESS and any unlisted value fall through with no popup.
        switch(error)
        {
            case AMAZON_RESULT.NOT_EXIST_LOCAL_FILE:
                {
                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, "Amazon Error 1", true, null, null));
                }
                break;

            case AMAZON_RESULT.NOT_EXIST_AMAZON_FILE:
                {
                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, BCommonStringTBL.GetStringG(1060119), true, null, null));
                }
                break;

            case AMAZON_RESULT.EXIST_LOCAL_FILE:
                {
                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, "Amazon Error 3", true, null, null));
                }
                break;
        }
    }

    private void GoLogoScene(UnityEngine.GameObject go)
    {
        GlobalData.GetLevelManager().m_GameSceneManager.LoadScene(GameScene.LogoScene);
    }

    private void OkExitGame(UnityEngine.GameObject go)
    {
        // Outside the editor the process is ended. In the editor the logo scene is loaded instead.
        if (UnityEngine.Application.isEditor == false)
        {
            System.Diagnostics.Process.GetCurrentProcess().Kill();

            UnityEngine.Application.Quit();
        }
        else
        {
            GlobalData.GetLevelManager().m_GameSceneManager.LoadScene(GameScene.LogoScene);
        }
    }
}

public class amazon
{
    /// <summary>
    /// Used both in the request URL and in the resource path that gets signed, so the two always
    /// match.
    /// </summary>
    private static readonly string BUCKET = "savedata-bucket";
    // The save store: the S3 stand-in on this machine (see README), addressed by path (host/bucket/key).
    public static string AWS_S3_URL = "http://127.0.0.1:45301/" + BUCKET + "/";
    /// <summary>
    /// The key id goes into the Authorization header. The secret below is the HMAC key used for
    /// signing.
    /// </summary>
    public static readonly string AWS_ACCESS_KEY_ID = "YOUR_AWS_ACCESS_KEY_ID";
    public static readonly string AWS_SECRET_ACCESS_KEY = "YOUR_AWS_SECRET_ACCESS_KEY";

    // Send File
    public AMAZON_RESULT SendAmazonS3Request(string itemName, string path)
    {
        // Installed process-wide before each request. It accepts a certificate only when there are
        // no SSL policy errors.
        ServicePointManager.ServerCertificateValidationCallback = Validator;

        try
        {
            // A missing local file returns before any network traffic.
            if (File.Exists(path + "/" + itemName) == false)
            {
                return AMAZON_RESULT.NOT_EXIST_LOCAL_FILE;
            }

            using Stream upload = (Stream)File.OpenRead(path + "/" + itemName);

            // A timeout of -1 means no timeout. The content length is the file size, and the body
            // must match it exactly because write buffering is off.
            HttpWebRequest request = AmazonUtil.GetRequest(AWS_S3_URL + itemName, "PUT", -1, "text/plain", (long)((FileStream)upload).Length);

            if (request.ClientCertificates == null)
            {
                return AMAZON_RESULT.NOT_EXIST_AMAZON_FILE;
            }

            // Signing has to come after every header is set, because the signature covers
            // content-type and the x-amz-acl header that GetRequest adds for PUT.
            AmazonUtil.AddAuthorization(BUCKET, itemName, request);

            Stream download = request.GetRequestStreamAsync().GetAwaiter().GetResult(); // throws the WebException itself, which GetRequestStream wraps in an AggregateException

            try
            {
                // On success TransferStream closes both streams itself. The finally block disposes
                // the request stream again on every path.
                AMAZON_RESULT result = AmazonUtil.TransferStream(upload, download);

                if (result == AMAZON_RESULT.SUCCESS)
                {
                    // The response is requested only after the whole body is written. A server
                    // error here raises a WebException, which maps to NOT_EXIST_AMAZON_FILE.
                    request.GetResponse().Close();
                }

                return result;
            }
            finally
            {
                if (download != null)
                {
                    download.Dispose();
                }
            }
        }
        catch (WebException e)
        {
            // Every WebException, including a plain network failure, is reported as
            // NOT_EXIST_AMAZON_FILE.
            return AMAZON_RESULT.NOT_EXIST_AMAZON_FILE;
        }

    }

    // Receive File
    public AMAZON_RESULT ReceiveAmazonS3Request(string itemName, string path)
    {
        ServicePointManager.ServerCertificateValidationCallback = Validator;

        string amazonS3Url = AWS_S3_URL + itemName;

        try
        {
            // Create Request
            HttpWebRequest request = AmazonUtil.GetRequest(AWS_S3_URL + itemName, "GET", 50000, string.Empty, 0);

            // Check Correct S3 URL
            if (request.ClientCertificates == null)
            {
                return AMAZON_RESULT.NOT_EXIST_AMAZON_FILE;
            }

            // Add Authorization
            AmazonUtil.AddAuthorization(BUCKET, itemName, request);

            // Receive request
            using HttpWebResponse response = request.GetResponse() as HttpWebResponse;

            // GetResponse throws a WebException for a non-success status, so reaching this line
            // means the object was returned.
            Stream upload = response.GetResponseStream();

            // Create Stream
            using Stream download = (Stream)File.Create(path + "/" + itemName);

            // Stream To File
            return AmazonUtil.TransferStream(upload, download);
        }
        catch(WebException e)
        {
            return AMAZON_RESULT.NOT_EXIST_AMAZON_FILE;
        }
    }

    /// <summary>
    /// Sends a signed DELETE and discards the outcome. A WebException is caught and ignored, so
    /// callers cannot tell whether the object was removed.
    /// </summary>
    public void DeleteAmazonS3Request(string itemName, string path)
    {
        string amazonS3Url = AWS_S3_URL + itemName;

        try
        {
            HttpWebRequest request = AmazonUtil.GetRequest(AWS_S3_URL + itemName, "DELETE", 50000, string.Empty, 0);

            AmazonUtil.AddAuthorization(BUCKET, itemName, request);

            using HttpWebResponse response = request.GetResponse() as HttpWebResponse;

            Stream download = response.GetResponseStream();
        }
        catch (WebException e)
        {
            
        }

    }

    /// <summary>
    /// Existence is tested with a full GET. A successful GetResponse means true, and the body is
    /// never read.
    /// </summary>
    public bool SearchDataAmazonS3Request(string itemName, string path)
    {
        ServicePointManager.ServerCertificateValidationCallback = Validator;

        string amazonS3Url = AWS_S3_URL + itemName;

        try
        {
            HttpWebRequest request = AmazonUtil.GetRequest(AWS_S3_URL + itemName, "GET", 50000, string.Empty, 0);

            if (request.ClientCertificates == null)
            {
                return false;
            }

            // Add Authorization
            AmazonUtil.AddAuthorization(BUCKET, itemName, request);

            using HttpWebResponse response = request.GetResponse() as HttpWebResponse;

            Stream upload = response.GetResponseStream();
        }
        catch (WebException e)
        {
            return false;
        }

        return true;
    }

    public static bool Validator(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
    {
        return sslPolicyErrors == SslPolicyErrors.None;
    }
}

/// <summary>
/// Puts a null first argument before anything else. Compare(null, null) returns -1, and
/// Compare("a", null) returns 1.
/// </summary>
public class StringComparer : IComparer<string>
{
    private CompareInfo compareInfo;
    private CompareOptions compareOptions;

    public StringComparer(CompareInfo compareInfo, CompareOptions compareOptions)
    {
        this.compareInfo = compareInfo;
        this.compareOptions = compareOptions;
    }

    public int Compare(string a, string b)
    {
        if (a == null)
        {
            return -1;
        }

        if (b == null)
        {
            return 1;
        }

        return compareInfo.Compare(a, b, compareOptions);
    }
}

public class AmazonUtil
{
    public static readonly string ALTERNATIVE_DATE_HEADER = "x-amz-date";
    public static readonly string AMAZON_HEADER_PREFIX = "x-amz-";

    public static string GetHttpDate()
    {
        // Formatted in UTC with the invariant culture, so day and month names stay English on any
        // device locale.
        return DateTime.UtcNow.ToString("ddd, dd MMM yyyy HH:mm:ss ", CultureInfo.InvariantCulture) + "GMT";
    }

    /// <summary>
    /// Builds the text that gets signed. Worked example for an upload: the verb "PUT", then the
    /// content-md5 value (empty), then the content-type value "text/plain", then the date value
    /// (empty), then "x-amz-acl:private" and "x-amz-date:…". Each of these ends with a newline and
    /// they come in that sorted order. The resource "/savedata-bucket/" plus the key follows last.
    /// </summary>
    public static string MakeCanonicalString(string verb, string bucketName, string key, SortedList<string, string> headers)
    {
        StringBuilder buf = new StringBuilder();

        // Append verb and Return '\n'
        buf.Append(verb);
        buf.Append("\n");

        // Make Comparer (Order in alphabet)
        StringComparer comparer = new StringComparer(CompareInfo.GetCompareInfo(string.Empty), CompareOptions.StringSort);

        // Sort
        SortedList<string, string> interest = new SortedList<string, string>(comparer);

        // Add Request Headers
        if (headers != null)
        {
            foreach (string key_ in headers.Keys)
            {
                // Names are lowercased before filtering. Only content-type, content-md5, date and
                // x-amz- headers are kept.
                string lk = key_.ToLower();

                if (lk.Equals("content-type") || lk.Equals("content-md5") || lk.Equals("date") || lk.StartsWith(AMAZON_HEADER_PREFIX))
                {
                    interest.Add(lk, headers[key_]);
                }
            }
        }

        // Use alternative date header, if specified
        if (interest.ContainsKey(ALTERNATIVE_DATE_HEADER))
        {
            // When x-amz-date is present the date line is signed empty. AddAuthorization always
            // adds x-amz-date, so this branch always runs for these requests. Add would throw if a
            // date header were already present.
            interest.Add("date", string.Empty);
        }

        // Insert mandatory headers
        string[] mheaders = { "content-type", "content-md5" };

        foreach (string mheader in mheaders)
        {
            // Mandatory headers that are absent get empty values, so their lines still appear in
            // fixed positions.
            if (interest.IndexOfKey(mheader) == -1)
            {
                interest.Add(mheader, string.Empty);
            }
        }

        // Add sorted headers to String Builder (Canonical String)
        foreach (string key_ in interest.Keys)
        {
            // Add sorted headers to String Builder (Canonical String)
            if (key_.StartsWith(AMAZON_HEADER_PREFIX))
            {
                // x-amz- headers contribute "name:value" with the value trimmed. The other headers
                // contribute only their value.
                buf.Append(key_).Append(":").Append(interest[key_].Trim());
            }
            else
            {
                buf.Append(interest[key_]);
            }
            // Return '\n'
            buf.Append("\n");
        }

        // Append Resource path
        buf.Append("/");

        // Add Bucket Name
        if (bucketName != null && !bucketName.Equals(string.Empty))
        {
            buf.Append(bucketName);
            buf.Append("/");
        }

        // Add File Name
        if (!string.IsNullOrEmpty(key))
        {
            buf.Append(key);
        }

        return buf.ToString();
    }

    public static AMAZON_RESULT TransferStream(Stream Source, Stream Dest)
    {
        byte[] buffer = new byte[1024];

        int bytesRead = 0;

        try
        {
            // Copies in 1 KB chunks until Read returns 0 at end of stream.
            while (true)
            {
                bytesRead = Source.Read(buffer, 0, buffer.Length);

                if (bytesRead == 0)
                {

                    break;
                }

                Dest.Write(buffer, 0, bytesRead);
            }
            // Both streams are closed only on a successful copy. After an exception they are left
            // for the caller's using or finally to dispose.
            Source.Close();
            Dest.Close();
        }
        catch (Exception e)
        {
            // Any read or write failure, whatever its cause, comes back as NOT_EXIST_AMAZON_FILE.
            return AMAZON_RESULT.NOT_EXIST_AMAZON_FILE;
        }

        return AMAZON_RESULT.SUCCESS;
    }

    public static HttpWebRequest GetRequest(string url, string method, int timeout, string contentType, long contentlength)
    {
        // Create Http Request
        HttpWebRequest httpRequest = WebRequest.Create(url) as HttpWebRequest;

        // With write buffering off, ContentLength must equal the bytes written. Redirects are
        // returned as responses instead of being followed.
        httpRequest.AllowWriteStreamBuffering = false;
        httpRequest.AllowAutoRedirect = false;
        httpRequest.UserAgent = "Amazon S3 CSharp Library";
        httpRequest.Method = method;
        // Given in milliseconds: 50000 for GET and DELETE, and -1 (no timeout) for upload.
        httpRequest.Timeout = timeout;
        httpRequest.ContentType = contentType;
        httpRequest.ContentLength = contentlength;

        if (method == "PUT")
        {
            // Only PUT requests carry this header, and it is included in the signature.
            httpRequest.Headers.Add("x-amz-acl", "private");
        }

        return httpRequest;
    }

    public static void AddAuthorization(string buket, string key, System.Net.WebRequest request)
    {
        // Added only if absent, so signing a request again keeps its first timestamp.
        if (request.Headers[ALTERNATIVE_DATE_HEADER] == null)
        {
            request.Headers.Add(ALTERNATIVE_DATE_HEADER, GetHttpDate());
        }

        SortedList<string, string> headers = new SortedList<string, string>();

        // Every header is copied. MakeCanonicalString decides which of them are signed.
        foreach (string key_ in request.Headers)
        {
            headers.Add(key_, request.Headers[key_]);
        }

        // Covers the case where Content-Type is missing from the header collection. The request's
        // ContentType, possibly empty, is signed instead.
        if (!headers.ContainsKey("Content-Type"))
        {
            headers.Add("Content-Type", request.ContentType);
        }

        UTF8Encoding encoding = new UTF8Encoding();

        string canonicalString = MakeCanonicalString(request.Method, buket, key, headers);

        HMACSHA1 hmac = new HMACSHA1(encoding.GetBytes(amazon.AWS_SECRET_ACCESS_KEY));

        // HMAC-SHA1 of the UTF-8 canonical string under the secret key, Base64-encoded, then sent
        // as "AWS <key id>:<signature>".
        string encodedCanonical = Convert.ToBase64String(hmac.ComputeHash(encoding.GetBytes(canonicalString.ToCharArray())));

        request.Headers.Add(HttpRequestHeader.Authorization, "AWS " + amazon.AWS_ACCESS_KEY_ID + ":" + encodedCanonical);
    }
}
