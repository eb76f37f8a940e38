/*
 * One-shot control chooser: each button sets the car controller's tilt and steering-wheel flags,
 * enables the controller, saves the choice (buttons 0, tilt 1, steering 2) and destroys this
 * object.
 */
using UnityEngine;

public class CarControlSettings : MonoBehaviour {

    public RCCCarControllerV2 carControllerObj;
    UIManager uiManger;
	void Start () {
        uiManger = FindObjectOfType<UIManager>();
	}

    public void ButtonsControl()
    {
        SetValues(false, false);
        PlayerPrefs.SetInt("WhichCarControlSelect", 0);
    }
    public void SteeringControl()
    {
        SetValues(false, true);
        PlayerPrefs.SetInt("WhichCarControlSelect", 2);
    }
    public void TiltControl()
    {
        SetValues(true, false);
        PlayerPrefs.SetInt("WhichCarControlSelect", 1);
    }

    void SetValues(bool tilt,bool steering)
    {
        carControllerObj.useAccelerometerForSteer = tilt;
        carControllerObj.steeringWheelControl = steering;
        // The controller stays enabled from here on, and this chooser then removes itself.
        carControllerObj.enabled = true;

        Destroy(gameObject);
    }
}
