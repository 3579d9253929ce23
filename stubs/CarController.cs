// Stand-in for the car-controller plug-in (not the vehicle physics): the car's body, the camera's
// mode, the handling setting and the mobile control type, as values the game sets and reads.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public Rigidbody rigid;

    void Awake()
    {
        rigid = GetComponent<Rigidbody>();
    }
}

public class RCC_Camera : MonoBehaviour
{
    public enum CameraMode { TPS, FPS }

    public CameraMode cameraMode;

    public void ChangeCamera(CameraMode mode) => cameraMode = mode;
}

public class RCC_Settings : MonoBehaviour
{
    public enum BehaviorType { Racing, Drift }

    static RCC_Settings instance;
    public static RCC_Settings Instance => instance ? instance : instance = new GameObject("RCC_Settings").AddComponent<RCC_Settings>();

    public BehaviorType behaviorType;
}

/// <summary>Control types: 0 buttons, 1 tilt, 2 steering wheel.</summary>
public class RCC_MobileButtons : MonoBehaviour
{
    public int controlsType;

    public void setButtonsControls() => controlsType = 0;
    public void setAccelControls() => controlsType = 1;
    public void setWheelControls() => controlsType = 2;
}
