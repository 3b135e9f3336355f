/*
 * Plays audio clips by name. Awake gives each configured Sound its own child AudioSource, and
 * PlaySound or PlaySoundSFX then play the entries whose name matches. Playback depends on the
 * shared GlobalData.IsSoundPlayOn flag, which Start sets to true only after StartPlaySoundTime
 * seconds, so requests made before then are skipped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]


public class Sound
{
    public string name;
    public AudioClip clip;
    private AudioSource source;
    public float volume = 0.7f;
    public float pitch = 1f;

    /// <summary>
    /// Must run before Play or PlaySFX, which both use the source stored here.
    /// </summary>
    public void SetSource(AudioSource _source)
    {
        source = _source;
        source.clip = clip;
    }

    public void Play()
    {
            source.volume = volume;
            source.pitch = pitch;
            source.Play();

    }

    /// <summary>
    /// Sets the volume and pitch for this call. They stay on the source until the next Play
    /// restores the entry's own values.
    /// </summary>
    public void PlaySFX(float _Volume, float _Pitch)
    {

            source.volume = _Volume;
            source.pitch = _Pitch;
            source.Play();
    }
}

public class SoundMgr : Singleton<SoundMgr>
{
    public bool IsDontDestroyOnLoad;
    [SerializeField]
    //사운드 이름을 저장할 변수//사운드 변수를 만들어준다
    private Sound[] sounds;
    [Header("playsound적용되는 시간")]
    public float StartPlaySoundTime;

    private void Awake()
    {
        // Takes the shared instance only if none is set yet, before Singleton's scene lookup would
        // search for one.
        if (instance == null)
            instance = this;

        if(IsDontDestroyOnLoad == true)
        {
            DontDestroyOnLoad(this.gameObject);
        }
            
        for (int i = 0; i < sounds.Length; i++)
        {
            GameObject _sound = new GameObject("Sound_" + i + "_" + sounds[i].name);//사운드 게임 이름을 설정하고 할당시켜줌         
            _sound.transform.SetParent(this.transform);
            sounds[i].SetSource(_sound.AddComponent<AudioSource>());
            //반복문을 이용하여 sounds 배열의 크기만큼 실행//_sound의 위치에 AudioSource 컴포넌트를 추가  
        }

    }

    private void Start()
    {
        SoundMgrGo(true);
    }

    public  void SoundMgrGo(bool _start)
    {
        StartCoroutine(SoundMgrSet(_start));
    }

    IEnumerator SoundMgrSet(bool _isActive)
    {
        yield return new WaitForSeconds(StartPlaySoundTime);
        GlobalData.IsSoundPlayOn = _isActive;
    }

    public void PlaySound(string _name) // 사운드 종류
    {
        for (int i = 0; i < sounds.Length; i++)
        {
            // Every entry with the name plays, so duplicate names sound together. While the flag
            // is false nothing plays.
            if (sounds[i].name == _name && GlobalData.IsSoundPlayOn)
            {
                sounds[i].Play();
            }
        }
    }

    public void PlaySoundSFX(string _name, float _Volume, float _Pitch) // 사운드 종류
    {
        for (int i = 0; i < sounds.Length; i++)
        {
            if (sounds[i].name == _name && GlobalData.IsSoundPlayOn)
            {
                sounds[i].PlaySFX(_Volume, _Pitch);
            }
        }
    }
}
