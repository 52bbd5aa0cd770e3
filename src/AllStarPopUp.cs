/*
 * Popup that shows itself with either the AL or the NL win panel. Awake caches both child panels
 * and wires the close button, which hides the popup.
 */
using UnityEngine;

class AllStarPopUp : MonoBehaviour
{
    GameObject ALWin = null;
    GameObject NLWin = null;

    private void Awake()
    {
        ALWin = transform.Find("ALWin").gameObject;
        NLWin = transform.Find("NLWin").gameObject;

        transform.Find("Close_Btn").GetComponent<UIImageButton>().onClick = OnClose;
    }

    public void OnEnter(bool bWindAL)
    {
        gameObject.SetActive(true);
        // Exactly one of the two panels is visible: true shows AL.
        ALWin.SetActive(bWindAL);
        NLWin.SetActive(!bWindAL);
    }

    void OnExit()
    {
        gameObject.SetActive(false);
    }

    void OnClose(GameObject go)
    {
        OnExit();
    }

}
