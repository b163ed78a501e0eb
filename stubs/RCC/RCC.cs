// Stand-in for the vehicle-physics asset's car controller and camera (RCC_CarControllerV3, RCC_Camera).
// The physics is not rebuilt: the controller keeps the control, throttle and engine state that the game
// sets, and the camera keeps the car it follows.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl;
    public float fuelInput;
    public bool engineRunning;

    public void KillOrStartEngine()
    {
        engineRunning = !engineRunning;
    }

    /// <summary>
    /// Sets the car back upright, keeping its heading.
    /// </summary>
    public void ResetCar()
    {
        transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
    }
}

public class RCC_Camera : MonoBehaviour
{
    public RCC_CarControllerV3 playerCar;

    public void SetPlayerCar(GameObject player)
    {
        playerCar = player.GetComponent<RCC_CarControllerV3>();
    }
}
