// Stand-in for RippleEffect (a third-party screen effect script on the main camera that draws water
// ripples where droplets are emitted). Nothing is drawn.
using UnityEngine;

public class RippleEffect : MonoBehaviour
{
    public void doAwake()
    {
    }

    public void Emit(Vector3 position)
    {
    }
}
