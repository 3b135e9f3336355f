using UnityEngine;

public class WaterMover : MonoBehaviour
{
    public Transform CharPos;
    // Start is called before the first frame update
    void Awake()
    {
        // Assumes an object named Character exists; without one this throws.
        if (CharPos == null)
        {
            // GetComponentInChildren includes the object itself, so this returns Character's own
            // Transform.
            CharPos = GameObject.Find("Character").GetComponentInChildren<Transform>();
        }
    }

    void Update()
    {
        // Follows only the character's x; y and z stay zero.
        transform.position = new Vector3(CharPos.transform.position.x,0,0);
    }
}
