/*
 * Holds one location's data: a display name, the min and max times the par-time formula
 * interpolates between, a button image path and a level value.
 */
using UnityEngine;

public class PlaceTable  {

	public string placeName=string.Empty;
	public float minTime;
	public float maxTime=1;
	public string imgPath=string.Empty;
	public int level=0;

	public PlaceTable(string placeName,float minTime,float maxTime,string imgPath,int level){
		this.placeName = placeName;
		this.minTime = minTime;
		this.maxTime = maxTime;
		this.imgPath = imgPath;
		this.level = level;
	}

}
