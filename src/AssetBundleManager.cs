/*
 * Loads Unity asset bundles from local files or URLs, downloads patch data, and caches every
 * loaded bundle in one of three static dictionaries keyed by file name. A repeated gate sends all
 * loads to Resources.Load instead whenever the app is not in patch-editor test mode and is either
 * running in the editor or is the full version. Download coroutines share the single www field,
 * whose progress GetCurDownloadProgress reports, and DownCount, which counts completed downloads.
 * AssetBundle_Caching with bSave keeps the zip bytes in UnZipStream, and UnzipDownloaded_Bundle
 * must be called later to extract them into persistentDataPath.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;

public static class AssetBundleManager
{
    /// <summary>
    /// Shared by every download coroutine, so progress reflects whichever download started last;
    /// the caching coroutines null it when done so progress falls back to 0.
    /// </summary>
    private static WWW www;
    /// <summary>
    /// Starts true only when the Resources bypass applies, because then no download is needed;
    /// otherwise it stays false until SetDone.
    /// </summary>
    private static bool sbDone;

    public  static bool networkDownFail = false;
    

    static Dictionary <string, AssetBundle > dictAssetBundle;
    static Dictionary <string, AssetBundle > dictUncopressedAssetBundle;
    static Dictionary <string, AssetBundle > dictPlayerAssetBundle;
    
    private static string curFileName;
    private static byte[] curDecryptedData;

    /// <summary>
    /// Incremented once for each successful AssetBundle_Caching or AssetBundle_Caching_TBL download
    /// and read through GetLoadedAssetCount.
    /// </summary>
    private static uint DownCount = 0;

    /// <summary>
    /// Holds downloaded zip bytes between AssetBundle_Caching and UnzipDownloaded_Bundle;
    /// bUnzipStart is true while this is waiting to be extracted.
    /// </summary>
    private static Stream UnZipStream = null;
    private static bool bUnzipStart = false;

    /// <summary>
    /// Runs on first use of the class, so GlobalData's patch manager must already be available by
    /// then.
    /// </summary>
    static AssetBundleManager ()
    {
        if (GlobalData.GetAssetPatchManager().isPatchEditorTest() == false)
        {
            if (Application.isEditor == true || GlobalData.GetAssetPatchManager().isFullVersion())
            {
                sbDone = true;
            }
        }       
        dictAssetBundle =  new Dictionary <string, AssetBundle >();
        dictUncopressedAssetBundle = new Dictionary<string, AssetBundle>();
        dictPlayerAssetBundle = new Dictionary<string, AssetBundle>();
    }

    public static void UnloadAll()
    {
        // Unload(true) also destroys objects already loaded from each bundle, not only the bundle
        // data.
        foreach (AssetBundle bundle in dictAssetBundle.Values)
        {
            if (bundle != null)
            {
                bundle.Unload(true);
            }
        }
        
        dictAssetBundle.Clear();

        // The other two caches are emptied as well, so after this call no bundle remains cached in
        // any dictionary.
        UnLoadUncompressedAssetBundleData(true);
        UnLoadInGameUsingBundle();

        Debug.LogWarning("Unload Asset Bundle Complete");
    }
    
    public static int LoadedCount()
    {
        return dictAssetBundle.Count;
    }

    /// <summary>
    /// Unlike the other loaders this has no Resources bypass; it preloads every asset in the bundle
    /// and caches it by file name, and does nothing if that name is already cached.
    /// </summary>
    public static void LoadAssetBundleAll(string key)
    {
        key = GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(key);
        
        AssetBundle bundle;
        
        if (dictAssetBundle.TryGetValue(Path.GetFileName(key), out bundle) == false)
        {
            bundle = AssetBundle.CreateFromFile(key.Replace("file:///", string.Empty));
            
            if (bundle != null)
            {
                bundle.LoadAll();
            
                dictAssetBundle.Add(Path.GetFileName(key), bundle);
            }
        }
    }
    
    /// <summary>
    /// Returns the asset from a bundle cached by LoadAssetBundleAll or LoadBundleCoroutine; if the
    /// bundle is not cached it falls back to Resources.Load with the full DataName.
    /// </summary>
    public static Object LoadAssetBundleData(string key, string DataName)
    {
        if (GlobalData.GetAssetPatchManager().isPatchEditorTest() == false)
        {
            if (Application.isEditor == true || GlobalData.GetAssetPatchManager().isFullVersion())
            {
                return Resources.Load(DataName);
            }
        }
        key = GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(key);

        AssetBundle bundle;

        if (dictAssetBundle.TryGetValue(Path.GetFileName(key), out bundle))
        {
            // Bundle assets are looked up by bare name, so "UI/Icons/Sword" becomes "Sword".
            string fileName = Path.GetFileName(DataName);

            Object obj = bundle.Load(fileName);

            return obj;
        }

        Debug.LogWarning("Local Data Load : " + key);

        return Resources.Load(DataName);
    }


    public static void UnLoadUncompressedAssetBundleData(bool bUnloadAll = false)
    {

        if (GlobalData.GetAssetPatchManager().isPatchEditorTest() == false)
        {
            if (Application.isEditor == true || GlobalData.GetAssetPatchManager().isFullVersion())
            {
                // In bypass mode nothing is ever added to this cache, so there is nothing to
                // unload.
                return;
            }
        }      
        foreach (AssetBundle bundle in dictUncopressedAssetBundle.Values)
        {
            if (bundle != null)
            {
                bundle.Unload(bUnloadAll);
            }
        }

        dictUncopressedAssetBundle.Clear();
    }


    /// <summary>
    /// Returns the bundle's mainAsset without instantiating it, and keeps the bundle cached until
    /// UnLoadUncompressedAssetBundleData; a load exception or a null bundle yields null.
    /// </summary>
    public static Object LoadUncompressedAssetBundleData(string Url, string FileName)
    {
        if (GlobalData.GetAssetPatchManager().isPatchEditorTest() == false)
        {
            if (Application.isEditor == true || GlobalData.GetAssetPatchManager().isFullVersion())
            {
                return Resources.Load(FileName);
            }
        }
        FileName = Path.GetFileName(FileName).Replace(".unity3d", string.Empty);

        Url = GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(Url);

        AssetBundle bundle = null;

        if (dictUncopressedAssetBundle.TryGetValue(Path.GetFileName(Url), out  bundle) == false)
        {
            try
            {
                bundle = AssetBundle.CreateFromFile(Url.Replace("file:///", string.Empty));
            }
            catch (System.Exception ex)
            {
                return null;
            }


            if (bundle != null)
            {
                dictUncopressedAssetBundle.Add(Path.GetFileName(Url), bundle);
            }
            else
            {
                Debug.LogError("Data miss");
                return null;
            }
        }

        return bundle.mainAsset;
    }

    /// <summary>
    /// Instantiates the bundle's mainAsset as a GameObject; with bUnload the bundle is not kept in
    /// dictPlayerAssetBundle and is unloaded right after instantiating.
    /// </summary>
    public static GameObject LoadAssetBundleDataNew(string Url, string FileName, bool bUnload = false)
    {
        if (GlobalData.GetAssetPatchManager().isPatchEditorTest() == false)
        {
            if (Application.isEditor == true || GlobalData.GetAssetPatchManager().isFullVersion())
            {
                Object obj1 = Resources.Load(FileName);

                if (obj1 == null)
                {
                    Debug.LogError("File Not Found : " + FileName);
                    return null;
                }

                return GameObject.Instantiate(obj1) as GameObject;
            }
        }
        // Used only in error messages, for example "Effects/Fire.unity3d" becomes "Fire".
        FileName = Path.GetFileName(FileName).Replace(".unity3d", string.Empty);

        Url = GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(Url);

        AssetBundle bundle = null;

        if (dictPlayerAssetBundle.TryGetValue(Path.GetFileName(Url), out  bundle) == false)
        {
            bundle = AssetBundle.CreateFromFile(Url.Replace("file:///", string.Empty));

            if (bundle != null)
            {
                // With bUnload the bundle is deliberately left out of the cache because it is
                // unloaded once the instance exists.
                if (bUnload == false)
                {
                    dictPlayerAssetBundle.Add(Path.GetFileName(Url), bundle);
                }
            }
            else
            {
                Debug.LogError("Data miss");
            }
        }

        if (bundle == null || bundle.mainAsset == null)
        {
            Debug.LogError("Asset Bundle Not Found : " + FileName);
            return null;
        }

        GameObject particle = GameObject.Instantiate(bundle.mainAsset) as GameObject;

        // Unload(false) frees the bundle data but keeps the new instance and its assets alive;
        // Remove also evicts an entry cached by an earlier call without bUnload.
        if (bUnload == true)
        {
            dictPlayerAssetBundle.Remove(Path.GetFileName(Url));
            bundle.Unload(false);
        }

        return particle;
    }

    /// <summary>
    /// Same flow as LoadAssetBundleDataNew but returns a plain Object, caches a bundle only when it
    /// has a mainAsset, and turns every exception into a null result after freeing unused memory.
    /// </summary>
    public static Object LoadAssetBundleDataNew2(string Url, string FileName, bool bUnload = false)
    {
        try
        {
            if (GlobalData.GetAssetPatchManager().isPatchEditorTest() == false)
            {
                if (Application.isEditor == true || GlobalData.GetAssetPatchManager().isFullVersion())
                {
                    Object obj1 = Resources.Load(FileName);

                    if (obj1 == null)
                    {
                        Debug.LogWarning("File Not Found : " + FileName);
                        return null;
                    }

                    return GameObject.Instantiate(obj1);
                }
            }
            FileName = Path.GetFileName(FileName).Replace(".unity3d", string.Empty);

            Url = GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(Url);

            AssetBundle bundle = null;

            if (dictPlayerAssetBundle.TryGetValue(Path.GetFileName(Url), out  bundle) == false)
            {
                bundle = AssetBundle.CreateFromFile(Url.Replace("file:///", string.Empty));

                if (bundle != null && bundle.mainAsset != null)
                {
                    if (bUnload == false)
                    {
                        dictPlayerAssetBundle.Add(Path.GetFileName(Url), bundle);
                    }
                }
                else
                {
                    Debug.LogError("Data miss");
                }
            }

            if (bundle == null)
            {
                Debug.LogError("Asset Bundle Not Found : " + FileName);

                Resources.UnloadUnusedAssets();
                System.GC.Collect();
                return null;
            }

            // A bundle without a mainAsset was never cached, so it is fully unloaded here to avoid
            // leaking it.
            if (bundle.mainAsset == null)
            {
                Debug.LogError("Asset Bundle Main asset error : " + FileName);

                bundle.Unload(true);

                Resources.UnloadUnusedAssets();
                System.GC.Collect();
                return null;
            }

            Object obj = GameObject.Instantiate(bundle.mainAsset);

            if (bUnload == true)
            {
                dictPlayerAssetBundle.Remove(Path.GetFileName(Url));
                bundle.Unload(false);
            }

            return obj;
        }
        catch (System.Exception ex)
        {
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
            return null;
        }
    }

    /// <summary>
    /// Unload(true) destroys every object instantiated from these bundles' assets, so this is only
    /// safe once those instances are no longer needed.
    /// </summary>
    public static void UnLoadInGameUsingBundle()
    {
        if (GlobalData.GetAssetPatchManager().isPatchEditorTest() == false)
        {
            if (Application.isEditor == true || GlobalData.GetAssetPatchManager().isFullVersion())
            {
                return;
            }
        }
        AssetBundle loadedAssetBundle;
        foreach (string key in dictPlayerAssetBundle.Keys)
        {
            if (dictPlayerAssetBundle.TryGetValue(key, out loadedAssetBundle))
                loadedAssetBundle.Unload(true);
        }

        dictPlayerAssetBundle.Clear();
    }

    /// <summary>
    /// Downloads and caches a bundle by file name unless that name is already cached; on a download
    /// error or missing bundle nothing is cached and no error is raised.
    /// </summary>
    public static IEnumerator LoadBundleCoroutine(string url)
    {
        if (url != string.Empty)
        {
            string FileName = Path.GetFileName(url);

            if (dictAssetBundle.ContainsKey(FileName) == false)
            {
                www = new WWW(url);
                yield return www;

                if (www.error == null && www.assetBundle != null)
                {
                    dictAssetBundle.Add(FileName, www.assetBundle);
                }

                www.Dispose();
            }
        }
    }

    /// <summary>
    /// Only downloads and decrypts into curDecryptedData and curFileName;
    /// LoadEnscryptBundleCoroutine2 must run afterwards to build and cache the bundle.
    /// </summary>
    public static IEnumerator LoadEnscryptBundleCoroutine(string url)
    {
        if (url != string.Empty)
        {
            curFileName = Path.GetFileName(url);

            if (dictAssetBundle.ContainsKey(curFileName) == false)
            {
                www = new WWW(url);
                yield return www;
                byte[] encryptedData = www.bytes;
                curDecryptedData = EncryptSteam.Decrypt2byte(encryptedData);
                www.Dispose();
            }
        }
    }
    /// <summary>
    /// Reads the shared curFileName and curDecryptedData left by the last
    /// LoadEnscryptBundleCoroutine run; Dictionary.Add throws if that name is already cached.
    /// </summary>
    public static IEnumerator LoadEnscryptBundleCoroutine2()
    {
        AssetBundleCreateRequest req = AssetBundle.CreateFromMemory(curDecryptedData);
        yield return req;

        if (req.assetBundle != null)
        {
            dictAssetBundle.Add(curFileName, req.assetBundle);
        }
    }

    /// <summary>
    /// On error sets networkDownFail and throws inside the coroutine, so DownCount is not
    /// incremented and www is left set.
    /// </summary>
    public static IEnumerator AssetBundle_Caching_TBL(string url, int version, string keyName, bool bSave)
    {
        www = new WWW(url);
        yield return www;

        if (www.error != null)
        {
            networkDownFail = true;
            throw new System.Exception("WWW download:" + www.error);
        }


        // For example keyName "ItemTBL" is saved as "ItemTBL.unity3d", whose name contains "TBL"
        // and is therefore written encrypted by SaveAssetBundle.
        string FileName = keyName + ".unity3d";

        if (bSave)
        {
            SaveAssetBundle(www.bytes, FileName);
        }

        DownCount++;

        www.Dispose();
        www = null;
    }

    /// <summary>
    /// Second step after AssetBundle_Caching with bSave: extracts the held zip into
    /// persistentDataPath, then drops the stream and frees unused memory; with no pending stream it
    /// only frees memory.
    /// </summary>
    public static void UnzipDownloaded_Bundle()
    {
        // Cleared before extracting, so IsUnzipStart already reports false while this call is
        // still running.
        bUnzipStart = false;

        if (UnZipStream != null)
        {
            UnzipFromStream(UnZipStream, Application.persistentDataPath);
            UnZipStream.Dispose();
            UnZipStream = null;
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        
        
    }
  
    /// <summary>
    /// With bSave the downloaded bytes are treated as a zip and held in UnZipStream for
    /// UnzipDownloaded_Bundle instead of being extracted here.
    /// </summary>
    public static IEnumerator AssetBundle_Caching(string url, int version, string keyName, bool bSave)
    {
        www = new WWW(url);
        yield return www;
        
        if (www.error != null)
        {
            networkDownFail = true;
            throw new System.Exception("WWW download:" + www.error);
        }

        

        if (bSave)
        {
			bUnzipStart = true;
            // The MemoryStream wraps the downloaded bytes, so the data stays alive after www is
            // disposed on the next lines.
            UnZipStream = new MemoryStream(www.bytes);

			
            www.Dispose();
            www = null;
            
            GlobalData.GetLevelManager().GetLogoSceneManager().SetUpdateFileNameHeader(string.Format("Extracting"));
        }
        else
        {
            www.Dispose();
            www = null;

            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
         
		DownCount++;
    }

    /// <summary>
    /// Writes nothing in bypass mode; names containing "TBL" are encrypted through EncryptSteam,
    /// and all others are written raw, overwriting any existing file.
    /// </summary>
    static private void SaveAssetBundle(byte[] byteData, string fileName)
    {
        if (GlobalData.GetAssetPatchManager().isPatchEditorTest() == false)
        {
            if (Application.isEditor == true || GlobalData.GetAssetPatchManager().isFullVersion())
            {
                return;
            }
        }
        if (fileName.Contains("TBL"))
        {
            MemoryStream memStream = new MemoryStream();
            BinaryWriter br = new BinaryWriter(memStream);

            string path = Application.persistentDataPath;

            // The whole payload is copied into a memory stream because
            // EncryptSteam.EncryptMemStream takes a stream and a target path.
            br.Seek(0, SeekOrigin.Begin);
            br.Write(byteData, 0, byteData.Length);
            br.Flush();
            memStream.Flush();

            EncryptSteam.EncryptMemStream(memStream, path + "/" + fileName, false);

            br.Close();
            memStream.Close();
        }
        else
        {
            string path = Application.persistentDataPath;

            FileStream fileStream = new FileStream(path + "/" + fileName, FileMode.Create);

            fileStream.Seek(0, SeekOrigin.Begin);
            fileStream.Write(byteData, 0, byteData.Length);
            fileStream.Flush();

            fileStream.Close();
        }
    }

    public static uint GetLoadedAssetCount()
    {
        return DownCount;
    }

    public static float GetCurDownloadProgress()
    {
        // Returns 0 when no caching download is in flight.
        if (www != null)
        {
            return www.progress;
        }

        return 0.0f;
    }

    public static bool IsDone()
    {
        return sbDone;
    }

    public static void SetDone(bool bDone)
    {
        sbDone = bDone;
    }

    public static bool IsUnzipStart()
    {
        return bUnzipStart;
    }


    /// <summary>
    /// Extracts every entry of a zip stream into the given folder.
    /// </summary>
    /// <param name="zipStream"></param>
    /// <param name="outFolder"></param>
	public static void UnzipFromStream(Stream zipStream, string outFolder)
    {
        ZipInputStream zipInputStream = new ZipInputStream(zipStream);

        // An empty outFolder means the current directory; the trailing separator makes the prefix
        // test exact, so "/data" does not match "/data2/file".
        string baseFolder = Path.GetFullPath(string.IsNullOrEmpty(outFolder) ? "." : outFolder);
        if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            baseFolder += Path.DirectorySeparatorChar;
        }

        ZipEntry zipEntry = zipInputStream.GetNextEntry();
        while (zipEntry != null)
        {
            string entryFileName = zipEntry.Name;
            byte[] buffer = new byte[4096];     // 4K is optimum
            string fullZipToPath = Path.GetFullPath(Path.Combine(outFolder, entryFileName));
            // Entries whose resolved path falls outside the output folder, such as "../x.txt", are
            // skipped without writing anything.
            if (!fullZipToPath.StartsWith(baseFolder, System.StringComparison.Ordinal))
            {
                zipEntry = zipInputStream.GetNextEntry();
                continue;
            }
            string directoryName = Path.GetDirectoryName(fullZipToPath);
            if (directoryName.Length > 0)
            {
                // The folder is created for every entry, so directory entries produce their folder
                // even though only file entries are written below.
                Directory.CreateDirectory(directoryName);
            }

            if (zipEntry.IsFile)
            using (FileStream streamWriter = File.Create(fullZipToPath))
            {
                // File.Create overwrites any existing file with the entry's contents, copied in
                // 4096-byte chunks.
                ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(zipInputStream, streamWriter, buffer);
            }

            zipEntry = zipInputStream.GetNextEntry();
        }

        zipInputStream.Dispose();
    }
}
