/*
 * A test harness for the happiness bar. On start it restores a saved region timer and sadness from
 * a JSON file in the persistent data folder. It then initialises the bar with a region-explosion
 * callback that only logs. Pressing A adds amountOfHappiness, and on quit the timer and sadness
 * are written back to the same file.
 */
using UnityEngine;

public class BFakeIsland : MonoBehaviour 
{

	public float amountOfHappiness;
	public float regionLeak;
	
	public HappinessBarM hManager;
	
	private void Start()
	{
		// Loading runs before Init so that the saved sadness is already set when Init adds the
		// leak for the time that has passed.
		LoadUserJsonData();
		hManager.Init(ExploteRegion, 0, 0);
	}

	private void Update()
	{
		if(Input.GetKeyDown(KeyCode.A))
		{
			AddHappiness(amountOfHappiness);
		}
	}


	public void AddHappiness(float qty)
	{
		hManager.Add(qty, false);
	}


	public void ExploteRegion()
	{
		Debug.Log("RegionExploted!");
	}


	private void OnApplicationQuit()
	{
		Debug.Log ("Quit");
		SaveUserJsonData ();
	}


	
	public void SaveUserJsonData()
	{
		string path =  Application.persistentDataPath + "/timerTest.txt";
		System.Collections.Generic.Dictionary<string, object> _dic = new System.Collections.Generic.Dictionary<string, object>();
		// The keys "timer" and "hR" must match the ones LoadUserJsonData reads back.
		_dic["timer"] = GameController.Instance.LastRegionTimer;
		_dic["hR"] = hManager.GetSadnessValue;
		string data = MiniJSON.Json.Serialize(_dic);
		// Passing false overwrites the file instead of appending, so it only ever holds the latest
		// save.
		using (System.IO.StreamWriter outfile = new System.IO.StreamWriter(path, false))
			outfile.Write(data);
	}
	
	
	public void LoadUserJsonData()
	{
		
		// A missing or bad file is ignored and the defaults are kept; the reader is closed once
		// read, before the parsing that may fail.
		try
		{
			System.IO.StreamReader streamReader = new System.IO.StreamReader( Application.persistentDataPath + "/timerTest.txt");
			string jsonString = streamReader.ReadToEnd();
			streamReader.Close();
			System.Collections.Generic.Dictionary<string, object> _dic = (System.Collections.Generic.Dictionary<string, object>)MiniJSON.Json.Deserialize(jsonString);
			GameController.Instance.SetRegionTimer((long)System.Convert.ToDouble(_dic["timer"]));
			hManager.SetSadness((float)System.Convert.ToDouble(_dic["hR"]));
		}
		catch
		{
			
		}
	}
}
