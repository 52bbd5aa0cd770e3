/*
 * Drives the batter-side hitting interface. Initialize looks up the scene objects by name and
 * wires the bunt button, and it must run before any other method because every method dereferences
 * those fields. The Show* methods and OnEnter/OnExit then switch the strike zone, contact box,
 * bat, bunt button and hit info group on and off for each phase of a pitch. ShowStealBaseUI,
 * UpdateBatPos and SetContactPosition place the contact box and bat by mapping a position through
 * two cameras in GetUIToWorldPos. SetHitGroup fills the pitch speed and pitch name labels using
 * GetBallSpeed.
 */
using UnityEngine;



    class HDLBatterUI
    {
        private UnityEngine.GameObject m_Top;
        private UnityEngine.GameObject m_HitGroup;
        private UnityEngine.GameObject m_UIBallType;
        private UILabel m_UIBallType_Text;
        private UnityEngine.GameObject m_UIBallSpeed;
        private UnityEngine.GameObject m_UIBallBG;
        private UnityEngine.GameObject m_BuntButton;

        /// <summary>
        /// Public, unlike the other objects, so it can be reached from outside; ShowStrikeUI and
        /// OnEnter may hide it again right after showing it.
        /// </summary>
        public UnityEngine.GameObject m_BatterZone;

        private UnityEngine.GameObject ContactBox;
        private UnityEngine.GameObject Bat;
        UnityEngine.GameObject anchor;


        public HDLBatterUI()
        {

        }

        public void Initialize()
        {
            // Unity's GameObject.Find returns only active objects, so each name looked up here
            // must be active in the scene when this runs; a second call after the objects below
            // are deactivated would get null.
            m_Top = UnityEngine.GameObject.Find("UIHitGroup");
            m_HitGroup = UnityEngine.GameObject.Find("HitGUIGroup");
            m_UIBallType = UnityEngine.GameObject.Find("BallType");
            m_UIBallType_Text = m_UIBallType.transform.Find("Label").GetComponent<UILabel>();
            m_UIBallSpeed = UnityEngine.GameObject.Find("BallSpeed");
            m_UIBallBG = UnityEngine.GameObject.Find("BallBG");
            m_BatterZone = UnityEngine.GameObject.Find("BatterSzone");
            anchor = UnityEngine.GameObject.Find("Anchor");
            m_HitGroup.SetActive(false);
            m_BatterZone.SetActive(false);
            ContactBox = UnityEngine.GameObject.Find("ContactBox");
            Bat = UnityEngine.GameObject.Find("Bat");
            m_BuntButton = UnityEngine.GameObject.Find("BuntButton");
            // The onPress handler gets true when the button goes down and false when it is
            // released, so the bunt AI runs only while the button is held.
            m_BuntButton.GetComponent<UIEventListener>().onPress += this.OnPressBuntButton;
            m_BuntButton.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
            m_BuntButton.SetActive(false);
            ContactBox.SetActive(false);
            Bat.SetActive(false);
        }
		
        /// <summary>
        /// 顯示盜壘時該有的UI
        /// </summary>
        /// 
        public void ShowStealBaseUI()
        {
            // Shows the strike zone, every ball, the contact box and the bat, and hides the bunt
            // button; OnEnter relies on this as its starting layout.
            HDLSceneManager SceneManager = (HDLSceneManager)GlobalData.GetGameManager();

            m_BatterZone.SetActive(true);

            SceneManager.m_MainUI.ActiveAllBall(true);
            SceneManager.m_MainUI.AdjustPitcherStrikeZone();
            ContactBox.SetActive(true);
            Bat.SetActive(true);
            m_BuntButton.SetActive(false);

            GameUI.AdjustStrikeZoneUI(m_BatterZone, SceneManager.m_HDLHitScene.m_CameraManager.GetCamera());
            
            
            // The contact stat is chosen by the pitcher's hand: any of the three listed hand
            // values uses the batter's L contact value, and every other value uses the R one.
            float ContactValue = 0.0f;

            if (SceneManager.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTLH ||
                SceneManager.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTRH ||
                SceneManager.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTBH)
            {
                ContactValue = SceneManager.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.BatterContactL();
            }
            else
            {
                ContactValue = SceneManager.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.BatterContactR();
            }
            // Left-handed hitters get the bat turned 180 degrees around Y so it faces the other
            // way; right-handed hitters have the rotation reset to zero.
            if (SceneManager.m_HDLHitScene.m_PlayerBatter.IsLeftHitter())
            {
                Vector3 euler = new Vector3(0, 180, 0);
                Bat.transform.localRotation = Quaternion.Euler(euler);
            }
            else
            {
                Vector3 euler = new Vector3(0, 0, 0);
                Bat.transform.localRotation = Quaternion.Euler(euler);
            }

            // The box is scaled to twice the size GameRule returns, so a size of 0.3 gives a 0.6
            // by 0.6 box; its Z scale is set to 0.
            float ContactScale = GameRule.GetContactExtSize(ContactValue) * 2;
            ContactBox.transform.localScale = new Vector3(ContactScale, ContactScale, 0);


            // The hit indicator's X and Y go through GetUIToWorldPos, and the bat is then placed
            // on the same point so the two line up.
            ContactBox.transform.position = GetUIToWorldPos(new Vector3(SceneManager.m_HDLHitScene.m_SceneUI.m_HitIndicator.transform.position.x, SceneManager.m_HDLHitScene.m_SceneUI.m_HitIndicator.transform.position.y, 0.001f));
            
            Bat.transform.position = ContactBox.transform.position;
        }

        /// <summary>
        /// Projects the point to screen space with the LOD object's camera, then back into world
        /// space with the camera named "Camera". The screen point's Z, its depth from the first
        /// camera, is the distance used by ScreenToWorldPoint. The result's Z is then forced to 0.
        /// </summary>
        public UnityEngine.Vector3 GetUIToWorldPos(UnityEngine.Vector3 Worldpos)
        {
                UnityEngine.Camera l_BGObject_Camera = GlobalData.g_LODObject.camera;
                UnityEngine.Vector3 l_screenPos = l_BGObject_Camera.WorldToScreenPoint(Worldpos);

                UnityEngine.Camera l_EffectRoot = UnityEngine.GameObject.Find("Camera").GetComponent<UnityEngine.Camera>();
                UnityEngine.Vector3 l_newPos = l_EffectRoot.ScreenToWorldPoint(l_screenPos);
                l_newPos.z = 0;
                return l_newPos;
        }

        /// <summary>
        /// 更新球棒位置
        /// </summary>
        public void UpdateBatPos()
        {
            HDLSceneManager SceneManager = (HDLSceneManager)GlobalData.GetGameManager();
            // Moves only the bat, not the contact box, so the bat follows the hit indicator while
            // the box stays where it was last placed.
            Bat.transform.position = GetUIToWorldPos(new Vector3(SceneManager.m_HDLHitScene.m_SceneUI.m_HitIndicator.transform.position.x, SceneManager.m_HDLHitScene.m_SceneUI.m_HitIndicator.transform.position.y, 0.001f));
        }

        /// <summary>
        /// Both objects are given the same converted position; the conversion is computed once for
        /// each.
        /// </summary>
        public void SetContactPosition(Vector3 Pos)
        {
            ContactBox.transform.position = GetUIToWorldPos(Pos);
            Bat.transform.position = GetUIToWorldPos(Pos);
        }
        /// <summary>
        /// //顯示揮棒時該有的UI
        /// </summary>
        public void ShowStrikeUI()
        {

            m_BatterZone.SetActive(true);
            m_BuntButton.SetActive(false);
            Bat.SetActive(true);
            m_HitGroup.SetActive(true);
            
            // Refreshes the speed and pitch labels each time the strike UI is shown, so they match
            // the current pitch.
            SetHitGroup();

            // In league mode at hard level, the zone and balls that were just enabled are hidden
            // again; this check has to come after the activations above to override them.
            if (GlobalData.g_bLeagueMode && GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueLevel == LEAGUE_LEVEL.eLL_HARD )
            {
                m_BatterZone.SetActive(false);
                HDLSceneManager SceneManager = (HDLSceneManager)GlobalData.GetGameManager();
                SceneManager.m_MainUI.ActiveAllBall(false);
            }
        }

		/// <summary>
		/// 顯示揮棒時該有的UI
		/// </summary>
		public void ShowSwingUI()
		{
            // The contact box is hidden here, but the bat stays visible together with the bunt
            // button.
            m_BuntButton.SetActive(true);
            m_BatterZone.SetActive(false);
            ContactBox.SetActive(false);
            Bat.SetActive(true);
		}

        /// <summary>
        /// 顯示打擊時該有的UI
        /// </summary>
        public void ShowHitUI()
        {
            m_BatterZone.SetActive(false); 
            m_BuntButton.SetActive(false);
            Bat.SetActive(false);
            m_HitGroup.SetActive(false);
        }

        /// <summary>
        /// 顯示投手直球模式的UI
        /// </summary>
        public void ShowSkipUI()
        {

            // Hides the same three objects as ShowControlWaitUI; neither method touches the bunt
            // button or the contact box.
            m_BatterZone.SetActive(false);
            Bat.SetActive(false);
            m_HitGroup.SetActive(false);
        }

        /// <summary>
        /// 投手等待時UI
        /// </summary>
        public void ShowControlWaitUI()
        {
            m_BatterZone.SetActive(false);
            Bat.SetActive(false);
            m_HitGroup.SetActive(false);
        }

        /// <summary>
        /// 當此UI被Enter的時候UI會設定該有的初始值
        /// </summary>
        public void OnEnter()
        {
            m_Top.SetActive(true);
            // ShowStealBaseUI is reused to set the starting layout, and the hit group is hidden
            // after it, so only the zone, balls, contact box and bat remain visible.
            ShowStealBaseUI();
            m_HitGroup.SetActive(false);
            // At hard league level the zone, contact box and balls are all hidden on entry; the
            // bat stays visible.
            if (GlobalData.g_bLeagueMode && GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueLevel == LEAGUE_LEVEL.eLL_HARD)
            {
                m_BatterZone.SetActive(false);
                ContactBox.SetActive(false);
                HDLSceneManager SceneManager = (HDLSceneManager)GlobalData.GetGameManager();
                SceneManager.m_MainUI.ActiveAllBall(false);
            }

        }

        /// <summary>
        /// 當此UI被Exit的時候UI會設定該有的初始值
        /// </summary>
        /// 
        public void OnExit()
        {
			m_Top.SetActive(false);
            m_BuntButton.SetActive(false);
        }

        /// <summary>
        /// 設定揮擊UI的球速與球種
        /// </summary>
        public void SetHitGroup()
        {

            // If no ball data is found for the current pitch type, the method returns early and
            // the labels keep the previous pitch's text.
            int ballSpeed = 0;
            HDLSceneManager SceneManager = (HDLSceneManager)GlobalData.GetGameManager();
            BALLDATA ballData = GlobalData.GetLevelManager().m_BallDataManager.GetBallData(SceneManager.m_HDLHitScene.GetCurrBallTypeID());
            if (ballData == null)
            {
                return;
            }
            GetBallSpeed(ballData, out ballSpeed);
            // Integer division is not used here: a speed of 144 gives 144 / 1.6 = 90.0, which is
            // cast to 90 and shown as "90 MPH".
            m_UIBallSpeed.GetComponent<UILabel>().text = string.Format("{0} MPH", (int)(ballSpeed / 1.6));
            m_UIBallType_Text.text = BPlayerStatePitcherPitchTBL.GetEngName((uint)ballData.ID);
        }

        /// <summary>
        /// 取得球速
        /// </summary>
        private void GetBallSpeed(BALLDATA ballData, out int _outBallSpeed)
        {
            HDLSceneManager sceneManager = (HDLSceneManager)GlobalData.GetGameManager();
            float l_throwDir = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE);
            // The configured throw distance is multiplied by 3600 and divided by the scene's
            // m_fSecPrtMeter. For example, 18 × 3600 / 0.45 gives 144000.
            float current_speed = l_throwDir * 3600.0f / sceneManager.m_HDLHitScene.m_fSecPrtMeter;

            MonoBehaviourExtend l_GameManager = GlobalData.GetGameManager();
            // The multiplier depends on the view. When the scene manager's play type is the batter
            // scene, fHitViewThrowRatio is used, and otherwise fThrowViewThrowRatio.
            if (l_GameManager.GetClassType() == CLASS_TYPE.CT_HDLSceneManager)
            {
                HDLSceneManager l_thisScene = l_GameManager as HDLSceneManager;
                if (l_thisScene.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
                {
                    // The cast to int comes before the integer division by 1000. So 144000 × 1.0
                    // becomes 144000 and then 144, and any remainder below 1000 is dropped.
                    _outBallSpeed = (int)(current_speed * ballData.fHitViewThrowRatio) / 1000;
                }
                else
                {
                    _outBallSpeed = (int)(current_speed * ballData.fThrowViewThrowRatio) / 1000;
                }
            }
            else
            {
                _outBallSpeed = (int)(current_speed * ballData.fHitViewThrowRatio) / 1000;
            } 
        }


        private void OnPressBuntButton(GameObject go, bool press)
        {
            HDLSceneManager SceneManager = (HDLSceneManager)GlobalData.GetGameManager();
            if (press == true)
            {
                SceneManager.m_HDLHitScene.OnStartBuntAI();
            }
			else
			{
                // A release, or any press with false, stops the bunt AI started on press.
                SceneManager.m_HDLHitScene.OffBuntAI();
			}
		}
    }
