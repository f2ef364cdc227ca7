/*
 * Moves its RectTransform up one unit every 0.01 seconds from Start, then destroys the parent
 * object once it is more than 10 units above its starting height.
 */
using UnityEngine;
using System.Collections;

public class FadeMoveDie : MonoBehaviour {
	
	
	public RectTransform tMyRectTran;
	private Transform m_tMyTransform;
	
	private Vector3 vMod;
	private float fStarty;
	
	void Start () {
	
		tMyRectTran = GetComponent<RectTransform> ();
		PlayMnFAnimation ();
	}
	
	public void PlayMnFAnimation()
	{
		StartCoroutine(MoveAndFade(0.01f));
	}
	
	IEnumerator MoveAndFade(float timegap)
	{
		fStarty = tMyRectTran.position.y;
		while(true)
		{
			vMod = tMyRectTran.position;
			vMod.y++;
			tMyRectTran.position = vMod;
			
			// y rises by 1 per step, so the eleventh step is the first to pass fStarty + 10.
			if(tMyRectTran.position.y > fStarty+10)
			{
				Destroy(tMyRectTran.parent.gameObject);
			}
			yield return new WaitForSeconds(timegap);
		}
	}
}
