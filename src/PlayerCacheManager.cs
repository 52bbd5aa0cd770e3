/*
 * Keeps named GameObjects and other Unity objects alive across scene loads and hands them out on
 * request. GetObj and GetObj_Texture choose the source. When the patch editor test is off and the
 * game runs in the editor or as the full version, they load from Resources by file name and ignore
 * the key. Otherwise they read the two dictionaries, which AddObj and AddObj_Texture must fill
 * beforehand. ClearAll destroys every entry in both dictionaries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression;

public class PlayerCacheManager : MonoBehaviour {
    
    /// <summary>
    /// Cached GameObjects by key. GetObj uses them as templates and returns clones, while FindObj
    /// returns the entry itself.
    /// </summary>
    Dictionary<string, GameObject> dicObj = new Dictionary<string, GameObject>();
    /// <summary>
    /// Cached non-GameObject objects by key. GetObj_Texture returns these entries themselves, not
    /// copies.
    /// </summary>
    Dictionary<string, UnityEngine.Object> dicObj_Texture = new Dictionary<string, UnityEngine.Object>();
    
    void Awake()
    {
        DontDestroyOnLoad(this);   // 씬 시작시 스크립트 파괴하지
    }

    void Update()
    {
    }
    
    // 강제 캐시됨 - 자원 낭비
    public void AddObj(string key, GameObject obj)
    {
        if (obj != null)
        {
            // Making the object a child of this persistent object keeps it alive when its scene
            // unloads.
            obj.transform.parent = this.gameObject.transform;
            // Dictionary.Add throws on a duplicate key, so a key can be added again only after
            // DeleteObj or ClearAll removes it.
            dicObj.Add(key, obj);
        }
    }
    
    public GameObject FindObj(string key)
    {
        GameObject obj = null;
        if (dicObj.TryGetValue(key, out obj))
        {
            // The cached instance itself is returned, made active, and not a copy. The result is
            // null when the key is missing.
            obj.SetActive(true); 
        }

        return obj;
    }

    // 해당 키로 오브젝트 반환
    // 1. 에디터 또는 풀버전이면 Resource폴더에서 가져옴
    // 2. 아니면 캐시된 애의 복사본 반환
    public GameObject GetObj(string key, string FileName)
    {
        // When the patch editor test is on, the cache path is taken even inside the editor.
        if (GlobalData.GetAssetPatchManager().isPatchEditorTest() == false)
            if (Application.isEditor == true || GlobalData.GetAssetPatchManager().isFullVersion() == true)
            {
                UnityEngine.Object _Obj = Resources.Load(FileName);
                if (_Obj == null)
                {
                    Debug.LogError(FileName + " Not Found");
                    return null;
                }

                return Instantiate(_Obj) as GameObject;
            }

        GameObject target_obj = null;
        if (dicObj.TryGetValue(key, out target_obj))
        {
            // The template is activated before cloning so the clone starts active, then hidden
            // again so that only the copy shows.
            target_obj.SetActive(true);
        }
        else
        {
            Debug.LogError("Cant Find Cached Object" + key);
            return null;
        }

        GameObject deepCopyed_obj = Instantiate(target_obj) as GameObject;
        target_obj.SetActive(false);

        return deepCopyed_obj;
    }
    
    public void DeactiveObj(string key)
    {
        GameObject obj = null;
        if (dicObj.TryGetValue(key, out obj))
        {
            obj.SetActive(false);
        }
    }

    public void DeactiveObjAll()
    {
        foreach (GameObject obj in dicObj.Values)
        {
            if (obj != null)
            {
                obj.SetActive(false);
            }
        }
    }

    public void DeleteObj(string key)
    {
        GameObject obj = null;
        if (dicObj.TryGetValue(key, out obj))
        {
            if (obj != null)
            {
                Destroy(obj);
            }
        }

        // Remove also runs for an absent key and does nothing then. Destroy takes effect only at
        // the end of the frame.
        dicObj.Remove(key);
    }

	public void ClearAll()
	{
		// 오브젝트 캐시 메모리 반환
		foreach(GameObject obj in dicObj.Values)
		{
			if (obj != null)
			{
				Destroy(obj);
			}
		}
		dicObj.Clear();

		// 텍스쳐 캐시 메모리 반환
		foreach (UnityEngine.Object obj in dicObj_Texture.Values)
		{
			if (obj != null)
			{
				Destroy(obj);
			}
		}
		dicObj_Texture.Clear();
	}


    // texture
    public void AddObj_Texture(string key, UnityEngine.Object obj)
    {
        dicObj_Texture.Add(key, obj);
    }

    public UnityEngine.Object FindObj_Texture(string key)
    {
        UnityEngine.Object obj = null;
        dicObj_Texture.TryGetValue(key, out obj);
        return obj;
    }

    public UnityEngine.Object GetObj_Texture(string key, string FileName)
    {
        if (GlobalData.GetAssetPatchManager().isPatchEditorTest() == false)
            if (Application.isEditor == true || GlobalData.GetAssetPatchManager().isFullVersion() == true)
            {
                UnityEngine.Object _Obj = Resources.Load(FileName);
                if (_Obj == null)
                {
                    Debug.LogError(FileName + " Not Found");
                    return null;
                }

                return Instantiate(_Obj);
            }

        UnityEngine.Object target_obj = null;
        if (dicObj_Texture.TryGetValue(key, out target_obj) == false)
        {
            Debug.LogError("Cant Find Cached Object" + key);
            return null;
        }

        // Unlike GetObj, this returns the cached entry itself, so any change the caller makes is
        // seen by every later lookup.
        return target_obj;
    }
	
}
