/*
 * Drives the on-screen base-runner buttons during play: four base buttons, the return-to-base
 * buttons and the advance/retreat-all pair. Initialize finds the scene objects, wires their click
 * handlers and hides each group; it has to run before any Show or OnExit call, because those use
 * the cached references. Each Show method switches a different set of groups on, then resets or
 * enables the base buttons. It reads runner state from the AI player manager for that. Every click
 * is passed to the hit scene, which is reached through the global game manager.
 */
using UnityEngine;

public class HDLBaseButtonUI
{
    GameObject m_ReturnButtonGroup;
    GameObject m_BaseButtonGroup;

    GameObject m_AllBackButton;
    GameObject m_AllRunButton;

    GameObject m_AllRunBtnGroup;


    /// <summary>
    /// Has four slots, but Initialize fills only the first three; its array order decides which
    /// role OnClickReturnBaseButton sends.
    /// </summary>
    GameObject[] m_ReturnBaseButton = new GameObject[4];

    /// <summary>
    /// Indexed 0..3 for first, second, third and home, matching the four click handlers wired in
    /// Initialize.
    /// </summary>
    UIImageButton[] m_BaseButton = new UIImageButton[4];

    public HDLBaseButtonUI()
    {

    }

    /// <summary>
    /// GameObject.Find only returns active objects, so every group is hidden after its children are
    /// found. Running this a second time would fail to find the groups it had hidden.
    /// </summary>
    public void Initialize()
    {
        m_ReturnButtonGroup = GameObject.Find("RunGroup");

        m_ReturnBaseButton[0] = GameObject.Find("Return1BButton");
        m_ReturnBaseButton[1] = GameObject.Find("Return2BButton");
        m_ReturnBaseButton[2] = GameObject.Find("Return3BButton");

        // These use "=", replacing any existing handler, while the base and all-run buttons below
        // use "+=". Calling Initialize twice would therefore double their handlers but not these.
        m_ReturnBaseButton[0].GetComponent<UIImageButton>().onClick = OnClickReturnBaseButton;
        m_ReturnBaseButton[1].GetComponent<UIImageButton>().onClick = OnClickReturnBaseButton;
        m_ReturnBaseButton[2].GetComponent<UIImageButton>().onClick = OnClickReturnBaseButton;

        m_ReturnBaseButton[0].GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
        m_ReturnBaseButton[1].GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
        m_ReturnBaseButton[2].GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;

        // Hidden right after its children are cached, since Find can no longer reach it once it is
        // inactive.
        m_ReturnButtonGroup.SetActive(false); 


        m_BaseButtonGroup = GameObject.Find("BaseButton");

        m_BaseButton[0] = GameObject.Find("1BButton").GetComponent<UIImageButton>();
        m_BaseButton[1] = GameObject.Find("2BButton").GetComponent<UIImageButton>();
        m_BaseButton[2] = GameObject.Find("3BButton").GetComponent<UIImageButton>();
        m_BaseButton[3] = GameObject.Find("HBButton").GetComponent<UIImageButton>();

        // Each handler sends a fixed base role, so the array index, the object name and the role
        // must stay in step.
        m_BaseButton[0].onClick += OnClick1BaseButton;
        m_BaseButton[1].onClick += OnClick2BaseButton;
        m_BaseButton[2].onClick += OnClick3BaseButton;
        m_BaseButton[3].onClick += OnClick4BaseButton;

        m_BaseButton[0].DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
        m_BaseButton[1].DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
        m_BaseButton[2].DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
        m_BaseButton[3].DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;

        // Base buttons stay hidden until one of the Show methods turns their group on.
        m_BaseButtonGroup.SetActive(false);



        m_AllRunBtnGroup = GameObject.Find("AllBtnGroup");
        m_AllBackButton = GameObject.Find("AllBackButton");
        m_AllRunButton  = GameObject.Find("AllRunButton");
        m_AllBackButton.GetComponent<UIImageButton>().onClick += OnClickAllBackButton;
        m_AllRunButton.GetComponent<UIImageButton>().onClick += OnClickAllRunnerButton;

        m_AllBackButton.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
        m_AllRunButton.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;

        m_AllRunBtnGroup.SetActive(false);
    }

    public void OnEnter()
    {

    }

    /// <summary>
    /// Hides all three groups regardless of which Show method opened them.
    /// </summary>
    public void OnExit()
    {

        m_BaseButtonGroup.SetActive(false);
        m_AllRunBtnGroup.SetActive(false);  
        m_ReturnButtonGroup.SetActive(false);
    }

    public void ShowRelayUI()
    {
        m_BaseButtonGroup.SetActive(true);     
        SetBaseButton();
    }

    /// <summary>
    /// Shows return and base buttons but explicitly hides the all-run pair, in case an earlier
    /// ShowBatterHitUI left it visible.
    /// </summary>
    public void ShowBatterReadyUI()
    {
        m_ReturnButtonGroup.SetActive(true);      
        m_BaseButtonGroup.SetActive(true);
        m_AllRunBtnGroup.SetActive(false);
        SetStealToggle();
    }
    /// <summary>
    /// The one view with all three groups visible; every base button is reset to enabled, unlocked
    /// and unchecked.
    /// </summary>
    public void ShowBatterHitUI()
    {
        m_BaseButtonGroup.SetActive(true);
        m_ReturnButtonGroup.SetActive(true);
        m_AllRunBtnGroup.SetActive(true);


        SetBaseButton();
    }

    /// <summary>
    /// All three throw views do the same thing: base buttons visible, enabled only where a runner
    /// stands.
    /// </summary>
    public void ShowThrowTimingUI()
    {
        m_BaseButtonGroup.SetActive(true);
        SetDefenderStealToggle();
    }

    public void ShowThrowUI()
    {
        m_BaseButtonGroup.SetActive(true);
        SetDefenderStealToggle();
    }

    public void ShowThrowEndUI()
    {
        m_BaseButtonGroup.SetActive(true);
        SetDefenderStealToggle();
    }


    /// <summary>
    /// Both all-runner handlers ignore the clicked object and forward straight to the hit scene.
    /// </summary>
    private void OnClickAllRunnerButton(GameObject go)
    {
        HDLSceneManager man = (HDLSceneManager)GlobalData.GetGameManager();
        man.m_HDLHitScene.OnAllNextBaseRunButton();
    }
    private void OnClickAllBackButton(GameObject go)
    {
        HDLSceneManager man = (HDLSceneManager)GlobalData.GetGameManager();
        man.m_HDLHitScene.OnAllBackBaseRunButton();
    }

    // SetButton 함수
    // 버튼 설정 함수
    //
    private void SetBaseButton()
    {
        // Clears lock and check on every button so no toggle from an earlier state carries over.
        for (int i = 0; i < 4; i++ )
        {
            m_BaseButton[i].isEnabled = true; 
            m_BaseButton[i].Lock = false; 
            m_BaseButton[i].bCheck = false;
        }
    }
    /// <summary>
    /// Maps each base button to the runner standing on that same base. Button 0 is enabled only if
    /// a first-base runner exists, and so on; the home button is always disabled here.
    /// </summary>
    private void SetDefenderStealToggle()
    {
        for (int i = 0; i < 4; i++)
        {
            m_BaseButton[i].bCheck = false;
            m_BaseButton[i].Lock = false;
        }

        // Lock and check were cleared above, so only the enabled flag depends on runner presence.
        HDLSceneManager man = (HDLSceneManager)GlobalData.GetGameManager();
        AIPlayer player = null;
        player = man.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
        m_BaseButton[0].isEnabled = player == null ? false : true;
        player = man.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
        m_BaseButton[1].isEnabled = player == null ? false : true;
        player = man.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
        m_BaseButton[2].isEnabled = player == null ? false : true;

        m_BaseButton[3].isEnabled = false;
    }
    /// <summary>
    /// Shifts the mapping one base forward: a runner on a base enables and checks the button for
    /// the next base. For example, a runner on first only turns on button 1 (second base). Button 0
    /// is always disabled.
    /// </summary>
    private void SetStealToggle()
    {
        HDLSceneManager man = (HDLSceneManager)GlobalData.GetGameManager();
        AIPlayer player = null;
        for (int i = 0; i < 4; i++)
            m_BaseButton[i].Lock = false;

        m_BaseButton[0].isEnabled = false;

        player = man.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
        // With no runner found, the check and enabled flags on the target button are both set
        // false.
        m_BaseButton[1].bcheck = player == null ? false : true;
        m_BaseButton[1].isEnabled = player == null ? false : true;

        player = man.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
        m_BaseButton[2].bcheck = player == null ? false : true;
        m_BaseButton[2].isEnabled = player == null ? false : true;

        player = man.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
        m_BaseButton[3].bcheck = player == null ? false : true;
        m_BaseButton[3].isEnabled = player == null ? false : true;
    }


    /// <summary>
    /// OnClick1BaseButton through OnClick4BaseButton differ only in the base role passed to
    /// OnBaseButton.
    /// </summary>
    private void OnClick1BaseButton(GameObject go)
    {
        HDLSceneManager man = (HDLSceneManager)GlobalData.GetGameManager();
        man.m_HDLHitScene.OnBaseButton(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
    }
    private void OnClick2BaseButton(GameObject go)
    {
        HDLSceneManager man = (HDLSceneManager)GlobalData.GetGameManager();
        man.m_HDLHitScene.OnBaseButton(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
    }
    private void OnClick3BaseButton(GameObject go)
    {
        HDLSceneManager man = (HDLSceneManager)GlobalData.GetGameManager();
        man.m_HDLHitScene.OnBaseButton(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
    }
    private void OnClick4BaseButton(GameObject go)
    {
        HDLSceneManager man = (HDLSceneManager)GlobalData.GetGameManager();
        man.m_HDLHitScene.OnBaseButton(AIBASE_PLAYER_ROLE.eABPR_HOME);
    }

    /// <summary>
    /// Finds which return button was clicked by reference and sends its array position, cast to
    /// AIBASE_PLAYER_ROLE. Reordering m_ReturnBaseButton changes the role sent; an object not in
    /// the array sends nothing.
    /// </summary>
    private void OnClickReturnBaseButton(GameObject go)
    {
        HDLSceneManager man = (HDLSceneManager)GlobalData.GetGameManager();

        // Stops at the first match, so at most one call is made per click.
        for (int i = 0; i < m_ReturnBaseButton.Length; i++)
        {
            if (go == m_ReturnBaseButton[i])
            {
                man.m_HDLHitScene.OnReturnBaseButton((AIBASE_PLAYER_ROLE)i);
                break;
            }
        }
    }
}
