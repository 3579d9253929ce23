// Stand-ins for the scene controller, orbit camera and virtual input plug-ins (not the plug-ins):
// the types the game's fields name, and the virtual input's registry of axes and buttons.
using System.Collections.Generic;
using UnityEngine;

public class MSSceneController : MonoBehaviour
{
}

public class ThirdPersonOrbitCamBasicMobile : MonoBehaviour
{
}

public static class VirtualInput
{
    public static readonly HashSet<string> axes = new HashSet<string>();
    public static readonly HashSet<string> buttons = new HashSet<string>();

    public static void RemoveAxis(string name) => axes.Remove(name);
    public static void RemoveButton(string name) => buttons.Remove(name);
}
