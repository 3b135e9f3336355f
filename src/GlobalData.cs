/// <summary>
/// Game-wide settings and the state the controllers share. The character goal arrays hold one
/// entry per character; a goal of 0 always passes.
/// </summary>
public static class GlobalData
{
    #region Settings
    /// <summary>
    /// IsHMove picks the travel axis in CharCtrl: true moves and revives along x, false along z.
    /// </summary>
    public static bool IsHMove = true;
    public static bool IsVMove = false;
    public static bool IsGetDistScore = true;
    public static bool IsGetTimeScore = false;
    public static bool IsGetDistFever = true;
    public static bool IsGetTimeFever = false;
    public static bool IsGetTimeFX = true;
    public static bool IsGetDistFX = false;
    public static bool IsUseFeverGage = true;
    public static bool IsUseMaxFeverItem = false;
    public static bool IsUseMinnaNoStress = false;
    public static bool IsUseLinearNextPlay = false;
    public static bool IsTest = false;
    public static float WallSetDist = 10;
    public static float PointGetDouble = 1;
    public static float FeverGetDouble = 1;
    public static float ExplosionPoint_Fever = 2;
    public static float ExplosionPoint_Mon = 3;
    public static float ExplosionPoint_Wall = 5;
    #endregion

    #region Character Goals
    /// <summary>
    /// Index i is character i, with five entries for the five character models. For example,
    /// character 1 has a BestScore goal of 100 and character 3 a TotalScore goal of 1000.
    /// </summary>
    public static int[] BestScore   = { 0, 100, 0, 0, 0 };
    public static int[] StageLv     = { 0, 0, 3, 0, 0 };
    public static int[] TotalScore  = { 0, 0, 0, 1000, 0 };
    public static int[] PlayDayTime = { 0, 0, 0, 0, 3 };
    public static int[] WatchAds    = { 0, 3, 5, 3, 5 };
    #endregion

    #region State
    /// <summary>
    /// Gates CharCtrl's jumps and monster hits, and is cleared by a monster hit.
    /// </summary>
    public static bool PlayGameBool = false;
    public static bool IsPause = false;
    public static bool IsLobby = false;
    public static bool IsCamMove = false;
    public static bool IsStopWatchGo = false;
    public static bool IsSoundPlayOn = false;
    /// <summary>
    /// Set by FeverCtrl when the gauge fills and cleared in FeverEnd. While it is set, FeverCheck
    /// adds nothing and monsters do not end the run.
    /// </summary>
    public static bool isFeverOn = false;
    public static bool isJump = false;
    public static bool FirstGameOverBool = false;
    public static bool FinalGameOverBool = false;
    public static bool IsContinueAdsView = false;
    public static bool IsCharWinPopUpOpen = false;
    public static bool IsNoADS = false;
    /// <summary>
    /// The rounded landing coordinate. GimmickCtrl lays out boxes from it, and ReviveCharSetting
    /// returns the character to it.
    /// </summary>
    public static int CurCharPos = 0;
    #endregion
}
