using UnityEngine;

public class levellock : MonoBehaviour {

    public GameObject[] locks;
    public int ulock;
    public static int block; 
	// Use this for initialization
	void Start () {
        ulock = PlayerPrefs.GetInt("level");

        // Hides the first ulock locks; locks needs at least that many entries. A missing key reads
        // as 0, so nothing is hidden.
        for (int i = 0; i < ulock; i++)
        {
            locks[i].SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
	}
}
