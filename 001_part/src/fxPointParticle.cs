/*
 * Destroys its object one second after Start runs.
 */
using UnityEngine;

[System.Serializable]
public class fxPointParticle : MonoBehaviour {
	
	public void Start () {
		SelfDestroy ();
	}

	public void Update () {

	}

	public void SelfDestroy () {
		Destroy (this.gameObject, 1.0f);
	}

}
