using UnityEngine;

/// <summary>
/// Shows the model of the selected character and hides the others.
/// </summary>
public class CharSetCtrl : Singleton<CharSetCtrl>
{
    public GameObject[] CharModel;

    public void Start_Setting()
    {
        int SelectCharNum = PlayerPrefs.GetInt("SelectCharacter");
        for (int i = 0; i < CharModel.Length; i++)
        {
            CharModel[i].SetActive(i == SelectCharNum);
        }
    }
}
