/*
 * Tracks fuel as a countdown. resetStopwatch takes the fuel seconds from a table by the saved Jeep
 * number, and StartStopWatch records the start moment. Update then redraws the bar, warns once
 * below 10 seconds and stops below 0.
 */
using UnityEngine;

using UnityEngine.UI;

public class stopWatch : MonoBehaviour {

	public GameObject OilReservedLight;

	public Image FuelBar;
	float startTime;
	bool isStopwatch;
	float CurrentTime;

	public GameManager gameManager;
	public AudioSource TimeoutSound;

	public float TotalFuelTime;
	bool isTimeOut;

	float[] TotalTimeForEachLevel = {50,60,70,80,90,100,110,120};

	// Use this for initialization
	void Start () {

		resetStopwatch();	
	}

	public void resetStopwatch () {
		startTime = TotalTimeForEachLevel [PlayerPrefs.GetInt ("Jeep", 1) - 1];
		// 120 is the largest table entry, so vehicle 3 starts the bar at 70/120, about 0.58.
		FuelBar.fillAmount = startTime/120;
		isTimeOut = false;
		OilReservedLight.SetActive(false);
	}

	void Update(){

		if(isStopwatch == true)
		{
			// Seconds left are startTime plus the start moment minus the current time; for
			// example, 50 seconds in at startTime 70 leaves 20.
			FuelBar.fillAmount = (startTime + CurrentTime - Time.time) / 120;

			if(((startTime + CurrentTime - Time.time) < 10) && (isTimeOut == false)){
			isTimeOut = true;
			TimeoutSound.Play();


			OilReservedLight.SetActive(true);
				
		}				
			if(((startTime + CurrentTime - Time.time) < 0)){
				Debug.Log("Time Over");
				isStopwatch = false;
			}
		}
		else
		{
			TimeoutSound.Pause();
		}
		
	}


	//**********************************
	//Starting and Stoping StopWatch
	//*********************************
	public void StartStopWatch()
	{
		CurrentTime = Time.time;
		isStopwatch = true;
	}

	public void StopStopWatch()
	{
		
		isStopwatch = false;
		isTimeOut = false;
	}


	//***********************************
	//Fuel/Time Limit for Each Level
	//************************************
	public float GetTotalTimeForEachLevel()
	{
		float TimeRemaining;


		// The table value minus the seconds left is the time used. It becomes the level's BestTime
		// when it is lower than the stored value, which defaults to 90.
		TimeRemaining = TotalTimeForEachLevel [PlayerPrefs.GetInt ("Jeep", 1) - 1] - ((startTime + CurrentTime - Time.time));

		if(PlayerPrefs.GetInt("BestTime"+ PlayerPrefs.GetInt("CurrentLevel", 1), 90) > Mathf.RoundToInt(TimeRemaining)){
			PlayerPrefs.SetInt("BestTime"+ PlayerPrefs.GetInt("CurrentLevel", 1),  Mathf.RoundToInt(TimeRemaining));
		}

		return TimeRemaining;
	}

	public void AddExtraTime()
	{
		startTime = 40;
		FuelBar.fillAmount = startTime/120;
		OilReservedLight.SetActive(false);
		isTimeOut= false;
	}
}
