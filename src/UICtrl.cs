/*
 * Runs the game's screen flow from one singleton: the lobby, starting a run, pausing with a 3-2-1
 * resume countdown, death with a timed revive offer, a rewarded-ad revive, game over and scene
 * reloads. Shared state lives in GlobalData's static flags (IsLobby, PlayGameBool, IsPause,
 * IsCamMove, FirstGameOverBool, FinalGameOverBool, IsContinueAdsView), which MoveCamera and other
 * controllers also read. Update polls the Esc key, runs the resume countdown while
 * GameContinueBool is set, and advances the revive timer while IsReiveCheckTime is set. Pausing,
 * reviving and game over set Time.timeScale to 0, so both counters use unscaled time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using Firebase.Analytics;
using Pritavel.TapjoyEvent;

public class UICtrl : Singleton<UICtrl>
{
	/// <summary>
	/// When false, _Blur is never fetched and BlurSet does nothing, so callers can toggle blur
	/// without checking this flag.
	/// </summary>
	public bool IsUseBlur;
	
	/// <summary>
	/// Read when the resume countdown after a revive ends; if true, FeverCtrl.FeverCheck(10000) is
	/// called at that moment.
	/// </summary>
	public bool IsReviveFever;

	#region Window Booleans
	/// <summary>
	/// While true, Update advances the revive offer timer. ReviveCheck sets it; Revive, ReviveTest
	/// or the timeout clear it.
	/// </summary>
	bool IsReiveCheckTime;

	/// <summary>
	/// Marks the running resume countdown as coming from ReviveGo rather than from a pause, so
	/// fever is applied only after a revive.
	/// </summary>
	bool IsReiveGo;

	/// <summary>
	/// While true, Update runs the 3-2-1 countdown. PauseContinueGo and ReviveGo set it; ResetWin
	/// and the countdown's end clear it.
	/// </summary>
	bool GameContinueBool;

	bool IsContinueAdsView;

	/// <summary>
	/// This flag and the next two let Esc close the open lobby window instead of pausing.
	/// </summary>
	bool IsCharWinOpen;

	bool IsPopUpWinOpen;

	bool IsSettingWinBOpen;

	/// <summary>
	/// Ensures the skip button is switched on only once per revive offer.
	/// </summary>
	bool IsReviveSkipBtn;
	#endregion

	#region Windows
	public GameObject PlayWin;

	public GameObject StartWin;

	public GameObject SettingWinA;

	public GameObject SettingWinB;

	public GameObject TutorialWin;

	public GameObject CharSelectWin;

	public GameObject ResultWin;

	public GameObject ResultWinB;

	public GameObject PauseWin;

	public GameObject PopUpWin;

	public GameObject NoADSPopUpWin;

	public GameObject TestWin;

	public GameObject ReviveGoBtn;
	#endregion

	#region SelectLanguage
	public GameObject SelectLanguageWin;

	public GameObject SelectLanguagePopWin;

	public Text Text_MessagePopUp;

	public Text Text_NoADSPopUp;

	public Text Text_NoADSBtn;

	int SelectedLanguageNum;
	#endregion

	#region Fever Aim
	public GameObject FeverUIAim;

	public GameObject TapUIAim;
	#endregion

	#region Revive
	public GameObject ReviveWin;

	public GameObject ReviveReadyWin;

	public Image ReviveFill;

	/// <summary>
	/// The offer lasts ReviveCheckTime / 3 real seconds, because ReviveCount grows three units per
	/// unscaled second; e.g. 30 gives a 10-second offer.
	/// </summary>
	public float ReviveCheckTime;

	float ReviveCount;

	public Text Text_ReviveCount;
	#endregion

	#region Game Object
	public GameObject GimmicCtrl;

	public GameObject CamCtrl;

	public GameObject MainCam;

	Blur _Blur;
	#endregion

	#region Continue Check Bool
	public float ContinueCheckTime;

	/// <summary>
	/// Grows two units per unscaled second during the resume countdown; ResetWin and PauseGo zero
	/// it.
	/// </summary>
	float ContinueCount;
	#endregion

	#region BtnSet
	public GameObject PauseBtn;

	public GameObject ContinueBtn;

	public GameObject NoAdsBtn;

	public GameObject ReviveSkipBtn;

	public Text Text_ReadyCounter;

	public Text Text_ReviveReadyCounter;
	#endregion

	#region GpGs UI
	public GameObject GpgsLogInBtn;

	public GameObject GpgsLogOutBtn;

	public Text Text_LogInType;

	public Text Text_LogIn;

	public Text Text_LogOut;

	string LogInTypeString;
	string LogTxt;
	#endregion

	#region Test Mode
	public GameObject TestOpenBtn;

	public GameObject TestCloseBtn;

	public GameObject TestAnim;

	public GameObject ReviveGoTestBtn;

	public Text TestLog;

	public GameObject ReviveGroundCtrl;
	#endregion

	//Awake
	void Awake()
	{
		// Name-based fallbacks for fields left empty in the inspector; GameObject.Find only finds
		// active objects, so these must be active at Awake for the lookup to succeed.
		if (GimmicCtrl == null) { GimmicCtrl = GameObject.Find("GimmicCtrl"); }

		if (CamCtrl == null) { CamCtrl = GameObject.Find("CamCtrl"); }

		if (MainCam == null) { MainCam = GameObject.Find("MainCam"); }
	}

	//Game Start Use
	void Start()
    {
		#region Defaults
		IsReiveCheckTime = false;
		IsReviveSkipBtn = false;
		IsReiveGo = false;
		// PlayerPrefs returns 0 when the key is absent; the index must stay within every
		// LocalizeData array it is used on.
		SelectedLanguageNum = PlayerPrefs.GetInt("LanguageNum");
		if(GlobalData.IsTest)
		{
			TestWin.SetActive(true);
			ReviveGoTestBtn.SetActive(true);
			// Leaves only the open button visible, so the test panel starts collapsed.
			TestWinClose();
		}
		if(!GlobalData.IsTest)
		{
			TestWin.SetActive(false);
			ReviveGoTestBtn.SetActive(false);
		}

		GimmicCtrl.SetActive(true);
		CamCtrl.SetActive(true);
		MainCam.SetActive(true);
		#endregion

		#region Gets
		Singleton<GPGSCtrl>.Instance.AchievmentCheck();
		Singleton<GPGSCtrl>.Instance.SetLeaderboardScore();
		#endregion

		#region Blur Get And Set
		if (IsUseBlur)
		{
			//Blur Get
			_Blur = MainCam.GetComponent<Blur>();
			// Blur strength is set once here; BlurSet afterwards only toggles the component.
			_Blur.iterations = 6;
			_Blur.blurSpread = 0.6f;
			BlurSet(true);
		}
		#endregion

		#region UI
		//Start UI Set
		PauseBtnSet(false);
		PlayWin.SetActive(true);
		Text_NoADSBtn.text = LocalizeData.NoADSLocal[SelectedLanguageNum];

		// Enters lobby state with the start windows shown; StartSet calls ResetWin before opening
		// them.
		StartSet();
		GpGSUISet();
		#endregion
	}

	void GpGSUISet()
	{
		LogInTypeString = "Google Play";

		SelectedLanguageNum = PlayerPrefs.GetInt("LanguageNum");

		Text_LogInType.text = LogInTypeString + " " + LocalizeData.LogInLocal[SelectedLanguageNum];
		Text_LogIn.text = LocalizeData.ConnectedLocal[SelectedLanguageNum];
		Text_LogOut.text = LocalizeData.ConnectLocal[SelectedLanguageNum];
	}

	/// <summary>
	/// Shows exactly one of the two login buttons: the login button when _LogIn is true, the logout
	/// button otherwise.
	/// </summary>
	public void LogInOutBtnSet(bool _LogIn)
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnA");
		GpgsLogInBtn.SetActive(_LogIn);
		GpgsLogOutBtn.SetActive(!_LogIn);
	}





	//Window Reset
	public void ResetWin()
	{
		// Hides every window except PlayWin and cancels any resume countdown, so callers open the
		// window they want after this. It also clears IsContinueAdsView, so closing a popup
		// afterwards will not forfeit a revive.
		GameContinueBool = false;
		ContinueCount = 0;
		PlayWin.SetActive(true);
		StartWin.SetActive(false);
		SettingWinA.SetActive(false);
		SettingWinB.SetActive(false);
		TutorialWin.SetActive(false);
		CharSelectWin.SetActive(false);
		ResultWin.SetActive(false);
		ResultWinB.SetActive(false);
		PauseWin.SetActive(false);
		PopUpWin.SetActive(false);
		NoADSPopUpWin.SetActive(false);
		SelectLanguageWinOpen(false);
		SelectLanguagePopWinOpen(false);
		GlobalData.IsContinueAdsView = false;
		ReviveWin.SetActive(false);
		ReviveReadyWin.SetActive(false);
		ReviveGoBtn.SetActive(false);
		Text_ReadyCounter.text = string.Empty;

		GimmicCtrl.SetActive(true);
	}

	//Game Start Functions
	void StartSet()
	{
		GlobalData.PlayGameBool = false;
		GlobalData.IsPause = false;
		GlobalData.IsLobby = true;

		// Lobby shows the camera zoomed in; GameStart zooms out.
		Singleton<MoveCamera>.Instance.ZoomAnim("In");

		PauseBtnSet(false);
		BlurSet(true);
		ResetWin();
		StartWin.SetActive(true);
		SettingWinA.SetActive(true);

	}

	public void GameStartReady()
	{
		// Restores normal time because an earlier pause or game over may have left it at 0.
		Time.timeScale = 1;
		SettingWinA.SetActive(false);
		
		GimmicCtrl.SetActive(true);

		Singleton<GimmickCtrl>.Instance.StartGimmickBoxSet();

		Singleton<ScoreCtrl>.Instance.StageProgressBarAnimSet(0);

		if (TrackController.Instance != null)
		{
			TrackController.Instance.TapToStart();
		}

		GameStart();
	}

	public void GameStart()
	{
		ResetWin();
		Singleton<MoveCamera>.Instance.ZoomAnim("Out");
		// MoveCamera follows the character with its in-game axes only while both IsCamMove and
		// PlayGameBool are true, and PlayGameBool becomes true one second later.
		GlobalData.IsCamMove = true;
		GlobalData.IsLobby = false;
		GlobalData.IsStopWatchGo = false;
		GameStartTouchOff(true);

		PauseBtnSet(true);
		BlurSet(false);

		// WaitForSeconds counts scaled time, so this delay only elapses while timeScale is above
		// 0.
		StartCoroutine(PlayGameBoolSet(1.0f, true));			

		if (TrackController.Instance != null)
		{
			TrackController.Instance.StageStart(PlayerPrefs.GetInt("StageLv"));
		}
	}

	public void GameStartTouchOff(bool OnOff)
	{
		TutorialWin.SetActive(OnOff);
	}

	public void PauseBtnSet(bool OnOff)
	{
		PauseBtn.SetActive(OnOff);
	}

	IEnumerator PlayGameBoolSet(float _Time,bool IsPlayGameBool)
	{
		yield return new WaitForSeconds(_Time);
		GlobalData.PlayGameBool = IsPlayGameBool;
		GlobalData.IsStopWatchGo = IsPlayGameBool;
	}

	void Update()
	{
		#region Esc Key Check
		if (Input.GetKeyDown("escape"))
		{
			if (!GlobalData.IsPause)
			{
				#region In Lobby
				// Lobby windows are closed in this priority order, one per key press; with none
				// open, Esc pauses.
				if (GlobalData.IsLobby)
				{
					if (IsCharWinOpen)
					{
						CharSelectClose();
						return;
					}
					if (IsPopUpWinOpen)
					{
						PopUpWinClose();
						return;
					}
					if (GlobalData.IsCharWinPopUpOpen)
					{
						Singleton<SelectCharCtrl>.Instance.LockBoxExitGo();
						return;
					}
					if (IsSettingWinBOpen)
					{
						SettingWinBClose();
						return;
					}
					if (!IsCharWinOpen && !IsPopUpWinOpen && !GlobalData.IsCharWinPopUpOpen && !IsSettingWinBOpen)
					{
						PauseGo();
						return;
					}
				}
				#endregion
				#region In Game
				if (!GlobalData.IsLobby && GlobalData.PlayGameBool)
				{
					PauseGo();
					return;
				}
				#endregion
			}
			// The returns above keep PauseGo's IsPause = true from resuming the game in the same
			// key press.
			if (GlobalData.IsPause)
			{
				PauseContinueGo();
			}

		}
		#endregion

		#region Revive Go Check
		if (GameContinueBool)
		{
			if (!GlobalData.IsLobby)
			{
				// Trace: at 2 units per real second, "3" shows after 0.05 s, "2" after 0.6 s, "1"
				// after 1.2 s, and play resumes after 1.8 s.
				ContinueCount += Time.unscaledDeltaTime * 2;
				if (ContinueCount >= 0.1f)
				{
					Text_ReadyCounter.text = "3";
					Text_ReviveReadyCounter.text = "3";
				}
				if (ContinueCount >= 1.2f)
				{
					Text_ReadyCounter.text = "2";
					Text_ReviveReadyCounter.text = "2";
				}
				if (ContinueCount >= 2.4f)
				{
					Text_ReadyCounter.text = "1";
					Text_ReviveReadyCounter.text = "1";
				}
				if (ContinueCount >= 3.6f)
				{
					PauseExit();
					if (IsReiveGo)
					{
						if (IsReviveFever)
						{
							Singleton<FeverCtrl>.Instance.FeverCheck(10000);

						}
						IsReiveGo = false;
					}

					ContinueCount = 0.0f;
					GameContinueBool = false;
				}
			}
			// In the lobby there is no countdown; the pause ends on the first frame.
			if (GlobalData.IsLobby)
			{
				PauseExit();

				ContinueCount = 0.0f;
				GameContinueBool = false;
			}
		}
		#endregion

		#region Revive Check
		if (IsReiveCheckTime)
		{
			// Trace with ReviveCheckTime 30: after 3.4 real seconds ReviveCount is 10.2, fill
			// 0.34, Round(3.4) is 3, so "7" is shown and the skip button has just appeared past
			// 0.30.
			ReviveCount += Time.unscaledDeltaTime * 3.0f;
			float ReviveFillSet = ReviveCount / ReviveCheckTime;

			ReviveFill.fillAmount = ReviveFillSet;

			int ReviveFillClos = (int)Mathf.Round(ReviveFillSet * 10);

			Text_ReviveCount.text = (10 - ReviveFillClos).ToString();

			if (ReviveFillSet > 0.30f)
			{
				if (!IsReviveSkipBtn)
				{
					ReviveSkipBtn.SetActive(true);
					IsReviveSkipBtn = true;
				}
			}
			// Timeout: the offer is withdrawn and ReviveSkip moves straight to game over.
			if (ReviveFillSet >= 1)
			{
				ReviveFillSet = 1;
				ReviveWin.SetActive(false);
				ResultWinB.SetActive(true);
				TestLogSet("ResultWinB.SetActive");
				ReviveSkip();
				IsReiveCheckTime = false;
			}
		}
		#endregion
	}

	/// <summary>
	/// Ends a pause or a revive countdown: restores time and music, hides pause windows, and in
	/// game re-enables play on the next frame and zooms the camera out.
	/// </summary>
	void PauseExit()
	{
		Singleton<SoundMgr>.Instance.PlaySound("TimeGo");
		Singleton<FeverCtrl>.Instance.BGMSet(0.3f);
		Time.timeScale = 1;
		Text_ReadyCounter.text = string.Empty;
		Text_ReviveReadyCounter.text = string.Empty;
		GlobalData.IsPause = false;
		BlurSet(false);
		ContinueBtn.SetActive(false);

		ReviveReadyWin.SetActive(false);
		PauseWin.SetActive(false);

		if (!GlobalData.IsLobby)
		{
			StartCoroutine(PlayGameBoolSet(0.0f, true));
			PauseBtnSet(true);
			Singleton<MoveCamera>.Instance.ZoomAnim("Out");
		}
	}

	/// <summary>
	/// Backgrounding the app during active play pauses the game, so it resumes through the
	/// countdown.
	/// </summary>
	void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			if (!GlobalData.IsLobby)
			{
				if(GlobalData.PlayGameBool)
				{
					PauseGo();
				}
			}
		}
	}

	#region Revive
	/// <summary>
	/// Entered on death. First true and Final false offers a revive; both true go straight to game
	/// over; with FirstGameOverBool false neither branch runs and only ResultWin is shown.
	/// </summary>
	public void ReviveCheck()
	{
		int StageNum = PlayerPrefs.GetInt("StageLv");
		TutorialWin.SetActive(false);

		ReviveSkipBtn.SetActive(false);
		IsReviveSkipBtn = false;

		if (TrackController.Instance != null)
		{
			TrackController.Instance.Die(StageNum);
		}

		Singleton<GPGSCtrl>.Instance.AchievmentCheck();
		Singleton<GPGSCtrl>.Instance.SetLeaderboardScore();


		PauseBtnSet(false);
		BlurSet(true);
		GlobalData.IsCamMove = false;
		GlobalData.IsStopWatchGo = false;
		Singleton<MoveCamera>.Instance.ZoomAnim("In");
		ResultWin.SetActive(true);
		if (GlobalData.FirstGameOverBool == true && GlobalData.FinalGameOverBool == false)
		{
			ReviveCount = 0;
			ReviveWin.SetActive(true);
			IsReiveCheckTime = true;

			if (TrackController.Instance != null)
			{
				TrackController.Instance.DieAdAvailable(StageNum);
			}
		}

		if (GlobalData.FirstGameOverBool == true && GlobalData.FinalGameOverBool == true)
		{
			GameOverWinGo();
		}
	}

	/// <summary>
	/// Setting both flags makes any later death skip the revive offer.
	/// </summary>
	public void ReviveSkip()
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnA");
		GlobalData.FirstGameOverBool = true;
		GlobalData.FinalGameOverBool = true;
		ReviveWin.SetActive(false);
		GameOverWinGo();
	}

	/// <summary>
	/// Stops time and music, then tries a rewarded video; its outcome arrives through
	/// OnFinishedRewardedVideoCheck. If the video cannot start, the popup is flagged so that
	/// closing it calls ReviveSkip.
	/// </summary>
	public void Revive()
	{
		TestLogSet("Revive");
		ReviveWin.SetActive(false);
		IsReiveCheckTime = false;

		Singleton<FeverCtrl>.Instance.BGMSet(0.0f);
		Time.timeScale = 0;

		int StageNum = PlayerPrefs.GetInt("StageLv");

		if (TrackController.Instance != null)
		{
			TrackController.Instance.DieAdClick(StageNum);
		}



		if (!Singleton<ADXCtrl>.Instance.PlayRewardedVideo())
		{
			GlobalData.IsContinueAdsView = true;
			NoRewardAVPopUpGo();
			Debug.Log("팝업 나오고 OK 누르면 ReviveSkip() 호출");
		}
	}

	/// <summary>
	/// On failure the revive is forfeited. On success, FinalGameOverBool stays true, so only one
	/// revive per run; time stays frozen until the player presses ReviveGoBtn and the countdown
	/// ends in PauseExit.
	/// </summary>
	public void OnFinishedRewardedVideoCheck(bool IsSucces)
	{
		TestLogSet("OnFinishedRewardedVideoCheck");
		if (!IsSucces)
		{
			ReviveSkip();
		}
		else
		{
			Singleton<GimmickCtrl>.Instance.StartGimmickBoxSet();
			BlurSet(false);
			GlobalData.IsCamMove = true;
			GlobalData.FinalGameOverBool = true;
			Singleton<MoveCamera>.Instance.CamReviveSet();
			Singleton<CharCtrl>.Instance.ReviveCharSetting();
			ReviveWin.SetActive(false);
			ResultWin.SetActive(false);
			ResultWinB.SetActive(false);
			ReviveGoBtn.SetActive(true);
		}
	}

	/// <summary>
	/// Reuses the pause-resume countdown, flagged as a revive. The ground is reset through the
	/// assigned ReviveGroundCtrl object when set, otherwise through the GroundCtrl singleton.
	/// </summary>
	public void ReviveGo()
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnA");
		TestLogSet("ReviveGo");
		IsReiveGo = true;
		GameContinueBool = true;
		ReviveGoBtn.SetActive(false);
		ReviveReadyWin.SetActive(true);

		if (ReviveGroundCtrl != null)
		{
			GroundCtrl _ReviveGroundCtrl = ReviveGroundCtrl.GetComponent<GroundCtrl>();
			_ReviveGroundCtrl.ReviveGroundSetting();
		}
		if (ReviveGroundCtrl == null)
		{
			Singleton<GroundCtrl>.Instance.ReviveGroundSetting();
		}
	}

	public void ReviveClose()
	{
		ReviveReadyWin.SetActive(false);
	}

	/// <summary>
	/// Freezes time and marks both game-over flags so no further revive is offered.
	/// </summary>
	public void GameOverWinGo()
	{
		Time.timeScale = 0;

		GlobalData.FirstGameOverBool = true;
		GlobalData.FinalGameOverBool = true;
		ResultWinB.SetActive(true);
		TutorialWin.SetActive(false);

		Singleton<ScoreCtrl>.Instance.StageProgressBarAnimSet(1);
		Singleton<ScoreCtrl>.Instance.TotalScoreCheck();
	}
	#endregion

	#region Char Select
	/// <summary>
	/// ResetWin runs first because it would otherwise reactivate PlayWin and the gimmicks hidden
	/// here.
	/// </summary>
	public void CharSelectGo()
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnA");
		ResetWin();
		GimmicCtrl.SetActive(false);
		PlayWin.SetActive(false);
		CharSelectWin.SetActive(true);
		IsCharWinOpen = true;
		BlurSet(true);
	}

	/// <summary>
	/// Closing returns to the lobby through StartSet, which reopens the start windows.
	/// </summary>
	public void CharSelectClose()
	{
		IsCharWinOpen = false;
		StartSet();
	}
	#endregion

	#region ButtonB
	public void SettingWinBGo()
	{
		ResetWin();
		SettingWinB.SetActive(true);
		IsSettingWinBOpen = true;
		BlurSet(true);

		// The no-ads button is hidden once GlobalData.IsNoADS is set.
		if(GlobalData.IsNoADS)
		{
			NoAdsBtn.SetActive(false);
		}
		if(!GlobalData.IsNoADS)
		{
			NoAdsBtn.SetActive(true);
		}
		Singleton<GPGSCtrl>.Instance.GpgsLogInCheck();
		Singleton<ADXCtrl>.Instance.NoAdsCheck();
	}


	public void SettingWinBClose()
	{
		IsSettingWinBOpen = false;
		StartSet();
	}
	#endregion

	#region Game Functions
	/// <summary>
	/// Freezes time; PlayGameBool is cleared only in game so lobby state is untouched. Resuming
	/// goes through PauseContinueGo and the countdown.
	/// </summary>
	public void PauseGo()
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnB");
		Singleton<FeverCtrl>.Instance.BGMSet(0.0f);
		Time.timeScale = 0;
		ContinueCount = 0.0f;
		GlobalData.IsPause = true;
		GlobalData.IsStopWatchGo = false;
		if (!GlobalData.IsLobby)
		{
			GlobalData.PlayGameBool = false;
		}
		BlurSet(true);
		PauseWin.SetActive(true);
		ContinueBtn.SetActive(true);
	}

	/// <summary>
	/// Does not unpause directly; Update's countdown calls PauseExit when it finishes.
	/// </summary>
	public void PauseContinueGo()
	{
		Singleton<SoundMgr>.Instance.PlaySound("TimeGo");
		GameContinueBool = true;
		ContinueBtn.SetActive(false);
	}

	/// <summary>
	/// Clearing both game-over flags makes the next run offer a revive again.
	/// </summary>
	public void RetryGo()
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnA");
		Singleton<ADXCtrl>.Instance.PlayInterstitial(null);
		GlobalData.FirstGameOverBool = false;
		GlobalData.FinalGameOverBool = false;
		LoadMainScene();
	}

	public void NextStageGo()
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnA");
		Singleton<ADXCtrl>.Instance.PlayInterstitial(null);
		PauseBtnSet(true);
		// With linear play the scene is kept and only the lobby flag is cleared; otherwise the
		// main scene reloads.
		if (!GlobalData.IsUseLinearNextPlay)
		{
			LobbyGo();
		}
		if (GlobalData.IsUseLinearNextPlay)
		{
			GlobalData.IsLobby = false;
		}

	}

	public void LobbyGoByDie()
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnA");
		Singleton<ADXCtrl>.Instance.PlayInterstitial(null);
		LobbyGo();
	}

	public void LobbyGoByLevelup()
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnA");
		Singleton<ADXCtrl>.Instance.PlayInterstitial(null);
		LobbyGo();
	}

	public void LobbyGo()
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnA");
		GlobalData.FirstGameOverBool = false;
		GlobalData.FinalGameOverBool = false;
		LoadMainScene();
	}

	/// <summary>
	/// timeScale is restored after the LoadScene call so the reloaded scene starts at normal speed.
	/// </summary>
	public void LoadMainScene()
	{
		GlobalData.IsLobby = true;
		GlobalData.IsSoundPlayOn = false;
		SceneManager.LoadScene("Main");
		Time.timeScale = 1;
	}
	#endregion

	#region GameObjects
	public void Fever(bool IsFever)
	{
		FeverUIAim.SetActive(IsFever);
		TapUIAim.SetActive(IsFever);
	}

	public void QuitGameGo()
	{
		Application.Quit();
	}

	public void NoRewardAVPopUpGo()
	{
		PopUpWinOpen(LocalizeData.RewardFail[SelectedLanguageNum]);
	}

	public void NoADSPopupGo(bool show)
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnA");
		NoADSPopUpWin.SetActive(show);
		Text_NoADSPopUp.text = LocalizeData.NoADSPopUpNotice[SelectedLanguageNum];
	}

	public void NoADSPurchase(bool _IsSuccess)
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnA");

		if (_IsSuccess)
		{
			PopUpWinOpen(LocalizeData.PurchaseSucess[SelectedLanguageNum]);
		}

		if (!_IsSuccess)
		{
			PopUpWinOpen(LocalizeData.PurchaseFail[SelectedLanguageNum]);
		}
	}

	public void MoreGameGo()
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnA");
		if (TapjoyEvent.Instance != null)
		{
			TapjoyEvent.Instance.ShowPlacement(TapjoyEvent.PlacementName.BtnMoreGames);
		}
	}

	/// <summary>
	/// Sets IsPopUpWinOpen so Esc in the lobby closes this popup first.
	/// </summary>
	public void PopUpWinOpen(string _Message)
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnA");
		PopUpWin.SetActive(true);
		Text_MessagePopUp.text = _Message;
		IsPopUpWinOpen = true;
	}

	public void PopUpWinClose()
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnA");
		IsPopUpWinOpen = false;
		PopUpWin.SetActive(false);

		// A popup shown because the rewarded video could not play forfeits the revive when closed.
		if(GlobalData.IsContinueAdsView)
		{
			ReviveSkip();			
		}
	}

	public void SelectLanguagePopWinOpen(bool _Open)
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnA");
		SelectLanguagePopWin.SetActive(_Open);
	}

	public void SelectLanguageWinOpen(bool _Open)
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnA");
		SelectLanguageWin.SetActive(_Open);
	}

	public void BlurSet(bool IsOn)
	{
		if (IsUseBlur)
		{
			_Blur.enabled = IsOn;
		}
	}

	#region For Test
	public void TestWinOpen()
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnA");
		TestOpenBtn.SetActive(true);
		TestCloseBtn.SetActive(false);
		TestAnim.SetActive(true);

		Singleton<ScoreCtrl>.Instance.TestLog();
	}

	public void TestWinClose()
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnA");
		TestOpenBtn.SetActive(false);
		TestCloseBtn.SetActive(true);
		TestAnim.SetActive(false);
	}

	/// <summary>
	/// Wipes all saved PlayerPrefs and restarts from the "Initialize" scene.
	/// </summary>
	public void ResetAll()
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnA");
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		GlobalData.IsSoundPlayOn = false;
		SceneManager.LoadScene("Initialize");
	}

	/// <summary>
	/// Simulates a successful rewarded video after one second; Invoke counts scaled time, and
	/// unlike Revive this does not set timeScale to 0, so the call fires.
	/// </summary>
	public void ReviveTest()
	{
		Singleton<SoundMgr>.Instance.PlaySound("BtnA");
		TestLogSet("Revive");
		ReviveWin.SetActive(false);
		IsReiveCheckTime = false;

		Singleton<FeverCtrl>.Instance.BGMSet(0.0f);

		Invoke("ReviveTestB", 1.0f);
	}

	public void ReviveTestB()
	{
		OnFinishedRewardedVideoCheck(true);
	}

	/// <summary>
	/// TestLog is used unconditionally, so it must be assigned even when test mode is off.
	/// </summary>
	public void TestLogSet(string _Log)
	{
		TestLog.text = _Log;
	}

	#endregion
	#endregion
}
