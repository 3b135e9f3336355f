using UnityEngine;

public class VersionChecker : MonoBehaviour
{




    // Start is called before the first frame update
    void Awake()
    {
        // GetInt returns 0 when the key is missing, so a fresh install also clears everything and
        // stamps version 2.
        int VersionStack = PlayerPrefs.GetInt("VersionNum");
        if (VersionStack != 2)
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("VersionNum", 2);
            PlayerPrefs.Save();
        }
    }
}
