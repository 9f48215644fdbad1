/*
 * Static helpers reading the local clock for year, month and day, plus a seasonal label for the
 * month.
 */
using UnityEngine;

[System.Serializable]
public class DateAndTime : MonoBehaviour {

public static int YearNumber() {return System.DateTime.Now.Year;}
public static int DayNumber() {return System.DateTime.Now.Day;}
public static int MonthNumber() {return System.DateTime.Now.Month;}

public static string  SpecialMonth () {

	System.DateTime dTime = System.DateTime.Now;
	
	// October gives halloween, December gives christmas, and every other month gives none.
	switch (dTime.Month)
	{
		case 10 :
			return ("halloween");
		case 12 :
			return ("christmas");
		default:
			return("none");
	}

}
}
