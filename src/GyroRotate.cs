using UnityEngine;

public class GyroRotate : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        Input.gyro.enabled = true;
    }
    // Update is called once per frame
    void Update()
    {
        // Each frame adds the raw rotation rate, so turning is tied to frame rate rather than
        // scaled by deltaTime. Devices without a gyroscope report zero and the camera stays still.
        Camera.main.transform.Rotate(-Input.gyro.rotationRateUnbiased.x, -Input.gyro.rotationRateUnbiased.y, 0);
    }
}
