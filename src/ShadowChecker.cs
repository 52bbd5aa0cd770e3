public class ShadowChecker : UnityEngine.MonoBehaviour
{
    private void Start()
    {
        MonoBehaviourExtend gameManager = GlobalData.GetGameManager();

        // Hides the shadow only in the match (HDLSceneManager) and when shadows are off; with no game
        // manager it stays visible.
        if (gameManager != null && gameManager.GetClassType() == CLASS_TYPE.CT_HDLSceneManager && !GlobalData.g_bUseShadow)
        {
            base.gameObject.SetActive(false);
        }
    }
}
