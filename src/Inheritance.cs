/*
 * Runs a one-time sequence when the component starts: it builds several objects, calls their
 * methods, sorts two SampleClass instances and logs results to the Unity console. Update is empty,
 * so nothing happens after Start.
 */
using SampleNamespace;
using System.Collections.Generic;
using UnityEngine;

public class Inheritance : MonoBehaviour
{
    List<SampleClass> testList;
    private void Start()
    {
        Item item = new Item();
        item.Name = "Object interfaced with iItem";
        Debug.Log(item.Name);
        Generic.TestSwap();

        BaseClass b = new BaseClass();
        b.TestFunc();
        b.TestVFunc();

        TopClass tc = new TopClass();
        tc.TestFunc();
        tc.TestVFunc();

        Derived d = new Derived();
        d.TestFunc();
        d.TestVFunc();

        SampleClass sc1 = new SampleClass(string.Empty, 10);
        sc1.sName = "changeA";
        Debug.Log(sc1.sName);
        SampleClass sc2 = new SampleClass(string.Empty, 5);
        sc2.sName = "changeB";

        testList = new List<SampleClass>();
        testList.Add(sc1);
        testList.Add(sc2);
        // Sort orders by SampleClass.CompareTo, which compares iAge, so sc2 (age 5) ends up before
        // sc1 (age 10).
        testList.Sort();
        testList.Clear();
        sc1.UseDictionary();
        int a = 0;
        try
        {
            a = a + 1;
            a = a / 2;
        }
        catch (UnityEngine.UnityException e) {
            Debug.Log(e);
        }
        Debug.Log(a);
    }

    private void Update()
    {
    }
}
