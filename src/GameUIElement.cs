/// <summary>
/// An element of a game screen's UI list (HDLSceneUI.m_UIList). The list is created and never
/// read, so the element carries no members.
/// </summary>
public class GameUIElement
{
}
