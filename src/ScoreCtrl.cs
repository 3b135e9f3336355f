/*
 * Adds each ScoreCheck award to the run's score, shows it with a score effect, saves a new best at
 * once and fills the progress bar toward the stage goal. Reaching the goal saves the next stage
 * level, reports the clear to TrackController when one exists, clears GlobalData.PlayGameBool and
 * IsStopWatchGo, turns the pause button off and shows LevelUpWin. TotalScoreCheck adds the run's
 * score to the saved total and fills the result texts. Start must run first, since it loads
 * BestScore and StageLv.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps this game's score and the saved best and total; reaching the stage goal clears the stage
/// and opens the level-up window.
/// </summary>
public class ScoreCtrl : Singleton<ScoreCtrl>
{
    public Text Text_Score;
    public Text Text_BestScore;
    public Text Text_ResultScore;
    public Text Text_ResultBestScore;
    public Image StageProgressBar;
    public Animator StageProgressBarAnim;
    public GameObject LevelUpWin;
    [Header("스테이지 목표 점수 (x 스테이지 번호)")]
    public int StageGoalScore;

    int Score;
    int BestScore;
    int StageLv;

    void Start()
    {
        BestScore = PlayerPrefs.GetInt("BestScore");
        // StageLv is read only here; a clear saves StageLv + 1 but leaves this field as it was, so
        // the goal stays the same until Start runs again.
        StageLv = PlayerPrefs.GetInt("StageLv");
        Text_Score.text = "0";
        Text_BestScore.text = BestScore.ToString();
        StageProgressBar.fillAmount = 0;
    }

    public void ScoreCheck(int _Score, Vector3 _ScorePos)
    {
        Score += _Score;
        Text_Score.text = Score.ToString();
        ScoreFxCtrl.Instance.FxStepPoint(_Score, _ScorePos);

        if (Score > BestScore)
        {
            BestScore = Score;
            Text_BestScore.text = BestScore.ToString();
            PlayerPrefs.SetInt("BestScore", BestScore);
            PlayerPrefs.Save();
        }

        // Levels are 0-based and stages 1-based: level 0 is stage 1, whose goal is StageGoalScore.
        int StageGoal = StageGoalScore * (StageLv + 1);
        // The float cast avoids integer division: with StageGoalScore 100 and StageLv 1 the goal
        // is 200, and Score 50 fills 0.25 instead of 0.
        StageProgressBar.fillAmount = (float)Score / StageGoal;
        if (Score >= StageGoal)
        {
            PlayerPrefs.SetInt("StageLv", StageLv + 1);
            PlayerPrefs.Save();
            if (TrackController.Instance != null)
            {
                TrackController.Instance.StageClear(StageLv);
            }
            GlobalData.PlayGameBool = false;
            GlobalData.IsStopWatchGo = false;
            Singleton<UICtrl>.Instance.PauseBtnSet(false);
            LevelUpWin.SetActive(true);
        }
    }

    // 0 play, 1 result
    public void StageProgressBarAnimSet(int _State)
    {
        StageProgressBarAnim.SetInteger("State", _State);
    }

    public void TotalScoreCheck()
    {
        // Each call adds the whole run's Score again, so it belongs once per run.
        PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + Score);
        PlayerPrefs.Save();
        Text_ResultScore.text = Score.ToString();
        Text_ResultBestScore.text = BestScore.ToString();
        Singleton<StopWatch>.Instance.EndTime();
    }

    public void TestLog()
    {
        Singleton<UICtrl>.Instance.TestLogSet("BestScore " + PlayerPrefs.GetInt("BestScore")
            + "\nStageLv " + PlayerPrefs.GetInt("StageLv")
            + "\nTotalScore " + PlayerPrefs.GetInt("TotalScore")
            + "\nPlayDayTime " + PlayerPrefs.GetInt("PlayDayTime")
            + "\nTotalPlayTime " + PlayerPrefs.GetInt("TotalPlayTime"));
    }
}
