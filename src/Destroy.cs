using UnityEngine;

public class Destroy : MonoBehaviour {

	/// <summary>
	/// Seconds after Start before this object is destroyed; zero destroys it at once.
	/// </summary>
	public float lifetime;

	// Use this for initialization
	void Start () {
		Destroy (gameObject, lifetime);
	}
	
}
