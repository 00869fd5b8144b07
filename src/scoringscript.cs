using UnityEngine;

public class scoringscript : MonoBehaviour {

	public static int score, targets, arrws;
	// Use this for initialization
	void Start () {
		// Every level begins at score 0 with 10 arrows; targets is set by the level button.
		score = 0;
		arrws = 10;
	}
}
