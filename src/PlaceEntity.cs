/*
 * Provides static tables of race locations and a par-time formula. PlaceEntity and
 * TrackPlaceEntity each fill their own static list in Awake and survive scene loads. Each exposes
 * index lookups plus getPlaceTimeTrailVal, which moves from a place's maxTime toward minTime as
 * the level rises to 40, multiplies by the lap count and adds seconds at low levels. A list stays
 * empty until its component's Awake has run, and lookups before then throw.
 */
using UnityEngine;
using System.Collections.Generic;


public class PlaceEntity : MonoBehaviour
{
	/// <summary>
	/// The list is static, so it is shared by every instance.
	/// </summary>
	public static List<PlaceTable> placeList = new List<PlaceTable> ();
	private const float extraTime=3;
	void Awake(){
		DontDestroyOnLoad (this);
		load ();
	}
	
	private void load(){
		// Clearing first keeps a second Awake, for example from another instance, from doubling
		// the entries.
		placeList.Clear ();
		// Arguments are name, minTime, maxTime, image path and level.
		placeList.Add (new PlaceTable("DESERT-1",66,87,"imgButtons/Locations/trafficLoc1Button",0));
		placeList.Add (new PlaceTable("DESERT-2",66,87,"imgButtons/Locations/trafficLoc1_R_Button",1));
		placeList.Add (new PlaceTable("TOWN-1",52,74,"imgButtons/Locations/trafficLoc2Button",2));
		placeList.Add (new PlaceTable("TOWN-2",52,74,"imgButtons/Locations/trafficLoc2_R_Button",3));
		placeList.Add (new PlaceTable("CITY NIGHT-1",42,71,"imgButtons/Locations/trafficLoc3Button",4));
		placeList.Add (new PlaceTable("CITY NIGHT-2",42,71,"imgButtons/Locations/trafficLoc3_R_Button",5));
		
		placeList.Add (new PlaceTable("VILLAGE-1",59,68,"imgButtons/Locations/corneringLoc1Button",2));
		placeList.Add (new PlaceTable("VILLAGE-2",59,68,"imgButtons/Locations/corneringLoc1_R_Button",4));
		placeList.Add (new PlaceTable("MOUNTAIN-1",57,71,"imgButtons/Locations/corneringLoc2Button",6));
		placeList.Add (new PlaceTable("MOUNTAIN-2",57,71,"imgButtons/Locations/corneringLoc2_R_Button",9));
		placeList.Add (new PlaceTable("FOREST-1",66,83,"imgButtons/Locations/corneringLoc3Button",12));
		placeList.Add (new PlaceTable("FOREST-2",66,83,"imgButtons/Locations/corneringLoc3_R_Button",13));
		
		placeList.Add (new PlaceTable("TRACK-1",63,79,"imgButtons/Locations/corneringLoc3_R_Button",0));
		
	}
	
	/// <summary>
	/// Valid indices are 0 to 12; anything else throws.
	/// </summary>
	public static PlaceTable getPlaceTable (int i)
	{
		return PlaceEntity.placeList[i];
	}
	
	public static string getPlaceName(int i){
		return placeList [i].placeName;
	}
	
	/// <summary>
	/// A level of -1 or lower means GameData.currentLevel is used instead.
	/// </summary>
	public static float getPlaceTimeTrailVal(int placeIndex,int level){
		PlaceTable pt= placeList[placeIndex];	
		int currentLevelVal=GameData.currentLevel;
		
		if (level>-1) {
			currentLevelVal=level;	
		}
		
		
		float timeDiff = pt.maxTime - pt.minTime;
		// Levels above 40 are capped, so levelRatio runs from 0 at level 0 to 1 at level 40 and
		// beyond.
		float levelRatio = Mathf.Min (40, currentLevelVal) / 40f;
		timeDiff *= levelRatio;
		// Example: DESERT-1 (66, 87) at level 20 with 3 laps gives a ratio of 0.5. The per-lap
		// time is 87 - 10.5 = 76.5, times 3 is 229.5, and 3 × 0.5 = 1.5 is added, for 231. At
		// level 0 with 1 lap, the result is 87 + 3 + 10 = 100.
		float result = (pt.maxTime - timeDiff) * GameData.currentLapCount + extraTime * (1 - levelRatio);
		
		// Levels 0 to 3 get 10, 7, 4 and 2 extra seconds; higher levels get none.
		if (currentLevelVal == 0) {
			result+=10;
		}
		else if (currentLevelVal == 1) {
			result+=7;
		}
		else if (currentLevelVal == 2) {
			result+=4;
		}
		else	if (currentLevelVal == 3) {
			result+=2;
		}
		return result;
	}
}


/// <summary>
/// Works like PlaceEntity but over its own two-entry track list, with a separate copy of the time
/// formula, so a change to one formula does not reach the other.
/// </summary>
public class TrackPlaceEntity : MonoBehaviour
{
	public static List<PlaceTable> placeList = new List<PlaceTable> ();
	private const float extraTime=3;

	void Awake(){
		DontDestroyOnLoad (this);
		load ();
	}
	
	private void load(){
		placeList.Clear ();
		// Track entries have no image path and level 0.
		placeList.Add (new PlaceTable("TRACK-1",63,79,string.Empty,0));
		placeList.Add (new PlaceTable("TRACK-2",65,80,string.Empty,0));

	}
	
	public static PlaceTable getPlaceTable (int i)
	{
		return TrackPlaceEntity.placeList[i];
	}
	
	public static string getPlaceName(int i){
		return placeList [i].placeName;
	}
	
	/// <summary>
	/// Only indices 0 and 1 are valid. Example: TRACK-2 at level 40 with 2 laps gives 65 × 2 = 130,
	/// with no extra time.
	/// </summary>
	public static float getPlaceTimeTrailVal(int placeIndex,int level){
		PlaceTable pt= placeList[placeIndex];	
		int currentLevelVal=GameData.currentLevel;
		
		if (level>-1) {
			currentLevelVal=level;	
		}
		
		
		float timeDiff = pt.maxTime - pt.minTime;
		float levelRatio = Mathf.Min (40, currentLevelVal) / 40f;
		timeDiff *= levelRatio;
		float result = (pt.maxTime - timeDiff) * GameData.currentLapCount + extraTime * (1 - levelRatio);
		
		if (currentLevelVal == 0) {
			result+=10;
		}
		else if (currentLevelVal == 1) {
			result+=7;
		}
		else if (currentLevelVal == 2) {
			result+=4;
		}
		else	if (currentLevelVal == 3) {
			result+=2;
		}
		return result;
	}
	
	
}
