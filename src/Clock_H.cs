using UnityEngine;

public class Clock_H : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(-Vector3.forward * Time.deltaTime * 0.1f);
    }
}
