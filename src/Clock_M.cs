using UnityEngine;

public class Clock_M : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Clockwise about z, 1.2 degrees per second at any frame rate.
        transform.Rotate(-Vector3.forward * Time.deltaTime * 1.2f);
    }
}
