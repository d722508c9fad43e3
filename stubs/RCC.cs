// Stand-ins for the car-physics package: the car controller's control flag and the UI's pedal state.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl = true;
}

public class RCCUIController : MonoBehaviour
{
    public static bool accerlation;
}
