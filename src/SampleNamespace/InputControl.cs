/*
 * Defines SampleClass, a name and age pair ordered by age through IComparable, with a private
 * dictionary filled and queried by UseDictionary. SampleClass2 sits in a nested namespace and has
 * no members.
 */
using UnityEngine;

namespace SampleNamespace {
    class SampleClass : System.IComparable<SampleClass> {
        public string sName = "test";
        public int iAge = 1;
        private System.Collections.Generic.Dictionary<string, SampleClass> DicOFsampleclass  = new System.Collections.Generic.Dictionary<string, SampleClass>();
        public SampleClass(string NewName, int NewAge)
        {
            sName = NewName;
            iAge = NewAge;
        }
        public int CompareTo(SampleClass other)
        {
            if (other == null)
            {
                return 1;
            }
            // The age difference gives the order: 10 against 5 returns 5, so the age-5 instance
            // sorts first. Any instance compares as greater than null.
            return this.iAge - other.iAge;
        }
        public void UseDictionary()
        {
            SampleClass p1 = new SampleClass("hi", 1);
            SampleClass p2 = new SampleClass("hi2", 2);
            // Dictionary.Add throws ArgumentException on an existing key, so a second
            // UseDictionary call on the same instance throws here.
            DicOFsampleclass.Add("test1", p1);
            DicOFsampleclass.Add("test2", p2);

            SampleClass p3 = DicOFsampleclass["test1"];

            
            SampleClass p5;
            // TryGetValue returns false for a missing key instead of throwing, and it leaves p5
            // null.
            if (DicOFsampleclass.TryGetValue(string.Empty, out p5))
            {
            }

        }
    }
}
namespace SampleNamespace.SampleNamespace.Nested
{
    class SampleClass2
    {
    }
}
