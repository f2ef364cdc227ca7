/*
 * Static helper class whose one method writes a fixed log line.
 */
using UnityEngine;

public static class MyStaticFunctions 
{
	
	public static void DoSomething()
	{
		Debug.Log ("myFunc.DoSomthing");
	}
}
