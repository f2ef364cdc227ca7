using UnityEngine;
using System.Collections;




// Use this script on your decal prefabs

// to make them disappear after a few seconds
// and preserve their fade animation


public class DecalDestroyer : MonoBehaviour 
{


	public float lifeTime = 5f;
	
	
	/// <summary>
	/// Start runs as a coroutine, so the object is destroyed lifeTime seconds after Start.
	/// </summary>
	IEnumerator Start()
	{
		yield return new WaitForSeconds(lifeTime);
		Destroy(gameObject);	
	}

}
