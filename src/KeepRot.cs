using UnityEngine;

public class KeepRot : MonoBehaviour {


    public Transform Car;

    private Transform mytran;

    // Use this for initialization
    void Start() {

        mytran = transform;
    }

    // Update is called once per frame
    void Update() {


        // Copies world rotation only, every frame; the position stays independent.
        if (mytran.rotation != Car.rotation)
        {
            mytran.rotation = Car.rotation;
        }
    }
}
