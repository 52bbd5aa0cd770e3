public class ShadowChecker : UnityEngine.MonoBehaviour
{
    private void Start()
    {
        MonoBehaviourExtend gameManager = GlobalData.GetGameManager();

        // Hides the shadow only when class type is 6 and shadows are off; with no game manager it
        // stays visible.
        if (gameManager != null && gameManager.GetClassType() == 6 && !GlobalData.g_bUseShadow)
        {
            base.gameObject.SetActive(false);
        }
    }
}
