/*
 * Every analytics method is an empty static stub, so page views and events recorded elsewhere do
 * nothing.
 */
using UnityEngine;


public class GoogleAnalytics : MonoBehaviour {
	
    private static AndroidJavaClass cls_Facade;
	
	public static void init (){
	}
	
	public static void trackButtonEvent(string ID, string amount){
	}
	public static void trackEvent(string ID, string amount){
	}
	
	public static void pageView (string ID){
	}
	
	public static void dispatch(){
	}

	public static void destroySession(){
    }
}
