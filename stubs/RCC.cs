// Stand-in for the car-physics asset's camera and UI controller: no physics or input handling,
// only the fields that the game's scripts use. The host sets pressing for the horn button.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
}

public class RCCUIController : MonoBehaviour
{
    public bool pressing;
}
