/*
 * Downloads one asset bundle through Unity's version-keyed cache and exposes its status, progress
 * and bundle for polling. StartDownLoad runs only while the status is eADS_NONE; a failure resets
 * it so the download can be retried, while success leaves it at eADS_COMPLETE.
 */
using UnityEngine;
using System.Collections;

public class AssetDownLoader : MonoBehaviour 
{
	private AssetBundle m_AssetBundle;
	private WWW			m_WWW;

	private ASSET_DOWN_STATUS m_Status;

	private float		m_fLastProgress;

	IEnumerator DataDown(string URL, int version)
	{
		// The version number is used by Unity's cache to decide whether a stored copy can be
		// reused.
		m_WWW = WWW.LoadFromCacheOrDownload(URL, version);

		yield return m_WWW;

		if (!string.IsNullOrEmpty(m_WWW.error))
		{
			Debug.LogError(" AssetDownLoader Failed!! URL :" + URL + ", Version :" + version + ", Error :" + m_WWW.error);
			m_WWW.Dispose();
			m_WWW = null;
			m_Status = ASSET_DOWN_STATUS.eADS_NONE;
			yield break;
		}

		m_AssetBundle = m_WWW.assetBundle;

		m_Status = ASSET_DOWN_STATUS.eADS_COMPLETE;
		
		m_WWW.Dispose();
		m_WWW = null;

	}

	public void StartDownLoad(string URL, int version)
	{
		if (m_Status != ASSET_DOWN_STATUS.eADS_NONE)
		{
			Debug.LogWarning(" AssetDownLoader Already Started!! URL :" + URL + ", Version :" + version);
			return;
		}

		m_Status = ASSET_DOWN_STATUS.eADS_START;

		StartCoroutine(DataDown(URL, version));
	}

	public float GetProgress()
	{
		return m_fLastProgress;
	}

	public ASSET_DOWN_STATUS GetStatus()
	{
		return m_Status;
	}

	public AssetBundle GetAssetBundle()
	{
		return m_AssetBundle;
	}


	// Update is called once per frame
	void Update () 
	{
		// Progress is sampled only while a request exists, so after it finishes GetProgress keeps
		// the last sampled value.
		if (m_WWW != null)
		{
			m_fLastProgress = m_WWW.progress;
		}
	}
}
