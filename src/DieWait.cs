/*
 * Destroys its own GameObject fWait seconds after Start, three by default.
 */
using UnityEngine;
using System.Collections;

public class DieWait : MonoBehaviour {


	public float fWait = 3;

	void Start () {
	
		DieWaitCo ();
	}
	
	public void DieWaitCo()
	{
		StartCoroutine(DoWaitCo(fWait));
	}
	
	IEnumerator DoWaitCo(float timegap)
	{
		yield return new WaitForSeconds(timegap);
		Destroy(this.gameObject);
	}
}
