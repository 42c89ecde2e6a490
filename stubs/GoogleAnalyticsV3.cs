// Stand-in for Google Analytics' Unity plug-in: a logged screen is printed, not sent.
using System;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void LogScreen (string title) { Console.WriteLine ("analytics: screen " + title); }
}
