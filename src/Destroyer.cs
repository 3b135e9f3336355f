using UnityEngine;

/// <summary>
/// Destroys its GameObject Timer seconds after Start.
/// </summary>
public class Destroyer : MonoBehaviour {

	public float Timer;

	// Use this for initialization

	void Start () {
		Destroy(gameObject, Timer);

	}

}
