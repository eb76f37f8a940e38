/*
 * Holds scene references to the menu panels and their back buttons, which other controllers find
 * with FindObjectOfType and switch on or off.
 */
using UnityEngine;

public class UIHandler : MonoBehaviour {

    public GameObject mainMenuPanel;

    public GameObject missionSelectionPanel;

    public GameObject vehicleSelectionPanel;

    public GameObject missileScreenUI;

	public GameObject vehiclePanel;

    public GameObject backExitBtn;

    public GameObject backMissionSelectionBtn;

    public GameObject backSpin;

    public GameObject backVehicleScreenBtn;
    public GameObject backMissileScreenBtn;

    public GameObject backInapp;
    public GameObject backMoreGame;

}
