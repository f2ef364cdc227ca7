/*
 * Small C# language samples: a named Item, a generic ref swap whose test logs "2 1" twice, and a
 * class chain showing a sealed override followed by method hiding.
 */
using UnityEngine;

public class Item : iItem
{
	private string name;

	public string Name {
		get {
			return this.name;
		}
		set {
			name = value;
		}
	}
}

public static class Generic
{
	private static void Swap<T>(ref T lhs, ref T rhs)
	{
		T temp = lhs;
		lhs = rhs;
		rhs = temp;
	}

	public static void TestSwap()
	{
		int a = 1;
		int b = 2;
		Swap (ref a, ref b);
		Debug.Log (a + " " + b);

		string str1 = "1";
		string str2 = "2";
		Swap (ref str1, ref str2);
		Debug.Log (str1 + " " + str2);
	}
}


public class BaseClass
{
	public void TestFunc(){
		Debug.Log ("Hello,BASE");
	}

	public virtual void TestVFunc(){
		Debug.Log ("Hello, I'm BaseClass!");
	}
}

public class TopClass:BaseClass
{
	public override sealed void TestVFunc(){
		base.TestVFunc ();
		Debug.Log ("Hello, I'm Top Class!");
	}
}

public class Derived:TopClass
{
	/// <summary>
	/// new hides rather than overrides, so a Derived called through a BaseClass or TopClass
	/// reference runs TopClass's version.
	/// </summary>
	public new void TestVFunc(){
		base.TestVFunc ();
		Debug.Log ("Hello, I'm Derived Class!");
	}
}
