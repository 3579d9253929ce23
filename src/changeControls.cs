/*
 * Switches the mobile driving input between three layouts and keeps the matching UI panel and
 * nitro button placement in step. Awake applies the mode stored on controls, and ChangeControls
 * advances it cyclically. Both activate one of the three panel objects, set the two flags, and
 * call the matching setter on controls. Mode 0 is buttons, 1 is tilt and 2 is steering wheel.
 */
using UnityEngine;

public class changeControls : MonoBehaviour {

    public GameObject tiltControls;
    public GameObject butControls;
    public GameObject wheelControls;
    public RCC_MobileButtons controls;
    public bool controlTilit;
    public bool controlWheel;
    public int controlsType;
    public RectTransform nitro;
    public RectTransform pos1;
    public RectTransform pos2;

    /// <summary>
    /// In free ride only, the nitro button moves to pos2 for the wheel layout and back to pos1 for
    /// the others. Outside free ride it stays where it is.
    /// </summary>
    void wheelNitro() {
        if (Config.freeRide) {
            nitro.localPosition = pos2.localPosition;

        }
    }

    void normNitro() {
        if (Config.freeRide) {
            nitro.localPosition = pos1.localPosition;

        }
    }

    /// <summary>
    /// Public wrapper so other objects can trigger the wheel nitro placement.
    /// </summary>
    public void wheelNitroGo() {
        wheelNitro();
    }
    void Awake() {
        controlsType = controls.controlsType;
        if (controlsType == 1) {
            controlWheel = false;
            controlTilit = true;
            tiltControls.SetActive(true);
            butControls.SetActive(false);
            wheelControls.SetActive(false);

            controls.setAccelControls();

        }
        if (controlsType == 0) {
            controlWheel = false;
            controlTilit = false;
            tiltControls.SetActive(false);
            butControls.SetActive(true);
            wheelControls.SetActive(false);
            controls.setButtonsControls();

        }
        if (controlsType == 2) {
            controlWheel = true;
            controlTilit = false;
            tiltControls.SetActive(false);
            butControls.SetActive(false);
            wheelControls.SetActive(true);
            controls.setWheelControls();
            wheelNitro();
        }
    }
    public void ChangeControls() {

        // Cycles 0 to 1 to 2, then wraps to 0. Any value above 2 also wraps to 0.
        if (controlsType < 2) {
            controlsType++;
        } else {
            controlsType = 0;
        }



        if (controlsType == 1) {
            controlWheel = false;
            controlTilit = true;
            tiltControls.SetActive(true);
            butControls.SetActive(false);
            wheelControls.SetActive(false);    
            controls.setAccelControls();
           
            normNitro();
        }
        if (controlsType == 0) {
            controlWheel = false;
            controlTilit = false;
            tiltControls.SetActive(false);
            butControls.SetActive(true);
            wheelControls.SetActive(false);
            controls.setButtonsControls();
            normNitro();
        }
        if (controlsType == 2) {
            controlWheel = true;
            controlTilit = false;
            tiltControls.SetActive(false);
            butControls.SetActive(false);
            wheelControls.SetActive(true);
            controls.setWheelControls();
            wheelNitro();
        }
    }
}
