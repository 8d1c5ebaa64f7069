/*
 * Switches a Projector on or off from one static flag shared by all instances, which TurnOn and
 * TurnOff set. A change is applied only when the object is within 30 units of the player.
 */
using UnityEngine;

[System.Serializable]
public class ShadowProjector : MonoBehaviour
{

    private bool oldVisibleState;

    private Projector projector;

    [System.NonSerialized]
    public static bool visibleState;
    public ShadowProjector()
    {
    }

    public void Main()
    {
    }

    public void Start()
    {
        this.projector = (Projector)GetComponent(typeof(Projector));
        ShadowProjector.visibleState = Sys.IntToBool(Globals.graphics);
        // Inverting the flag makes the first in-range Update see a mismatch and apply the starting
        // flag.
        this.oldVisibleState = !ShadowProjector.visibleState;
        this.projector.enabled = false;
    }

    public static void TurnOff()
    {
        ShadowProjector.visibleState = false;
    }

    public static void TurnOn()
    {
        ShadowProjector.visibleState = true;
    }

    public void Update()
    {
        // Objects farther than 30 units keep their projector state until the player comes close.
        if ((Vector3.Distance(this.transform.position, Globals.player.transform.position) < 30f) && (this.oldVisibleState != ShadowProjector.visibleState))
        {
            this.projector.enabled = ShadowProjector.visibleState;
            this.oldVisibleState = ShadowProjector.visibleState;
        }
    }
}
