/*
 * Opens and closes full-screen tutorial overlays and a help menu built from prefabs under
 * Resources/UI/Tutorial. While one is up, the game is frozen by setting Time.timeScale to 0, and
 * the scale saved in m_TimeSclae is restored on close. ActiveTutorial builds one overlay per
 * TutorialList value, collects its page dot sprites into PageObj and hooks UICenterOnChild so
 * ScrollFinish lights the dot of the centered page. The help menu lists one button per
 * TutorialList value; a click hides the menu and calls ActiveTutorial with fromHelpMenu true,
 * which skips the seen-once record and the pause and shows a back button to the menu. Tutorial_Obj
 * and m_HelpMenuPopup double as the open flags, and DeactiveTutorial also closes a hidden menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialManager : MonoBehaviour 
{
    /// <summary>
    /// Page dot objects of the open tutorial, in page order, so that index i pairs with the grid's
    /// centered index i in ScrollFinish; it stays empty for single-panel tutorials.
    /// </summary>
    List<GameObject> PageObj = new List<GameObject>();
    /// <summary>
    /// Help menu instance; it is non-null while the menu exists, shown or hidden, and
    /// ActiveHelpMenuPopup reuses it rather than rebuilding it.
    /// </summary>
    GameObject m_HelpMenuPopup;
    /// <summary>
    /// Open tutorial overlay; while it is non-null, automatic tutorials and the bad-release overlay
    /// are refused.
    /// </summary>
    GameObject Tutorial_Obj;
    /// <summary>
    /// Scroll-centering component of a paged tutorial, read by ScrollFinish; it is set to null on
    /// close so a grid from an earlier overlay is not read.
    /// </summary>
    UICenterOnChild Tutorial_Grid;
    /// <summary>
    /// Time scale saved when the game was paused; DeactiveTutorial and DeactiveHelpMenuPopup both
    /// write it back.
    /// </summary>
    float m_TimeSclae;

    /// <summary>
    /// Keeps the manager across scene loads so its fields survive, while the overlays it parents
    /// under scene objects do not.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);

        Initialize();
    }

    public void Initialize()
    {
    }

    /// <summary>
    /// Builds the menu on the first call, saving the current scale and pausing. While the menu
    /// already exists, this call only reshows it and leaves the pause and the saved scale alone.
    /// That is the path OnHelpMenuBtn takes, because the menu was only hidden when the tutorial
    /// opened.
    /// </summary>
    public void ActiveHelpMenuPopup()
    {
        if (m_HelpMenuPopup == null)
        {
            m_TimeSclae = Time.timeScale;
            Time.timeScale = 0.0f;

            m_HelpMenuPopup = Instantiate(Resources.Load("UI/Tutorial/TutorialPrefab_HelpMenu")) as GameObject;
            GameObject GoAnchor = GameObject.Find("Camera");
            if (GoAnchor != null)
            {
                // Setting the parent keeps the world transform, which alters localScale, so it is
                // reset to one; if "Camera" is missing, the popup stays at the scene root.
                m_HelpMenuPopup.transform.parent = GoAnchor.transform;
                m_HelpMenuPopup.transform.localScale = Vector3.one;
            }

            // The title and two body labels get text looked up by id through BCommonStringTBL.
            m_HelpMenuPopup.transform.FindChild("BGPanel").FindChild("Title1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1095001);
            m_HelpMenuPopup.transform.FindChild("BGPanel").FindChild("String1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1095002);
            m_HelpMenuPopup.transform.FindChild("BGPanel").FindChild("String2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1095003);

            GameObject bar = m_HelpMenuPopup.transform.FindChild("TAnchor(R)").FindChild("HelpMenuList").gameObject;
            GameObject grid = bar.transform.FindChild("HelpMenuListGrid").gameObject;
            // One button per TutorialList value below TL_Max. The loop index is cast to the enum
            // for the label and also stored as the button parameter, which OnClickHelpMenuBtn
            // hands back as the tutorial index; for example, cnt 3 gets the label for
            // (TutorialList)3 and opens tutorial 3.
            for (int cnt = 0; cnt < (int)TutorialList.TL_Max; cnt++)
            {
                GameObject obj = Instantiate(Resources.Load("UI/Tutorial/HelpMenuBtn")) as GameObject;
                obj.transform.parent = grid.transform;
                obj.transform.localScale = Vector3.one;

                obj.transform.Find("Label").GetComponent<UILabel>().text = GetHelpMenuString((TutorialList)cnt);
                obj.transform.GetComponent<UIImageButton>().parameter = cnt;
                obj.transform.GetComponent<UIImageButton>().onClickData = OnClickHelpMenuBtn;
            }
            // Flags the grid to lay out the freshly added buttons on its next update.
            grid.GetComponent<UIGrid>().repositionNow = true;

            // Close destroys the menu and restores the saved scale; the three anchors are then
            // bound to the camera of the "Camera" object.
            m_HelpMenuPopup.transform.FindChild("TAnchor(BR)").FindChild("Panel").FindChild("CloseBtn").GetComponent<UIImageButton>().onClick = DeactiveHelpMenuPopup;
            m_HelpMenuPopup.transform.FindChild("TAnchor(BR)").GetComponent<UIAnchor>().uiCamera = GameObject.Find("Camera").camera;
            m_HelpMenuPopup.transform.FindChild("TAnchor(BL)").GetComponent<UIAnchor>().uiCamera = GameObject.Find("Camera").camera;
            m_HelpMenuPopup.transform.FindChild("TAnchor(R)").GetComponent<UIAnchor>().uiCamera = GameObject.Find("Camera").camera;
        }
        else
        {
            m_HelpMenuPopup.SetActive(true);
        }
    }

    /// <summary>
    /// data is the boxed int set as the button parameter. The menu is only hidden so that the
    /// tutorial's back button can reshow it. The tutorial opens with fromHelpMenu true, so the
    /// menu's pause stays in force and the saved scale is not overwritten.
    /// </summary>
    void OnClickHelpMenuBtn(GameObject go, object data)
    {
        if (data == null)
            return;

        m_HelpMenuPopup.SetActive(false);
        ActiveTutorial((int)data, true);
    }


    /// <summary>
    /// Shows the pitching bad-release overlay when no tutorial is open. Unlike ActiveTutorial, it
    /// checks no seen-once record, so it can appear on every call; tapping the board closes it
    /// through DeactiveTutorial.
    /// </summary>
    public void ActivePitchingBadReleaseTutorial()
    {
        if (IsOnTutorial())
            return;

        m_TimeSclae = Time.timeScale;
        Time.timeScale = 0.0f;
        Tutorial_Obj = Instantiate(Resources.Load("UI/Tutorial/TutorialPrefab_Play_Pitching2")) as GameObject;

        GameObject GoAnchor = GameObject.Find("Anchor");
        if (GoAnchor != null)
        {
            Tutorial_Obj.transform.parent = GoAnchor.transform;
            Tutorial_Obj.transform.localScale = Vector3.one;
        }

        Transform UTransform = Tutorial_Obj.transform.FindChild("DefaultPanel");
        UTransform.FindChild("ImgBoard").GetComponent<UIImageButton>().onClick = DeactiveTutorial;
    }

    /// <summary>
    /// Every tutorial prefab needs TAnchor(BR)/DefaultPanel/HelpMenuBtn, or FindChild returns null
    /// and the .gameObject access throws. The button shows only for tutorials opened from the help
    /// menu, and it leads back there through OnHelpMenuBtn.
    /// </summary>
    void CheckHelpBackBtn(bool fromHelpMenu)
    {
        if (Tutorial_Obj != null)
        {
            GameObject helpBtn = Tutorial_Obj.transform.FindChild("TAnchor(BR)").FindChild("DefaultPanel").FindChild("HelpMenuBtn").gameObject;
            if (fromHelpMenu)
            {
                helpBtn.SetActive(true);
                helpBtn.GetComponent<UIImageButton>().onClick = OnHelpMenuBtn;
            }
            else
            {
                helpBtn.SetActive(false);
            }
        }
    }

    /// <summary>
    /// idx is a TutorialList value and must be a valid index into m_bTutorialRecord. An automatic
    /// call shows each tutorial once: it returns if a tutorial is open or the record is set, and
    /// otherwise sets the record, saves the scale and pauses. A call from the help menu skips all
    /// three, because the menu has already paused and saved the scale. The record reaches storage
    /// only when DeactiveTutorial writes the game config.
    /// </summary>
    public void ActiveTutorial(int idx, bool fromHelpMenu = false)
    {
        if (!fromHelpMenu)
        {
            if (IsOnTutorial())
                return;

            if (GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_bTutorialRecord[idx])
                return;

            // The record is marked before the overlay is built, so a later automatic call this
            // session returns early even if this overlay is never closed through DeactiveTutorial.
            GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_bTutorialRecord[idx] = true;

            m_TimeSclae = Time.timeScale;
            Time.timeScale = 0.0f;
        }

        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TUTORIAL, true);
        // A tutorial that a scene change destroyed was never closed: its page dots go too.
        PageObj.Clear();

        // Each case instantiates its prefab under the scene's "Anchor" object (or at the root if
        // none is found) and runs CheckHelpBackBtn. Paged cases then collect the Page1..PageN dots
        // from TAnchor(B)/DefaultPanel, hook the grid under DragPanel and wire the CloseBtn inside
        // grid page PageN. Single-panel cases wire only DefaultPanel/CloseBtn, and an idx with no
        // case builds no overlay.
        switch ((TutorialList)idx)
        {
            case TutorialList.TL_Basic:
                {
                    Tutorial_Obj = Instantiate(Resources.Load("UI/Tutorial/TutorialPrefab_Basic")) as GameObject;

                    GameObject anchor = GameObject.Find("Anchor");
                    if (anchor != null)
                    {
                        Tutorial_Obj.transform.parent = anchor.transform;
                        Tutorial_Obj.transform.localScale = Vector3.one;
                    }

                    CheckHelpBackBtn(fromHelpMenu);
                    // Seven dots, Page1 to Page7; the close button sits in grid Page7, so this
                    // tutorial closes from there.
                    for (int cnt = 1; cnt <= 7; cnt++)
                        PageObj.Add(Tutorial_Obj.transform.FindChild("TAnchor(B)").FindChild("DefaultPanel").FindChild("Page" + cnt).gameObject);

                    Transform TUTransform = Tutorial_Obj.transform.FindChild("DragPanel").FindChild("grid");
                    Tutorial_Grid = TUTransform.GetComponent<UICenterOnChild>();
                    // ScrollFinish runs whenever centering finishes, and it is also called once
                    // below to set the dots for the starting page.
                    Tutorial_Grid.onFinished = ScrollFinish;

                    TUTransform.FindChild("Page7").FindChild("Contents").FindChild("CloseBtn").GetComponent<UIImageButton>().onClick = DeactiveTutorial;
                    ScrollFinish();
                }
                break;
            // Single panel with no dots or grid, so PageObj stays empty and ScrollFinish is never
            // hooked.
            case TutorialList.TL_MailBox:
                {
                    Tutorial_Obj = Instantiate(Resources.Load("UI/Tutorial/TutorialPrefab_MailBox")) as GameObject;

                    GameObject anchor = GameObject.Find("Anchor");
                    if (anchor != null)
                    {
                        Tutorial_Obj.transform.parent = anchor.transform;
                        Tutorial_Obj.transform.localScale = Vector3.one;
                    }

                    CheckHelpBackBtn(fromHelpMenu);
                    Transform UTransform = Tutorial_Obj.transform.FindChild("DefaultPanel");
                    UTransform.FindChild("CloseBtn").GetComponent<UIImageButton>().onClick = DeactiveTutorial;
                }
                break;
            case TutorialList.TL_Play_Basic:
                {
                    Tutorial_Obj = Instantiate(Resources.Load("UI/Tutorial/TutorialPrefab_Play_Basic")) as GameObject;

                    GameObject anchor = GameObject.Find("Anchor");
                    if (anchor != null)
                    {
                        Tutorial_Obj.transform.parent = anchor.transform;
                        Tutorial_Obj.transform.localScale = Vector3.one;
                    }

                    CheckHelpBackBtn(fromHelpMenu);
                    // Play_Basic, Play_Batting, Play_Pitching, Play_Steal, Team_Roster and
                    // Play_ChangePlayer bind this anchor to the "Camera" camera; the other cases
                    // leave it as set in the prefab.
                    Tutorial_Obj.transform.FindChild("TAnchor(B)").GetComponent<UIAnchor>().uiCamera = GameObject.Find("Camera").camera;
                    for (int cnt = 1; cnt <= 2; cnt++)
                        PageObj.Add(Tutorial_Obj.transform.FindChild("TAnchor(B)").FindChild("DefaultPanel").FindChild("Page" + cnt).gameObject);

                    Transform TUTransform = Tutorial_Obj.transform.FindChild("DragPanel").FindChild("grid");
                    Tutorial_Grid = TUTransform.GetComponent<UICenterOnChild>();
                    Tutorial_Grid.onFinished = ScrollFinish;

                    TUTransform.FindChild("Page2").FindChild("Contents").FindChild("CloseBtn").GetComponent<UIImageButton>().onClick = DeactiveTutorial;
                    ScrollFinish();
                }
                break;
            case TutorialList.TL_Play_Batting:
                {
                    Tutorial_Obj = Instantiate(Resources.Load("UI/Tutorial/TutorialPrefab_Play_Batting")) as GameObject;

                    GameObject anchor = GameObject.Find("Anchor");
                    if (anchor != null)
                    {
                        Tutorial_Obj.transform.parent = anchor.transform;
                        Tutorial_Obj.transform.localScale = Vector3.one;
                    }

                    CheckHelpBackBtn(fromHelpMenu);
                    Tutorial_Obj.transform.FindChild("TAnchor(B)").GetComponent<UIAnchor>().uiCamera = GameObject.Find("Camera").camera;
                    // Three dots, with the close button in grid Page3.
                    for (int cnt = 1; cnt <= 3; cnt++)
                        PageObj.Add(Tutorial_Obj.transform.FindChild("TAnchor(B)").FindChild("DefaultPanel").FindChild("Page" + cnt).gameObject);

                    Transform TUTransform = Tutorial_Obj.transform.FindChild("DragPanel").FindChild("grid");
                    Tutorial_Grid = TUTransform.GetComponent<UICenterOnChild>();
                    Tutorial_Grid.onFinished = ScrollFinish;

                    TUTransform.FindChild("Page3").FindChild("Contents").FindChild("CloseBtn").GetComponent<UIImageButton>().onClick = DeactiveTutorial;
                    ScrollFinish();
                }
                break;
            case TutorialList.TL_Play_Pitching:
                {
                    Tutorial_Obj = Instantiate(Resources.Load("UI/Tutorial/TutorialPrefab_Play_Pitching")) as GameObject;

                    GameObject anchor = GameObject.Find("Anchor");
                    if (anchor != null)
                    {
                        Tutorial_Obj.transform.parent = anchor.transform;
                        Tutorial_Obj.transform.localScale = Vector3.one;
                    }

                    CheckHelpBackBtn(fromHelpMenu);
                    Tutorial_Obj.transform.FindChild("TAnchor(B)").GetComponent<UIAnchor>().uiCamera = GameObject.Find("Camera").camera;
                    for (int cnt = 1; cnt <= 4; cnt++)
                        PageObj.Add(Tutorial_Obj.transform.FindChild("TAnchor(B)").FindChild("DefaultPanel").FindChild("Page" + cnt).gameObject);

                    Transform TUTransform = Tutorial_Obj.transform.FindChild("DragPanel").FindChild("grid");
                    Tutorial_Grid = TUTransform.GetComponent<UICenterOnChild>();
                    Tutorial_Grid.onFinished = ScrollFinish;

                    TUTransform.FindChild("Page4").FindChild("Contents").FindChild("CloseBtn").GetComponent<UIImageButton>().onClick = DeactiveTutorial;
                    ScrollFinish();
                }
                break;
            case TutorialList.TL_Play_Steal:
                {
                    Tutorial_Obj = Instantiate(Resources.Load("UI/Tutorial/TutorialPrefab_Play_Steal")) as GameObject;

                    GameObject anchor = GameObject.Find("Anchor");
                    if (anchor != null)
                    {
                        Tutorial_Obj.transform.parent = anchor.transform;
                        Tutorial_Obj.transform.localScale = Vector3.one;
                    }

                    CheckHelpBackBtn(fromHelpMenu);
                    Tutorial_Obj.transform.FindChild("TAnchor(B)").GetComponent<UIAnchor>().uiCamera = GameObject.Find("Camera").camera;
                    // Single panel like MailBox; only DefaultPanel/CloseBtn is wired.
                    Transform UTransform = Tutorial_Obj.transform.FindChild("DefaultPanel");
                    UTransform.FindChild("CloseBtn").GetComponent<UIImageButton>().onClick = DeactiveTutorial;
                }
                break;
            case TutorialList.TL_Season:
                {
                    Tutorial_Obj = Instantiate(Resources.Load("UI/Tutorial/TutorialPrefab_Season")) as GameObject;

                    GameObject anchor = GameObject.Find("Anchor");
                    if (anchor != null)
                    {
                        Tutorial_Obj.transform.parent = anchor.transform;
                        Tutorial_Obj.transform.localScale = Vector3.one;
                    }

                    CheckHelpBackBtn(fromHelpMenu);
                    for (int cnt = 1; cnt <= 2; cnt++)
                        PageObj.Add(Tutorial_Obj.transform.FindChild("TAnchor(B)").FindChild("DefaultPanel").FindChild("Page" + cnt).gameObject);

                    Transform TUTransform = Tutorial_Obj.transform.FindChild("DragPanel").FindChild("grid");
                    Tutorial_Grid = TUTransform.GetComponent<UICenterOnChild>();
                    Tutorial_Grid.onFinished = ScrollFinish;

                    TUTransform.FindChild("Page2").FindChild("Contents").FindChild("CloseBtn").GetComponent<UIImageButton>().onClick = DeactiveTutorial;
                    ScrollFinish();
                }
                break;
            case TutorialList.TL_HeadToHead:
                {
                    Tutorial_Obj = Instantiate(Resources.Load("UI/Tutorial/TutorialPrefab_HeadToHead")) as GameObject;

                    GameObject anchor = GameObject.Find("Anchor");
                    if (anchor != null)
                    {
                        Tutorial_Obj.transform.parent = anchor.transform;
                        Tutorial_Obj.transform.localScale = Vector3.one;
                    }

                    CheckHelpBackBtn(fromHelpMenu);
                    // Four dots, with the close button in grid Page4.
                    for (int cnt = 1; cnt <= 4; cnt++)
                        PageObj.Add(Tutorial_Obj.transform.FindChild("TAnchor(B)").FindChild("DefaultPanel").FindChild("Page" + cnt).gameObject);

                    Transform TUTransform = Tutorial_Obj.transform.FindChild("DragPanel").FindChild("grid");
                    Tutorial_Grid = TUTransform.GetComponent<UICenterOnChild>();
                    Tutorial_Grid.onFinished = ScrollFinish;

                    TUTransform.FindChild("Page4").FindChild("Contents").FindChild("CloseBtn").GetComponent<UIImageButton>().onClick = DeactiveTutorial;
                    ScrollFinish();
                }
                break;
            case TutorialList.TL_Team_Build_Up:
                {
                    Tutorial_Obj = Instantiate(Resources.Load("UI/Tutorial/TutorialPrefab_Team_Build_Up")) as GameObject;

                    GameObject anchor = GameObject.Find("Anchor");
                    if (anchor != null)
                    {
                        Tutorial_Obj.transform.parent = anchor.transform;
                        Tutorial_Obj.transform.localScale = Vector3.one;
                    }

                    CheckHelpBackBtn(fromHelpMenu);
                    for (int cnt = 1; cnt <= 4; cnt++)
                        PageObj.Add(Tutorial_Obj.transform.FindChild("TAnchor(B)").FindChild("DefaultPanel").FindChild("Page" + cnt).gameObject);

                    Transform TUTransform = Tutorial_Obj.transform.FindChild("DragPanel").FindChild("grid");
                    Tutorial_Grid = TUTransform.GetComponent<UICenterOnChild>();
                    Tutorial_Grid.onFinished = ScrollFinish;

                    TUTransform.FindChild("Page4").FindChild("Contents").FindChild("CloseBtn").GetComponent<UIImageButton>().onClick = DeactiveTutorial;
                    ScrollFinish();
                }
                break;
            case TutorialList.TL_Team_Lineup:
                {
                    Tutorial_Obj = Instantiate(Resources.Load("UI/Tutorial/TutorialPrefab_Team_Lineup")) as GameObject;

                    GameObject anchor = GameObject.Find("Anchor");
                    if (anchor != null)
                    {
                        Tutorial_Obj.transform.parent = anchor.transform;
                        Tutorial_Obj.transform.localScale = Vector3.one;
                    }

                    CheckHelpBackBtn(fromHelpMenu);
                    for (int cnt = 1; cnt <= 3; cnt++)
                        PageObj.Add(Tutorial_Obj.transform.FindChild("TAnchor(B)").FindChild("DefaultPanel").FindChild("Page" + cnt).gameObject);

                    Transform TUTransform = Tutorial_Obj.transform.FindChild("DragPanel").FindChild("grid");
                    Tutorial_Grid = TUTransform.GetComponent<UICenterOnChild>();
                    Tutorial_Grid.onFinished = ScrollFinish;

                    TUTransform.FindChild("Page3").FindChild("Contents").FindChild("CloseBtn").GetComponent<UIImageButton>().onClick = DeactiveTutorial;
                    ScrollFinish();
                }
                break;
            case TutorialList.TL_Team_Mix:
                {
                    Tutorial_Obj = Instantiate(Resources.Load("UI/Tutorial/TutorialPrefab_Team_Mix")) as GameObject;

                    GameObject anchor = GameObject.Find("Anchor");
                    if (anchor != null)
                    {
                        Tutorial_Obj.transform.parent = anchor.transform;
                        Tutorial_Obj.transform.localScale = Vector3.one;
                    }

                    CheckHelpBackBtn(fromHelpMenu);
                    for (int cnt = 1; cnt <= 4; cnt++)
                        PageObj.Add(Tutorial_Obj.transform.FindChild("TAnchor(B)").FindChild("DefaultPanel").FindChild("Page" + cnt).gameObject);

                    Transform TUTransform = Tutorial_Obj.transform.FindChild("DragPanel").FindChild("grid");
                    Tutorial_Grid = TUTransform.GetComponent<UICenterOnChild>();
                    Tutorial_Grid.onFinished = ScrollFinish;

                    TUTransform.FindChild("Page4").FindChild("Contents").FindChild("CloseBtn").GetComponent<UIImageButton>().onClick = DeactiveTutorial;
                    ScrollFinish();
                }
                break;
            case TutorialList.TL_Team_Promotion:
                {
                    Tutorial_Obj = Instantiate(Resources.Load("UI/Tutorial/TutorialPrefab_Team_Promotion")) as GameObject;

                    GameObject anchor = GameObject.Find("Anchor");
                    if (anchor != null)
                    {
                        Tutorial_Obj.transform.parent = anchor.transform;
                        Tutorial_Obj.transform.localScale = Vector3.one;
                    }

                    CheckHelpBackBtn(fromHelpMenu);
                    for (int cnt = 1; cnt <= 2; cnt++)
                        PageObj.Add(Tutorial_Obj.transform.FindChild("TAnchor(B)").FindChild("DefaultPanel").FindChild("Page" + cnt).gameObject);

                    Transform TUTransform = Tutorial_Obj.transform.FindChild("DragPanel").FindChild("grid");
                    Tutorial_Grid = TUTransform.GetComponent<UICenterOnChild>();
                    Tutorial_Grid.onFinished = ScrollFinish;

                    TUTransform.FindChild("Page2").FindChild("Contents").FindChild("CloseBtn").GetComponent<UIImageButton>().onClick = DeactiveTutorial;
                    ScrollFinish();
                }
                break;
            case TutorialList.TL_Team_Roster:
                {
                    Tutorial_Obj = Instantiate(Resources.Load("UI/Tutorial/TutorialPrefab_Team_Roster")) as GameObject;

                    GameObject anchor = GameObject.Find("Anchor");
                    if (anchor != null)
                    {
                        Tutorial_Obj.transform.parent = anchor.transform;
                        Tutorial_Obj.transform.localScale = Vector3.one;
                    }

                    CheckHelpBackBtn(fromHelpMenu);
                    Tutorial_Obj.transform.FindChild("TAnchor(B)").GetComponent<UIAnchor>().uiCamera = GameObject.Find("Camera").camera;
                    // Single panel; no dots or grid are hooked.
                    Transform UTransform = Tutorial_Obj.transform.FindChild("DefaultPanel");
                    UTransform.FindChild("CloseBtn").GetComponent<UIImageButton>().onClick = DeactiveTutorial;
                }
                break;
            case TutorialList.TL_Play_ChangePlayer:
                {
                    Tutorial_Obj = Instantiate(Resources.Load("UI/Tutorial/TutorialPrefab_Play_ChangePlayer")) as GameObject;

                    GameObject anchor = GameObject.Find("Anchor");
                    if (anchor != null)
                    {
                        Tutorial_Obj.transform.parent = anchor.transform;
                        Tutorial_Obj.transform.localScale = Vector3.one;
                    }

                    CheckHelpBackBtn(fromHelpMenu);
                    Tutorial_Obj.transform.FindChild("TAnchor(B)").GetComponent<UIAnchor>().uiCamera = GameObject.Find("Camera").camera;
                    // Two dots, with the close button in grid Page2.
                    for (int cnt = 1; cnt <= 2; cnt++)
                        PageObj.Add(Tutorial_Obj.transform.FindChild("TAnchor(B)").FindChild("DefaultPanel").FindChild("Page" + cnt).gameObject);

                    Transform TUTransform = Tutorial_Obj.transform.FindChild("DragPanel").FindChild("grid");
                    Tutorial_Grid = TUTransform.GetComponent<UICenterOnChild>();
                    Tutorial_Grid.onFinished = ScrollFinish;

                    TUTransform.FindChild("Page2").FindChild("Contents").FindChild("CloseBtn").GetComponent<UIImageButton>().onClick = DeactiveTutorial;
                    ScrollFinish();
                }
                break;
        }
    }

    /// <summary>
    /// Back button of a tutorial opened from the help menu. It destroys the overlay without
    /// restoring the scale or writing the config, and then ActiveHelpMenuPopup reshows the hidden
    /// menu, so the game stays paused.
    /// </summary>
    public void OnHelpMenuBtn(GameObject go)
    {
        PageObj.Clear();
        if (Tutorial_Obj != null)
        {
            // Destroy takes effect at the end of the frame, so the overlay is detached first to
            // leave the anchor's children at once.
            Tutorial_Obj.transform.parent = null;
            Tutorial_Grid = null;
            Destroy(Tutorial_Obj);
            Tutorial_Obj = null;
            // Asks Unity to release loaded assets that nothing references any more.
            Resources.UnloadUnusedAssets();
        }

        ActiveHelpMenuPopup();
    }

    /// <summary>
    /// Close handler for every tutorial. With an overlay open, it writes the game config so the
    /// seen-once record set by ActiveTutorial persists, restores the saved scale and destroys the
    /// overlay. It then also destroys the help menu if it exists, which covers tutorials opened
    /// from the menu, where the menu was only hidden.
    /// </summary>
    public void DeactiveTutorial(GameObject obj)
    {
        PageObj.Clear();
        if (Tutorial_Obj != null)
        {
            GlobalData.GetLevelManager().m_GameDataStorage.WriteGameConfigData();
            Time.timeScale = m_TimeSclae;
            Tutorial_Obj.transform.parent = null;
            Tutorial_Grid = null;
            Destroy(Tutorial_Obj);
            Tutorial_Obj = null;
            Resources.UnloadUnusedAssets();
        }

        if (m_HelpMenuPopup != null)
        {
            DeactiveHelpMenuPopup(null);
        }
    }

    /// <summary>
    /// Restores the scale saved when the menu was first built, then detaches and destroys the menu;
    /// a second call finds null and does nothing.
    /// </summary>
    public void DeactiveHelpMenuPopup(GameObject obj)
    {
        if (m_HelpMenuPopup != null)
        {
            Time.timeScale = m_TimeSclae;
            m_HelpMenuPopup.transform.parent = null;
            Destroy(m_HelpMenuPopup);
            m_HelpMenuPopup = null;

            Resources.UnloadUnusedAssets();
        }
    }

    /// <summary>
    /// Lights the dot whose position equals the grid's centered index and dims the rest. For
    /// example, with four dots and index 2, PageObj[2] gets "on" and 0, 1 and 3 get "off". Each dot
    /// needs a UISprite, and with no grid nothing changes.
    /// </summary>
    void ScrollFinish()
    {
        if (Tutorial_Grid != null)
        {
            for (int cnt = 0; cnt < PageObj.Count; cnt++)
            {
                if (Tutorial_Grid.index == cnt)
                {
                    PageObj[cnt].GetComponent<UISprite>().spriteName = "on";
                }
                else
                {
                    PageObj[cnt].GetComponent<UISprite>().spriteName = "off";
                }
            }
        }
    }

    /// <summary>
    /// A destroyed overlay compares equal to null under Unity's ==, so one removed by a scene load
    /// counts as closed here.
    /// </summary>
    public bool IsOnTutorial()
    {
        if (Tutorial_Obj != null)
            return true;

        return false;
    }

    /// <summary>
    /// True while the help menu exists, whether shown or hidden.
    /// </summary>
    public bool IsOnHelpPopup()
    {
        if (m_HelpMenuPopup != null)
            return true;

        return false;
    }

    /// <summary>
    /// Gives the menu label for each tutorial, looked up by id through BCommonStringTBL; a value
    /// without a case, such as TL_Max, gives an empty string.
    /// </summary>
    string GetHelpMenuString(TutorialList idx)
    {
        switch (idx)
        {
            case TutorialList.TL_Basic:
                return BCommonStringTBL.GetStringG(1095004);
            case TutorialList.TL_MailBox:
                return BCommonStringTBL.GetStringG(1001024);
            case TutorialList.TL_Play_Basic:
                return BCommonStringTBL.GetStringG(1095012);
            case TutorialList.TL_Play_Batting:
                return BCommonStringTBL.GetStringG(1095013);
            case TutorialList.TL_Play_Pitching:
                return BCommonStringTBL.GetStringG(1095014);
            case TutorialList.TL_Play_Steal:
                return BCommonStringTBL.GetStringG(1095015);
            case TutorialList.TL_Play_ChangePlayer:
                return BCommonStringTBL.GetStringG(1095016);
            case TutorialList.TL_Season:
                return BCommonStringTBL.GetStringG(1095011);
            case TutorialList.TL_HeadToHead:
                return BCommonStringTBL.GetStringG(220388);
            case TutorialList.TL_Team_Build_Up:
                return BCommonStringTBL.GetStringG(1095008);
            case TutorialList.TL_Team_Lineup:
                return BCommonStringTBL.GetStringG(1095006);
            case TutorialList.TL_Team_Mix:
                return BCommonStringTBL.GetStringG(1095010);
            case TutorialList.TL_Team_Promotion:
                return BCommonStringTBL.GetStringG(1095009);
            case TutorialList.TL_Team_Roster:
                return BCommonStringTBL.GetStringG(1095007);
        }

        return string.Empty;
    }
}
