using UnityEngine;
using UnityEngine.SceneManagement;

public enum SCENEUI_TYPE
{
    eSUT_NONE,
    eSUT_HIT_LOCALSCENE,
    eSUT_HIT_SCENE,
    eSUT_THROW_LOCALSCENE,
    eSUT_THROW_SCENE,
    eSUT_PLAY_SCENE,
    eSUT_MENU_SCENE,
    /// <summary>
    /// Numbered automatically after eSUT_MENU_SCENE, so it and the entries that follow each keep
    /// a distinct value. Code that compares or switches on these values can tell them apart.
    /// </summary>
    eSUT_TEAM_SELECT_SCENE,
    eSUT_MYTEAM_MANAGEMENT,
    eSUT_SHOP,
    eSUT_MAILBOX,
    eSUT_MYITEM,
    eSUT_PLAYERCARD_DETAIL,
    eSUT_PLAYERCARD_MIX,
    eSUT_PLAYERCARD_ENCHANT,
    eSUT_MISSION,
    eSUT_TEAMMANAGEMENT_SCENE,
    eSUT_ACHIEVEMENT,
    eSUT_LEAGUE_HISTORY,
}
