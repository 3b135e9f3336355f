using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Each array is indexed by language number 0..5, in the order English, Korean, Japanese, German,
/// Traditional Chinese, Simplified Chinese; a new entry must keep that order and all six slots.
/// </summary>
public class LocalizeData
{
    public static string[] StartLocal = {
        "Start",    //English
        "시작",      //한국어
        "スタート",  //日本語
        "Start",    //Deutsch
        "開始",      //繁體中文
        "开始"       //简体中文
    };
    /// <summary>
    /// Fever label; the two Chinese entries read as critical hit rather than a transliteration.
    /// </summary>
    public static string[] FeverLocal = {
        "Fever",    //English
        "피버",      //한국어
        "フィーバー",  //日本語
        "Euphorie",    //Deutsch
        "暴擊",      //繁體中文
        "暴击"       //简体中文
    };
    public static string[] BestScoreLocal = {
        "BestScore",  //English
        "최고점수",     //한국어
        "ベストスコア", //日本語
        "Beststand", //Deutsch
        "最高分",    //繁體中文
        "最高分"     //简体中文
    };
    /// <summary>
    /// Some entries keep the English word in the Chinese slots.
    /// </summary>
    public static string[] BestLocal = {
        "Best",  //English
        "최고",    //한국어
        "ベスト",  //日本語
        "Rekord",  //Deutsch
        "Best",  //繁體中文
        "Best"   //简体中文
    };
    public static string[] ScoreLocal = {
        "Score",  //English
        "점수",     //한국어
        "スコア",   //日本語
        "Score",   //Deutsch
        "比分",    //繁體中文
        "比分"     //简体中文
    };
    public static string[] LevelLocal = {
        "Level",  //English
        "레벨",    //한국어
        "レベル",  //日本語
        "Stufe",  //Deutsch
        "Level",  //繁體中文
        "Level"   //简体中文
    };

    /// <summary>
    /// The English and Chinese entries end with a space, so callers append a value directly after
    /// them.
    /// </summary>
    public static string[] ClearLocal = {
        "Clear ",  //English
        "클리어",     //한국어
        "クリア",  //日本語
        "Abschluss",    //Deutsch
        "升級至 ",    //繁體中文
        "升級至 "     //简体中文
    };
    /// <summary>
    /// Trailing spaces here also separate the appended value in those languages.
    /// </summary>
    public static string[] CompleteLocal = {
        "Complete ", //English
        "완료",      //한국어
        "コンプリート", //日本語
        "Komplett",  //Deutsch
        "完成 ",    //繁體中文
        "完成 "     //简体中文
    };
    /// <summary>
    /// Korean, Japanese and German entries have no trailing space, unlike English and Chinese.
    /// </summary>
    public static string[] BonusLocal = {
        "Bonus ", //English
        "보너스",    //한국어
        "ボーナス", //日本語
        "Bonus", //Deutsch
        "獎金 ", //繁體中文
        "奖励 "  //简体中文
    };

    public static string[] GoLocal = {
        "GO", //English
        "출발", //한국어
        "スタート", //日本語
        "Los", //Deutsch
        "出發", //繁體中文
        "出发"  //简体中文
    };
    public static string[] ReadyLocal = {
        "Ready", //English
        "준비", //한국어
        "レディ", //日本語
        "Vorbereitung", //Deutsch
        "準備", //繁體中文
        "準備"  //简体中文
    };
    public static string[] OrLocal = {
        "Or", //English
        "또는", //한국어
        "又は", //日本語
        "oder", //Deutsch
        "或", //繁體中文
        "或"  //简体中文
    };
    /// <summary>
    /// Both Chinese slots use the same traditional-character string.
    /// </summary>
    public static string[] ContinueQLocal = {
        "Continue?", //English
        "이어하시겠습니까?", //한국어
        "続けよう?", //日本語
        "Fortfahren?", //Deutsch
        "是否繼續？", //繁體中文
        "是否繼續？"  //简体中文
    };
    public static string[] ContinueLocal = {
        "Continue", //English
        "이어하기", //한국어
        "続けよう", //日本語
        "Fortfahren", //Deutsch
        "繼續", //繁體中文
        "继续"  //简体中文
    };
    /// <summary>
    /// Both Chinese slots use the same traditional-character string.
    /// </summary>
    public static string[] NothanksLocal = {
        "No thanks", //English
        "괜찮습니다.", //한국어
        "辞めよう", //日本語
        "Aufhören", //Deutsch
        "不，謝謝", //繁體中文
        "不，謝謝"  //简体中文
    };

    /// <summary>
    /// Holds only five entries, so index 5 throws IndexOutOfRangeException; the German entry copies
    /// the tap-to-start text.
    /// </summary>
    public static string[] TapLocal = {
        "Tap", //English
        "탭", //한국어
        "タップ", //日本語
        "Zum Spielen antippen", //Deutsch
        "Tap" //繁體中文
    };
    /// <summary>
    /// Also used by LocalizeCtrl for the tutorial label.
    /// </summary>
    public static string[] TapStartLocal = {
        "Tap to start", //English
        "탭하여 시작", //한국어
        "タップしてプレイ", //日本語
        "Zum Spielen antippen", //Deutsch
        "點擊開始遊戲", //繁體中文
        "点击开始游戏"  //简体中文
    };
    public static string[] RetryLocal = {
        "Retry", //English
        "재도전", //한국어
        "リトライ", //日本語
        "Wiederholen", //Deutsch
        "重試", //繁體中文
        "重试"  //简体中文
    };

    /// <summary>
    /// Cool through Marvelous form a rising series of praise words; the Chinese slots use the
    /// English words.
    /// </summary>
    public static string[] CoolLocal = {
        "Cool", //English
        "좋아", //한국어
        "上等", //日本語
        "Sauber", //Deutsch
        "Cool", //繁體中文
        "Cool"  //简体中文
    };
    public static string[] GreatLocal = {
        "Great", //English
        "굉장해", //한국어
        "うまい", //日本語
        "Toll", //Deutsch
        "Great", //繁體中文
        "Great"  //简体中文
    };
    public static string[] AwesomeLocal = {
        "Awesome", //English
        "대단해", //한국어
        "すごい", //日本語
        "Hammer", //Deutsch
        "Awesome", //繁體中文
        "Awesome"  //简体中文
    };
    public static string[] AmazingLocal = {
        "Amazing", //English
        "놀라워", //한국어
        "すばらしい", //日本語
        "Allerliebst", //Deutsch
        "Amazing", //繁體中文
        "Amazing"  //简体中文
    };
    public static string[] FantasticLocal = {
        "Fantastic", //English
        "대박", //한국어
        "完璧", //日本語
        "Fantastisch", //Deutsch
        "Fantastic", //繁體中文
        "Fantastic"  //简体中文
    };
    public static string[] MarvelousLocal = {
        "Marvelous", //English
        "환상적이야", //한국어
        "現実離れ", //日本語
        "Potzdonner", //Deutsch
        "Marvelous", //繁體中文
        "Marvelous"  //简体中文
    };

    public static string[] ConnectLocal = {
        "Connect", //English
        "연결하기", //한국어
        "接続する", //日本語
        "Verbinden", //Deutsch
        "連接", //繁體中文
        "连接"  //简体中文
    };
    public static string[] ConnectedLocal = {
        "Connected", //English
        "연결됨", //한국어
        "接続済み", //日本語
        "Verbunden", //Deutsch
        "已連接", //繁體中文
        "已连接"  //简体中文
    };
    public static string[] LogInLocal = {
        "Sign-In", //English
        "로그인", //한국어
        "ログイン", //日本語
        "Anmelden", //Deutsch
        "登入", //繁體中文
        "登录"  //简体中文
    };

    public static string[] OopsLocal = {
        "Oops", //English
        "어이쿠!", //한국어
        "おっと", //日本語
        "Ups", //Deutsch
        "哎喲", //繁體中文
        "哎哟"  //简体中文
    };
    public static string[] SplashLocal = {
        "Splash", //English
        "풍덩!", //한국어
        "どぶん", //日本語
        "Platsch", //Deutsch
        "撲通", //繁體中文
        "扑通"  //简体中文
    };
    public static string[] ThumpLocal = {
        "Thump", //English
        "쿵!", //한국어
        "ドン", //日本語
        "Bums", //Deutsch
        "咚", //繁體中文
        "咚"  //简体中文
    };

    public static string[] NewRecordLocal = {
        "New Record", //English
        "기록 갱신", //한국어
        "記録更新", //日本語
        "Neuer Rekord", //Deutsch
        "刷新記錄", //繁體中文
        "刷新记录"  //简体中文
    };
    /// <summary>
    /// Orange rich-text colour tags, matching the restart notice in LocalizeCtrl; the target Text
    /// needs rich text enabled.
    /// </summary>
    public static string[] NoADSLocal = {
        "<color=#ffa500ff>No Ads</color>", //English
        "<color=#ffa500ff>광고 제거</color>", //한국어
        "<color=#ffa500ff>広告なし</color>", //日本語
        "<color=#ffa500ff>WERBEFREI</color>", //Deutsch
        "<color=#ffa500ff>取消廣告</color>", //繁體中文
        "<color=#ffa500ff>取消广告</color>"  //简体中文
    };
    public static string[] PurchaseSucess = {
        "<color=#ffa500ff>Purchase Successful</color>", //English
        "<color=#ffa500ff>구매 성공</color>", //한국어
        "<color=#ffa500ff>購入完了</color>", //日本語
        "<color=#ffa500ff>Kauf erfolgreich</color>", //Deutsch
        "<color=#ffa500ff>購買成功</color>", //繁體中文
        "<color=#ffa500ff>购买成功</color>"  //简体中文
    };
    public static string[] PurchaseFail = {
        "<color=#ffa500ff>Purchase Failed</color>", //English
        "<color=#ffa500ff>구매 실패</color>", //한국어
        "<color=#ffa500ff>購入エラー</color>", //日本語
        "<color=#ffa500ff>Kauf unterbrochen</color>", //Deutsch
        "<color=#ffa500ff>購買失敗</color>", //繁體中文
        "<color=#ffa500ff>购买失败</color>"  //简体中文
    };
    /// <summary>
    /// Uses \n line breaks inside the string, so the label must allow several lines.
    /// </summary>
    public static string[] RewardFail = {
        "No available ads to show at the moment.\n\n<color=#ffa500ff>Please try again later.</color>", //English
        "현재 표시 가능한 광고가 없습니다.\n\n<color=#ffa500ff>다음에 다시 시도해주세요.</color>", //한국어
        "現在は表示できる広告がありません。\n\n<color=#ffa500ff>後でもう一度試してください。</color>", //日本語
        "Derzeit keine Werbeclips verfügbar.\n\n<color=#ffa500ff>Bitte versuch es ein wenig später wieder.</color>", //Deutsch
        "現在沒有可以顯示的廣告，\n<color=#ffa500ff>請下次再嘗試。</color>", //繁體中文
        "现在没有可以显示的广告，\n<color=#ffa500ff>请下次再尝试。</color>"  //简体中文
    };
    
    /// <summary>
    /// Angle-bracket headings like &lt;Ad types to be removed&gt; are not rich-text tags, so Unity
    /// UI shows them as literal text.
    /// </summary>
    public static string[] NoADSPopUpNotice = {
        "<color=#ffa500ff>NO ADS</color>\n<Ad types to be removed>\nBanner\nFullscreen Interstitial\n\n<Ad types to be unaffected>\nRewarded Videos\n\n<color=#ffa500ff>Purchase?</color>", //English
        "<color=#ffa500ff>광고 제거</color>\n<제거되는 광고>\n띠배너광고\n전면광고\n\n<유지되는 광고>\n보상형 동영상 광고\n\n<color=#ffa500ff>구매하시겠습니까?</color>", //한국어
        "<color=#ffa500ff>「広告なし」を購入すると</color>\n<非表示になる広告>\nバナー\n全画面広告\n\n<まだ表示される広告>\n報酬ゲット広告\n\n<color=#ffa500ff>購入しますか？</color>", //日本語
        "<color=#ffa500ff>WERBEFREI</color>\n<Entfernt werden>\nBannerwerbung\nVollbildwerbung\n\n<Weiter nutzbar>\nFreiw. Clips mit Belohnung\n\n<color=#ffa500ff>Jetzt kaufen?</color>", //Deutsch
        "<color=#ffa500ff>取消廣告</color>\n<會消除的廣告>\n橫幅廣告\n插頁式廣告\n\n<會保留的廣告>\n激勵視頻廣告\n\n<color=#ffa500ff>是否要購買？</color>", //繁體中文
        "<color=#ffa500ff>取消广告</color>\n<会消除的广告>\n横幅广告\n插页式广告\n\n<会保留的广告>\n激励视频广告\n\n<color=#ffa500ff>是否要购买？</color>"  //简体中文
    };
}
