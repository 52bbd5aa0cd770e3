// Stands in for EZGUI's POINTER_INFO struct, used only as a parameter type
// (MonoBehaviourExtend.OnUIEvent); no member of it is read.
public struct POINTER_INFO
{
}
