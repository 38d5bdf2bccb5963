/*
 * Offers static feedback calls: the first two do nothing, and the other two only print their
 * arguments to the Unity console.
 */
using UnityEngine;

public static class TestFlightSDK
{
	public static void OpenFeedbackView()
	{
	}
	
	public static void PassCheckpoint(string checkpointName)
	{
	}
	
	public static void AddCustomEnvironmentInformation(string information, string forKey)
	{	
		Debug.Log("information:" + information + "forKey:" + forKey);
	}
	
	public static void Log(string format)
	{
		Debug.Log("TFLog:" + format);
	}
};
