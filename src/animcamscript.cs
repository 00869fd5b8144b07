/*
 * Moves this object back and forth along z between about 939 and 940, stepping 0.01 per frame,
 * with inc holding the direction: 1 moves forward, 2 moves back.
 */
using UnityEngine;

public class animcamscript : MonoBehaviour {

    float inc = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if(transform.position.z <= 939)
        {
            inc = 1;
        }
        if(inc == 1)
        {
            // The step is a fixed amount per frame with no Time.deltaTime, so the speed follows
            // the frame rate and Time.timeScale does not stop it.
            transform.position = transform.position + new Vector3(0, 0, 0.01f);
        }
        if(transform.position.z >= 940)
        {
            inc = 2;
        }
        if(inc == 2)
        {
            transform.position = transform.position - new Vector3(0, 0, 0.01f);
        }
	}

}
