/*
 * Treats an arrow entering this trigger as a miss. It shows a random miss text, uses up one arrow,
 * freezes the arrow where it is, and after 1.5 seconds spawns a new arrow at the bow. Static flags
 * on scoringscript, bowscript, arrowscript and targ pass this state to those scripts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class castlescript : MonoBehaviour {
	// Use this for initialization
	public GameObject arrow,bow;
	public AudioSource laugh,hitt;
	public GameObject miss;
	public string[] texts;
	public GameObject partics;
	public Text misstext;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnTriggerEnter(Collider other)
	{
				if (other.gameObject.tag == "arrow") {
		// The int overload of Random.Range excludes its upper bound, so the index runs from 0 to
		// texts.Length − 1.
		int textsRan =	Random.Range (0, texts.Length);
		misstext.text = texts [textsRan];
				
		miss.GetComponent<Animator>().SetTrigger("miss");
				scoringscript.arrws--;
					bowscript.down = false;
					hitt.Play();
					laugh.Play();
					partics.SetActive(false);
					arrowscript.shoott=false;
					// Making the rigidbody kinematic and disabling its arrowscript leaves the
					// arrow stuck where it hit.
					other.gameObject.rigidbody.isKinematic = true;
					other.gameObject.GetComponent<arrowscript>().enabled = false;
					arrowscript.rotate = false;
					arrowscript.shoott = false;
					bowscript.ht = true;
					targ.tarcam = true;				
					StartCoroutine(respawn());
				}
		
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so while a pause holds Time.timeScale at 0 the new arrow
	/// and the targ resets wait too.
	/// </summary>
	IEnumerator respawn()
	{
		yield return new WaitForSeconds (1.5f);
		Instantiate (arrow, bow.transform.position , Quaternion.identity);
		targ.hitt = true;		
				targ.tarcam = false;
	}


}
