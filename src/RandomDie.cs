using UnityEngine;
using System.Collections;


// this is used for random death effect. 
// just for adding some visual to the water effect.


public class RandomDie : MonoBehaviour {



    private GameObject gMyGObj;


    private bool bDieing;


    public GameObject gDieObj;


    // Use this for initialization
    void Start() {



        gMyGObj = gameObject;
    }

    // Update is called once per frame
    void Update() {



        if (!bDieing && gDieObj != null)
        {

            // Set before starting the wait so only one coroutine runs per assigned gDieObj.
            bDieing = !bDieing;

            StartCoroutine(DieWait());
        }

    }

    IEnumerator DieWait()
    {
        // Random.value gives a delay from 0 to 1 second.
        yield return new WaitForSeconds(Random.value);


        bDieing = !bDieing;

        gDieObj.SetActive(!gDieObj.activeSelf);


        // Cleared so Update does not start another wait.
        gDieObj = null;

        gMyGObj.SetActive(!gMyGObj.activeSelf);

    }
}
