/// <summary>
/// Objects HitterSceneState hands out by id (GetClassObject), as HDLSceneState.HLCLASS_OBJECT.
/// </summary>
public enum HITTERSCENE_CLASS_TYPE
{
	eHSCT_TIMER
}
