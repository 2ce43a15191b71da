using UnityEngine;

public class DestroyBurnout : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Destruction is delayed 15 seconds rather than immediate.
        Destroy(gameObject, 15f);
    }
}
