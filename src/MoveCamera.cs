using UnityEngine;

public class MoveCamera : Singleton<MoveCamera>
{
	[Header("Game Over시에 Mask가 캐릭터를 계속 트랙킹")]
	//Game Over시에 Mask가 캐릭터를 계속 트랙킹
	public bool IsDeadTracking;

	#region Mask Setting
	public Vector3 MaskPos;//Mask의 Local Transform X,Y,Z 설정
	#endregion

	private Transform CharPos;//캐릭터의 Transfrom 받기 위한 것
	private Animator MaskAnim;//다시하기의 Mask Aninmator Get 할 것
	private Animator CamAnim;//Cam Aninmator Get 할 것

	//아래의 변수는 카메라 위치를 캐릭터 위치에 따라 설정해주기 위해 선언
	private Vector3 shouldPosX;//X Axis 카메라 위치 시킬 변수
	private Vector3 shouldPosY;//Y Axis 카메라 위치 시킬 변수
	private Vector3 shouldPosZ;//Z Axis 카메라 위치 시킬 변수
	public float timeX;// X Axis 카메라 따라 오는 스피드
	public float timeY;//Y Axis 카메라 따라 오는 스피드
	public float timeZ;//Z Axis 카메라 따라 오는 스피드
	private bool isZoomIn;//Mask 가 줌인 상태일때
	private bool isZoomOut;//Mask가 줌아웃 상태일때

	public GameObject MaskSet;//처음 시작할때 마스크가 작게 줌인한 상태로 스타트 해서 Boom 임..
	public GameObject _Mask;//Mask 랜덤 컬러 변경을 위해 게임오브젝트 Get
	public Color[] MaskM_Color;//Mask에 의해 잘려지는 배경의 Random 컬러 변경 Color[] Array

	public SpriteRenderer _MaskSprite;


	private void Awake()
	{
		MaskSet.SetActive(true);

		if (CharPos == null)
		{
			CharPos = GameObject.Find("Character").GetComponent<Transform>();
		}
		CamAnim = GetComponent<Animator>();

	}

	void Start()
	{
		// MaskM_Color must hold at least one color, or the index is out of range.
		int RandomMaskColor = Random.Range(0, MaskM_Color.Length);
		_MaskSprite.color = MaskM_Color[RandomMaskColor];

	}

	void LateUpdate()
	{
		// Each axis follows the character at its own rate; the lerp factor scales with frame time,
		// so higher time values follow more tightly.
		shouldPosX = Vector3.Lerp(transform.position, CharPos.position, Time.deltaTime * timeX);
		shouldPosY = Vector3.Lerp(transform.position, CharPos.position, Time.deltaTime * timeY);
		shouldPosZ = Vector3.Lerp(transform.position, CharPos.position, Time.deltaTime * timeZ);

		if (isZoomIn || isZoomOut)
		{			
			if (IsDeadTracking)
			{
				_Mask.transform.position = new Vector3(CharPos.position.x + (MaskPos.x), CharPos.position.y + (MaskPos.y), CharPos.position.z + (MaskPos.z));
			}
		}

		// During play the camera tracks only the travel axis and keeps the other axes at 0; when
		// not moving it also follows the character on the second axis.
		if(GlobalData.IsCamMove && GlobalData.PlayGameBool)
		{
			if(GlobalData.IsHMove)
			{
				transform.position = new Vector3(shouldPosX.x, 0, 0);
			}
			if(GlobalData.IsVMove)
			{
				transform.position = new Vector3(0, 0, shouldPosZ.z);
			}
		}
		if(!GlobalData.IsCamMove)
		{
			if(GlobalData.IsHMove)
			{
				transform.position = new Vector3(shouldPosX.x, shouldPosY.y, 0);
			}
			if(GlobalData.IsVMove)
			{
				transform.position = new Vector3(shouldPosX.x, 0, shouldPosZ.z);
			}
		}
	}

	/// <summary>
	/// Triggers are sent only on a state change, so repeated In or Out calls do not queue the
	/// animation twice; Idle is always sent.
	/// </summary>
	public void ZoomAnim(string _Anim)
	{
		CamAnim = GetComponent<Animator>();
		if (_Anim == "Idle")
		{
			CamAnim.SetTrigger(_Anim);
		}
		if (_Anim == "In" && !isZoomIn)
		{		
			CamAnim.SetTrigger(_Anim);
			isZoomIn = true;
			isZoomOut = false;
		}
		if (_Anim == "Out" && !isZoomOut)
		{
			CamAnim.SetTrigger(_Anim);
			isZoomIn = false;
			isZoomOut = true;
		}
	}

	/// <summary>
	/// Places the camera straight at the saved character position and clears both zoom states so
	/// the next In or Out trigger is always sent.
	/// </summary>
	public void CamReviveSet()
	{
		if (CharPos == null)
		{
			CharPos = GameObject.Find("Character").GetComponent<Transform>();
		}

		if (GlobalData.IsHMove)
		{
			transform.position = new Vector3(GlobalData.CurCharPos, 0, 0);
		}
		if (GlobalData.IsVMove)
		{
			transform.position = new Vector3(0, 0, GlobalData.CurCharPos);
		}

		isZoomIn = false;
		isZoomOut = false;
	}
}
