using UnityEngine;
using UnityEngine.UI;

public class StopWatch : Singleton<StopWatch>
{
    string BestTimeScoreStr;
    public Text BestTimeScoreText;          // 게임씬 최고점수 보드
    public Text CurTimeScoreText;           // 게임씬 스코어 보드
    public Text ResultBestTimeScoreText;    // 결과씬 최고점수 보드
    public Text ResultCurTimeScoreText;     // 결과씬 스코어 보드  

    int          CurTimeScore;                  // 스코어 점수계산
    int          BestTimeScore;                 // 최고점수
    float        CurScoreF;                     //시간점 계산을 위한 플롯값
    float        MillisecValue;
    int          SecValue;
    int          MinValue;
    int         _TotalPlayTime;
    // Start is called before the first frame update
    void Start()
    {
        GlobalData.IsStopWatchGo = false;

        // 최고점수 체크
        BestTimeScoreStr = PlayerPrefs.GetString("BestTimeScore");

        // 최고점수 체크
        BestTimeScore = PlayerPrefs.GetInt("BestTimeScoreInt");

        // 텍스트 스코어 초기값 셋팅
        CurTimeScoreText.text         = "00 :00 :00";
        ResultCurTimeScoreText.text   = "00 :00 :00";
        BestTimeScoreText.text        =  BestTimeScoreStr;
        ResultBestTimeScoreText.text  =  BestTimeScoreStr;

    }

    // Update is called once per frame
    //플롯값 증가
    void Update()
    {
       // 시간
            
        if (GlobalData.IsStopWatchGo)
        {
            CurScoreF += Time.deltaTime;
            // Truncating then adding one makes the score 1 during the first second, so any started
            // run beats an unset best of 0.
            CurTimeScore = (int)CurScoreF; // 소숫점 제거
            CurTimeScore++;
            
            // Minutes, seconds and hundredths of the time played.
            MillisecValue = (int)(CurScoreF * 100) % 100;
            SecValue = (int)CurScoreF % 60;
            MinValue = (int)CurScoreF / 60;
             

        }
        else
        {
            // Paused time still truncates but never resets; counters carry over until the object
            // reloads.
            MillisecValue = (int)MillisecValue; 
        }

         string NumString = string.Format("{0:00} : {1:00} : {2:00}", MinValue, SecValue, MillisecValue);
         CurTimeScoreText.text =  NumString;
         ResultCurTimeScoreText.text = NumString;

        // 최고 점수 체크후 저장
        if (BestTimeScore < CurTimeScore)
        { // 인게임때
            BestTimeScore = CurTimeScore;  
            
            BestTimeScoreStr = NumString;
            BestTimeScoreText.text =  NumString;
            ResultBestTimeScoreText.text = NumString;

            // PlayerPrefs keeps one value per key, so the int and the string need keys of their own.
            PlayerPrefs.SetInt("BestTimeScoreInt", BestTimeScore);

            PlayerPrefs.SetString("BestTimeScore", BestTimeScoreStr);
            PlayerPrefs.Save();
        }
    }



    public void EndTime()
    {
        GlobalData.IsStopWatchGo = false;

        _TotalPlayTime = PlayerPrefs.GetInt("TotalPlayTime");
        // Adds only minutes and seconds, dropping hundredths: 2 min 15 s adds 135.
        int AddPlayTime        = MinValue * 60 + SecValue;
        int SaveTotalPlayTime  = _TotalPlayTime + AddPlayTime;
        PlayerPrefs.SetInt("TotalPlayTime", SaveTotalPlayTime);
         
        PlayerPrefs.Save();
    }

}
