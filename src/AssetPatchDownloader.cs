/*
 * Runs a patch state machine on a component that persists across scenes. DownloadStart reads the
 * saved bundle list, and Update then moves m_DownLoadSeq through fetching the server list, asking
 * the player to confirm, fetching each outdated bundle, loading the default bundles and fetching
 * server config. Each stage is a coroutine that writes the next state into m_DownLoadSeq, and
 * Update chooses the coroutine for the current state every frame. m_CurrentLists holds installed
 * entries and m_PatchNeedDataLists holds pending ones. After each finished bundle, the installed
 * list is rewritten to NewPatchData.txt, and the static bLoadStart flag keeps list and bundle-load
 * coroutines from overlapping.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;


public class AssetPatchDownloader : MonoBehaviour
{
	/// <summary>
	/// Base address for non-table bundles, which are fetched as .zip files.
	/// </summary>
	private string m_URL = "http://download.patchserver.example/AndroidData_v107/";
	/// <summary>
	/// Base address for the patch list, the server data text and the AssetBundle_NEW_TBL bundle.
	/// </summary>
	private string m_TBLURL = "http://download.patchserver.example/AndroidData_v107/";
	/// <summary>
	/// Index into m_PatchNeedDataLists of the bundle being fetched; -1 means no bundle has started
	/// yet.
	/// </summary>
	private int m_CurDownCount = -1;
	private bool bIsFullVersion = false;
    private bool bIsPatchEditorTest = false;
    /// <summary>
    /// When true, Update jumps from ServerIPDown straight to Complete without fetching
    /// ServerData.txt.
    /// </summary>
    private bool bIsSkipIPDown = false;
    /// <summary>
    /// Set when DownloadServerIP is started and cleared when it gets any response, so Update starts
    /// it once per attempt.
    /// </summary>
    private bool bServerIPDownStart = false;

    /// <summary>
    /// Entries currently installed, loaded from NewPatchData.txt and updated as each bundle
    /// finishes.
    /// </summary>
    List<PatchDataList> m_CurrentLists = new List<PatchDataList>();
    List<PatchDataList> m_TotalLists = new List<PatchDataList>();
	/// <summary>
	/// Server entries whose name is missing locally or whose version differs; downloads run in this
	/// list's order.
	/// </summary>
	List<PatchDataList> m_PatchNeedDataLists = new List<PatchDataList>();
	List<string> m_FileEntry = new List<string>();

    private PatchSequence m_DownLoadSeq;

    /// <summary>
    /// Major version read from the server list and written back into NewPatchData.txt.
    /// </summary>
    UInt32 m_majorVersion;

	/// <summary>
	/// Confirm popup instance, destroyed when either of its buttons is pressed.
	/// </summary>
	GameObject PatchPopupUI;

	void Awake()
	{
        // Keeps the downloader alive across scene loads so its running coroutines and state carry
        // over.
        DontDestroyOnLoad(this);
	}

    public bool isFullVersion()
    {
        return bIsFullVersion;
    }

    public bool isSkipIPDown()
    {
        return bIsSkipIPDown;
    }

    public bool isPatchEditorTest()
    {
        return bIsPatchEditorTest;
    }

    public void ClearFileList()
    {
		m_PatchNeedDataLists.Clear();
		m_FileEntry.Clear();
    }

    public string GetAssetBundleFileURL(string key)
    {
        string URL = string.Empty;

		// Any key containing TBL maps to the single table bundle: "AssetBundle_TBL" gives
		// .../AssetBundle_NEW_TBL.unity3d, while "AssetBundle_Game" gives
		// .../AssetBundle_Game.unity3d.
		if(key.Contains("TBL"))
		{
            URL = "file:///" + Application.persistentDataPath + "/AssetBundle_NEW_TBL.unity3d";
        }
        else
        {
            URL = "file:///" + Application.persistentDataPath + "/" + key + ".unity3d";
        }
		
        return URL;
	}

    private void OnGUI()
    {
	}

	public bool IsStart()
	{
		// Compares enum values, so any state greater than PatchSequence_None counts as started.
		if(m_DownLoadSeq > PatchSequence.PatchSequence_None)
			return true;
		else
			return false;		
	}

	public void DownloadStart()
	{
		// Collects names of files already in persistent storage to learn whether a saved patch
		// list exists.
		string[] entris = System.IO.Directory.GetFiles(Path.Combine("file://", Application.persistentDataPath));
		for(int i = 0; i < entris.Length; ++i )
		{
			m_FileEntry.Add(Path.GetFileName(entris[i]));
		}
		
		//Main Check
		bool bFind = false;
		for( int i = 0; i < m_FileEntry.Count; ++i )
		{
			if(m_FileEntry[i] == "NewPatchData.txt")
			{
				bFind = true;
			}
		}
		
		// Without a saved list, m_CurrentLists stays empty, so every server entry will later be
		// queued for download.
		if(bFind == true)
		{
			//Device CHeck
			FileStream fs = new FileStream(Application.persistentDataPath + "/NewPatchData.txt", FileMode.Open);
			if( null != fs )
			{
				Byte[] buffer = new Byte[(int)fs.Length];
				fs.Read(buffer, 0, (int)fs.Length);
				
				MemoryStream ms = new MemoryStream(buffer);
				StreamReader sr = new StreamReader(ms);
				String cstr = sr.ReadToEnd();
				sr.Close();
				ms.Close();
				fs.Close();
				
				// Split on commas only; index 0 is the header written by WritePatchDataTxt, so
				// parsing starts at 1. Numeric fields may begin with a line break, which
				// UInt32.Parse accepts as leading whitespace.
				string[] textArray = cstr.Split(',');
				int dataCount = 1;
				
				//majorVersion = 버전 CSV 파일 maror 체크 - Caution!! 
				UInt32 majorVersion = UInt32.Parse(textArray[dataCount++]);
				
				//AssetCount = List Count
				UInt32 AssetCount = UInt32.Parse(textArray[dataCount++]);
				
				// The saved major version is read only to step past it, because m_majorVersion
				// comes from the server. Each saved entry is three fields, for example "3",
				// "AssetBundle_Game" and a display name, which gives verNum 3.
				for( UInt32 i =0; i < AssetCount; i++)
				{
					PatchDataList Data;
					Data = new PatchDataList();
					Data.verNum		= UInt32.Parse(textArray[dataCount++].Replace("\r\n", string.Empty));
					Data.strName	= textArray[dataCount++].Replace("\r\n", string.Empty);
					Data.strDpName	= textArray[dataCount++];
					
					m_CurrentLists.Add(Data);
				}
			}
		}

		// Set whether or not a saved list was found; Update then starts the server list download.
		m_DownLoadSeq = PatchSequence.PatchSequence_PatchListDown;
	}

    IEnumerator DownloadServerIP()
    {
        // Its text is handed to the network manager's LoadConfig. A request error or a missing
        // NetManager object both end in NetworkFail.
        WWW ServerIP = new WWW(m_TBLURL + "ServerData.txt");

        yield return ServerIP;

        // Cleared on every result so that a later return to ServerIPDown can start a new attempt.
        bServerIPDownStart = false;

        if (ServerIP.error != null)
        {
            m_DownLoadSeq = PatchSequence.PatchSequence_NetworkFail;
            ActiveNetworkFailPopup();
        }
        else
        {
            GameObject net = GameObject.Find("NetManager");
            if (net)
            {
                s_NetManager NETMANAGER = net.GetComponent<s_NetManager>();
                NETMANAGER.m_NetworkManager.LoadConfig(ServerIP.text);
                m_DownLoadSeq = PatchSequence.PatchSequence_Complete;
            }
            else
            {
                m_DownLoadSeq = PatchSequence.PatchSequence_NetworkFail;
                ActiveNetworkFailPopup();
            }
        }
    }

    IEnumerator DownloadPatchList()
    {
        WWW PatchListData = new WWW(m_TBLURL + "NewPatchData.txt");

        yield return PatchListData;

        if (PatchListData.error != null)
        {
            m_DownLoadSeq = PatchSequence.PatchSequence_NetworkFail;
            ActiveNetworkFailPopup();
        }
        else
        {
            // Entries are only collected while still in PatchListDown and before any are queued,
            // so a repeated run adds nothing twice.
            if (m_DownLoadSeq == PatchSequence.PatchSequence_PatchListDown
				&& m_PatchNeedDataLists.Count == 0)
            {
				
                string[] textArray = PatchListData.text.Split(',');
                int dataCount = 1;

                // Same layout as the saved list, except that each server entry has a fourth field,
                // size.
                m_majorVersion = UInt32.Parse(textArray[dataCount++]);

                UInt32 AssetCount = UInt32.Parse(textArray[dataCount++]);

                //Per Apk Version Check!
                TextAsset textAsset = Resources.Load("Version") as TextAsset;
                // The version built into the app, read from the Version text resource, must equal
                // the server's major version, or patching stops in PatchSequence_MajorVersionFail.
                UInt32 CurrentVersion = UInt32.Parse(textAsset.text.ToString());

                if (m_majorVersion != CurrentVersion)
                {
                    m_DownLoadSeq = PatchSequence.PatchSequence_MajorVersionFail;

					GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( BCommonStringTBL.GetStringG( 220567 ), BCommonStringTBL.GetStringG( 220877 ), false, null, null ) );
                }
                else
                {
                    for (UInt32 i = 0; i < AssetCount; i++)
                    {
                        PatchDataList Data = new PatchDataList();

                        Data.verNum = UInt32.Parse(textArray[dataCount++].Replace("\r\n", string.Empty));
                        Data.strName = textArray[dataCount++].Replace("\r\n", string.Empty);
                        Data.strDpName = textArray[dataCount++];
                        Data.size = UInt32.Parse(textArray[dataCount++]);

                        m_TotalLists.Add(Data);

                        //현재 버전과 비교
                        bool bFind = false;

                        // An entry counts as up to date only when a saved entry has the same name
                        // and the same version. For example, saved Game v3 against server Game v4
                        // queues Game, and a TBL entry found only on the server is queued too.
                        for (int j = 0; j < m_CurrentLists.Count; ++j)
                        {
                            if (m_CurrentLists[j].strName == Data.strName)
                            {
                                if (m_CurrentLists[j].verNum == Data.verNum)
                                {
                                    //이전버전과 일치
                                    bFind = true;
                                }
                            }
                        }

                        if (bFind == false)
                        {
                            //버전이 다르면 다운로드 하기 위해, 저장해둔다.
                            //이전버전에 항목이 없으면 다운로드 하기 위해, 저장해둔다.
                            m_PatchNeedDataLists.Add(Data);
                        }
                    }

                    // Sum of the size fields of queued entries, shown with an MB suffix; sizes 12
                    // and 5 show "17MB".
                    UInt32 DataSize = 0;

                    for( int i = 0; i < m_PatchNeedDataLists.Count; ++i )
                    {
						DataSize += m_PatchNeedDataLists[i].size;
					}

                    // With nothing queued it goes straight to ServerDataDown; otherwise it waits
                    // in the confirm state until a popup button changes it.
                    if (m_PatchNeedDataLists.Count == 0)
                    {
						m_DownLoadSeq = PatchSequence.PatchSequence_ServerDataDown;
                    }
                    else
                    {
                        m_DownLoadSeq = PatchSequence.PatchSequence_PatchListDown_Confirm;
                        //Patch Popup Active
                        switch (GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang)
                        {
                            case 1:
                                ActivePatchConfirmPopup("MLB Perfect Inning에 오신것을 환영합니다.", "게임을 진행하기 위해서는 추가 데이터 다운로드가 필요합니다.\r\n와이파이 환경이 아니면 요금이 부과될 수 있습니다.\r\n\r\n다운로드를 진행하시겠습니까?",
                                    DataSize.ToString() + "MB", "확인", "취소");
                                break;
                            case 3:
                                ActivePatchConfirmPopup("MLB パーフェクトイニングへようこそ", "ゲームに進むためにデータのダウンロードが必要です。\r\nWi-fiで通信可能な環境ではない場合、通信料が発生することがあります。\r\nダウンロードを行ないますか?",
                                    DataSize.ToString() + "MB", "はい", "いいえ");
                                break;
                            case 2:
                                ActivePatchConfirmPopup("歡迎來完善美國職棒大聯盟的局。", "為了在您需要下載的進步，遊戲的附加數據。\r\nWi-Fi環境中，有可能收取費用。\r\n\r\n下載你要繼續嗎？",
                                    DataSize.ToString() + "MB", "確認", "取消");
                                break;
                            case 4:
                                ActivePatchConfirmPopup("Bienvenido a Perfect entradas MLB.", "Los datos adicionales con el fin de avanzar en el\r\njuego que necesita para descargar.\r\nEntorno Wi-Fi, los cargos pueden ser aplicables.\r\n\r\nDescargar ¿Quiere continuar?",
                                    DataSize.ToString() + "MB", "Aceptar", "Cancelar");
                                break;
                            default:
                                ActivePatchConfirmPopup("Welcome to MLB Perfect Inning!", "Additional download is required to play the game.\r\nData fee may apply if Wi-fi is not used.\r\n\r\nProceed with download?",
                                    DataSize.ToString() + "MB", "Accept", "Cancel");
                                break;
                        }
                    }

					// Only the matching-version path clears bLoadStart, which LoadDefaultData also
					// needs to be false before it loads.
					bLoadStart = false;
                }
            }
        }
    }

    /// <summary>
    /// Shared guard, set by Update while the list download runs and by LoadDefaultData while a
    /// bundle loads.
    /// </summary>
    static bool bLoadStart = false;

    /// <summary>
    /// Update starts a fresh instance every frame while in ServerDataDown, so each run is one short
    /// pass. It compares m_CurDownCount with the manager's loaded count to decide whether to record
    /// a finished bundle and start the next.
    /// </summary>
    IEnumerator DownloadPatch()
    {
        if (m_DownLoadSeq > PatchSequence.PatchSequence_ServerDataDown)
            yield return null;

		if(AssetBundleManager.networkDownFail == true)
		{
            m_DownLoadSeq = PatchSequence.PatchSequence_NetworkFail;
            ActiveNetworkFailPopup();
		}

		if(AssetBundleManager.IsUnzipStart() == false)
		{
	        // All queued bundles are loaded, so record the last one and move on. Trace with three
	        // queued: loaded 0 starts index 0; loaded 1 records 0 and starts 1; loaded 2 records 1
	        // and starts 2; loaded 3 reaches this branch and records 2.
	        if (m_PatchNeedDataLists.Count == AssetBundleManager.GetLoadedAssetCount())
	        {
	            if (m_PatchNeedDataLists.Count > 0 && m_CurDownCount > -1)
	            {
					//같은 이름이 있는 지 확인 후, 삭제해준다.
					int FindIndex = -1;
					// Replaces an installed entry of the same name with the new one; if several
					// match, only the last is removed.
					for(int i = 0; i < m_CurrentLists.Count; ++i)
					{
		                if(m_PatchNeedDataLists[m_CurDownCount].strName == m_CurrentLists[i].strName)
		                {
		                    FindIndex = i;
		                }
					}
					if(FindIndex != -1)
						m_CurrentLists.RemoveAt(FindIndex);
					
					//추가
					m_CurrentLists.Add(m_PatchNeedDataLists[m_CurDownCount]);
					// Rewriting after each bundle lets a later DownloadStart treat already
					// finished bundles as current.
					WritePatchDataTxt();
	            }
	
	            StopCoroutine("DownloadPatch");
	            m_DownLoadSeq = PatchSequence.PatchSequence_DefaultDataLoad;
	            yield break;
	        }
		}

		// The index trails the loaded count, which means the bundle at m_CurDownCount has finished
		// downloading.
		if (m_CurDownCount < AssetBundleManager.GetLoadedAssetCount())
		{
			//다운로드가 끝나면, 압축푸는 과정 추가
			if(AssetBundleManager.IsUnzipStart() == true)
			{
				// While unzipping, this pass only continues the unzip, and the index does not
				// advance until the unzip ends.
				AssetBundleManager.UnzipDownloaded_Bundle();
			}
			else
			{
		        if (m_CurDownCount > -1)
		        {
					//같은 이름이 있는 지 확인 후, 삭제해준다.
					int FindIndex = -1;
					for(int i = 0; i < m_CurrentLists.Count; ++i)
					{
		                if(m_PatchNeedDataLists[m_CurDownCount].strName == m_CurrentLists[i].strName)
		                {
		                    FindIndex = i;
		                }
					}
					if(FindIndex != -1)
						m_CurrentLists.RemoveAt(FindIndex);
					
					//추가
					m_CurrentLists.Add(m_PatchNeedDataLists[m_CurDownCount]);
					WritePatchDataTxt();
		        }
				
		        m_CurDownCount++;
		        
				StopCoroutine("AssetBundleManager.AssetBundle_Caching_TBL");
                StopCoroutine("AssetBundleManager.AssetBundle_Caching");
                // The table bundle is fetched as .unity3d from the table address with the TBL
                // caching routine; every other bundle is a .zip from m_URL.
                if(m_PatchNeedDataLists[m_CurDownCount].strName == "AssetBundle_NEW_TBL")
                    StartCoroutine(AssetBundleManager.AssetBundle_Caching_TBL(m_TBLURL + m_PatchNeedDataLists[m_CurDownCount].strName + ".unity3d", (int)m_PatchNeedDataLists[m_CurDownCount].verNum, m_PatchNeedDataLists[m_CurDownCount].strName, true));
                else
                    StartCoroutine(AssetBundleManager.AssetBundle_Caching(m_URL + m_PatchNeedDataLists[m_CurDownCount].strName + ".zip", (int)m_PatchNeedDataLists[m_CurDownCount].verNum, m_PatchNeedDataLists[m_CurDownCount].strName, true));
			}
		}
    }

	/// <summary>
	/// Started every frame like DownloadPatch. LoadedCount picks the step, and bLoadStart stops a
	/// newer instance from repeating a load already in progress.
	/// </summary>
	IEnumerator LoadDefaultData()
	{
        if (m_DownLoadSeq > PatchSequence.PatchSequence_DefaultDataLoad)
            yield return null;

        if (AssetBundleManager.LoadedCount() == 0 && bLoadStart == false)
        {
            bLoadStart = true;

            // The table bundle goes through the encrypted loader and its second step before the
            // game bundle loads.
            yield return StartCoroutine(AssetBundleManager.LoadEnscryptBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_TBL")));
            yield return StartCoroutine(AssetBundleManager.LoadEnscryptBundleCoroutine2());

            bLoadStart = false;
        }

        if (AssetBundleManager.LoadedCount() == 1 && bLoadStart == false)
        {
            bLoadStart = true;
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Game")));
            bLoadStart = false;
        }

        // Two or more loaded bundles means the default data is ready.
        if (AssetBundleManager.LoadedCount() >= 2)
        {
            m_DownLoadSeq = PatchSequence.PatchSequence_ServerIPDown;
        }
	}

	public bool IsComplete()
	{
		return m_DownLoadSeq == PatchSequence.PatchSequence_Complete;
	}

	public bool IsMajorVersionFail()
	{
		return (m_DownLoadSeq == PatchSequence.PatchSequence_MajorVersionFail);
	}
	
	public string GetFileNameString()
	{
		string QutError = string.Empty;

		switch(m_DownLoadSeq)
		{
		case PatchSequence.PatchSequence_ServerDataDown:
			{
				// Gives the display name only during ServerDataDown and only for an index in
				// range; otherwise it stays empty.
				if(m_CurDownCount >= 0 && m_PatchNeedDataLists.Count > m_CurDownCount)
				{
					QutError = m_PatchNeedDataLists[m_CurDownCount].strDpName;
				}
			}
			break;
		}
		
		return QutError;
	}
	
	public string GetCurFileProgressString()
	{
		string QutError = string.Empty;

		switch(m_DownLoadSeq)
		{
		case PatchSequence.PatchSequence_ServerDataDown:
			{
				// Current download fraction as a truncated percent, so 0.537 gives "53".
				QutError = ((int)(AssetBundleManager.GetCurDownloadProgress() * 100.0f)).ToString();
			}
			break;
		}
		
		return QutError;
	}
	
	//Progress String GetFunction.
	public float GetProgress()
	{
		switch(m_DownLoadSeq)
		{
            case PatchSequence.PatchSequence_PatchListDown:
		        return 0;
		case PatchSequence.PatchSequence_ServerDataDown:
			{
				float QutProgress = 0f;
				
				// Finished bundles plus the current fraction, over the queue length. With 4
				// queued, 1 loaded and 0.5 progress, this gives 0.25 + 0.125 = 0.375.
				QutProgress = (float)AssetBundleManager.GetLoadedAssetCount() / m_PatchNeedDataLists.Count;
				QutProgress += AssetBundleManager.GetCurDownloadProgress() / m_PatchNeedDataLists.Count;
				
				return QutProgress;
			}
		}
		
		return 0f;
	}
	
	public PatchSequence GetCurSeq()
	{
		return m_DownLoadSeq;
	}

	// Update is called once per frame
	void Update()
	{
		if(m_DownLoadSeq == PatchSequence.PatchSequence_None)
		{
			return;
		}

		// States without a case here, such as the confirm wait and the failure states, leave
		// Update idle until a callback changes m_DownLoadSeq.
		switch( m_DownLoadSeq )
		{
            case PatchSequence.PatchSequence_PatchListDown:
                // bLoadStart stops the list coroutine from being restarted each frame;
                // DownloadPatchList clears it when done.
                if (bLoadStart == false)
                    StartCoroutine(DownloadPatchList());
				bLoadStart = true;
                break;

            case PatchSequence.PatchSequence_ServerDataDown:
                StopCoroutine("DownloadPatchList");
                // Started every frame in this state, with each instance making one pass.
                StartCoroutine(DownloadPatch());
                break;

            case PatchSequence.PatchSequence_DefaultDataLoad:
                StopCoroutine("DownloadPatch");
                StartCoroutine(LoadDefaultData());
                break;

            case PatchSequence.PatchSequence_ServerIPDown:
                if (bIsSkipIPDown == true)
                    m_DownLoadSeq = PatchSequence.PatchSequence_Complete;
                else if (bServerIPDownStart == false)
                {
                    bServerIPDownStart = true;
                    StopCoroutine("LoadDefaultData");
                    StartCoroutine(DownloadServerIP());
                }
                break;
		}
	}

    private void WritePatchDataTxt()
    {
        // Matches what DownloadStart parses: a header line, a line with the major version and
        // count, then one version,name,display-name line per entry. Sizes are not saved, and
        // CreateText replaces the previous file.
        string m_StringPathFile = Application.persistentDataPath + "/NewPatchData.txt";

        FileInfo theSourceFile = new FileInfo(m_StringPathFile);
        StreamWriter writer = null;

        writer = theSourceFile.CreateText();

        writer.WriteLine("PatchData,");
        writer.WriteLine(m_majorVersion.ToString() + ", " + m_CurrentLists.Count.ToString() + ",");

        for (int i = 0; i < m_CurrentLists.Count; ++i)
        {
            writer.WriteLine(m_CurrentLists[i].verNum.ToString() + "," +
                m_CurrentLists[i].strName + "," +
                m_CurrentLists[i].strDpName + ",");
		}

        writer.Close();
    }
	
	private void PatchDownOk(GameObject go)
	{
		// The confirm button starts the bundle downloads.
		m_DownLoadSeq = PatchSequence.PatchSequence_ServerDataDown;

        if (PatchPopupUI != null)
            Destroy(PatchPopupUI);
	}
	
	private void PatchDownCancel(GameObject go)
	{
        if (PatchPopupUI != null)
            Destroy(PatchPopupUI);
		
        // The cancel button ends the app by disposing thread handles and killing the current
        // process.
        System.Diagnostics.ProcessThreadCollection currentThreads = System.Diagnostics.Process.GetCurrentProcess().Threads;
        foreach (System.Diagnostics.ProcessThread thisThread in currentThreads)
            thisThread.Dispose();

        System.Diagnostics.Process current = System.Diagnostics.Process.GetCurrentProcess();

        // Force kill
        current.Kill();

        Resources.UnloadUnusedAssets();

        UnityToApp.GameExit();

        Application.Quit();
	}

	void ActiveNetworkFailPopup()
	{
		// Failure text is chosen by language code, with English for any code not listed; OK calls
		// PatchFailOk.
		switch(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang)
		{
		case 1:
			GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( string.Empty, "현재 네트워크 연결이 원할하지 못합니다.\r\n잠시 후 다시 시도해 주세요.", false, PatchFailOk, "확인" ) );
			break;
		case 3:
			GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( string.Empty, "ネットワークが混雑しています。\r\nしばらくしてから再度ご利用下さい。", false, PatchFailOk, "はい" ) );
			break;
		case 2:
			GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( string.Empty, "網路狀態不穩定，\r\n請稍後重試。", false, PatchFailOk, "確認" ) );
			break;
		case 4:
			GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( string.Empty, "La conexión a la red no es estable.\r\nPor favor, intenta de nuevo más tarde.", false, PatchFailOk, "Aceptar" ) );
			break;
		default:
			GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( string.Empty, "Current network connection is unstable.\r\nPlease try again momentarily.", false, PatchFailOk, "Accept" ) );
			break;
		}
	}
	
	void PatchFailOk(GameObject go)
	{
		// The failure popup's OK goes back through the level manager.
		GlobalData.GetLevelManager().OnBack(null);
	}

	void ActivePatchConfirmPopup(string Title, string Title2, string Message, string Ok, string Cancel)
	{
		// Builds the popup from the UI/PatchConfirmPopup prefab and looks up labels and buttons by
		// child name under PatchConfirmPopup_Frame.
		PatchPopupUI = GameObject.Instantiate(Resources.Load("UI/PatchConfirmPopup")) as GameObject;
		
		PatchPopupUI.transform.FindChild("PatchConfirmPopup_Frame").FindChild("Title").gameObject.GetComponent<UILabel>().text		= Title;
		PatchPopupUI.transform.FindChild("PatchConfirmPopup_Frame").FindChild("Title2").gameObject.GetComponent<UILabel>().text		= Title2;
		// The Message argument, which is the size string from DownloadPatchList, goes into the
		// Desc label.
		PatchPopupUI.transform.FindChild("PatchConfirmPopup_Frame").FindChild("Desc").gameObject.GetComponent<UILabel>().text			= Message;
		
		UIImageButton PatchConfirmOk		= PatchPopupUI.transform.FindChild("PatchConfirmPopup_Frame").FindChild("OK").gameObject.GetComponent<UIImageButton>();
		UIImageButton PatchConfirmCancel	= PatchPopupUI.transform.FindChild("PatchConfirmPopup_Frame").FindChild("Cancel").gameObject.GetComponent<UIImageButton>();
		
		PatchConfirmOk.onClick				= PatchDownOk;
		PatchConfirmCancel.onClick			= PatchDownCancel;

		PatchConfirmOk.Text					= Ok;
		PatchConfirmCancel.Text				= Cancel;
		
		PatchConfirmOk.DefaultClickSound		= E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CONFIRM;
		PatchConfirmCancel.DefaultClickSound	= E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
		
		GameObject Anchor = GameObject.Find("Anchor");
		if(Anchor != null)
		{
		    // Reparenting keeps world scale, so local scale is reset to one to match the anchor.
		    PatchPopupUI.transform.parent = Anchor.transform;
		    PatchPopupUI.transform.localScale = Vector3.one;
		}

		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN, true);
	}
}
