public enum E_PITCHERUI_PITCH
{
    /// <summary>
    /// ePP_NONE is -1; real pitches are 0 to 7 and ePP_MAX is 8.
    /// </summary>
    ePP_NONE = -1,
    ePP_4FF,    // 포심
    ePP_CHG,    // 체인지업
    ePP_SLD,    // 슬라이더
    ePP_CRV,    // 커브
    ePP_FRK,    // 포크볼
    ePP_SNK,    // 싱커
    ePP_KNU,    // 너클커브
    ePP_2FB,    // 투심
    ePP_MAX
};
