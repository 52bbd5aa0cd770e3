/*
 * Confirms a rematch. OnEnter stores and shows the gold and cash amounts, and OnOk asks the scene
 * manager to start the game with the current TeamBuff and those stored amounts.
 */
using UnityEngine;

public class MatchDayRematchOkCancelPopUp : MonoBehaviour
{
    private UILabel Gold;
    private UILabel Cash;
    private int money;
    private int nCash;

	// Use this for initialization
	public void Awake () 
    {
        Transform parant = transform.Find("Frame");

        Gold = parant.Find("gold") .GetComponent<UILabel>();
        Cash = parant.Find("cash") .GetComponent<UILabel>();
	}
	
    public void OnEnter(string option,int gold,int cash)
    {
        this.gameObject.SetActive(true);

        money = gold;
        nCash = cash;
        Gold.text = gold.ToString();
        Cash.text = cash.ToString();
    }

    public void OnExit()
    {
        this.gameObject.SetActive(false);

    }

    public void OnOk()
    { 
        
        MatchDaySceneManager pManager = (MatchDaySceneManager)GlobalData.GetGameManager();
        // TeamBuff is cast to byte, so only its low 8 bits are sent.
        pManager.NOTIFY_GAMESTART((byte)Singlton<MatchDayManager>.I.TeamBuff, money, nCash);
    }
}
