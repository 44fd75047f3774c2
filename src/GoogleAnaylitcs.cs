using UnityEngine;


/// <summary>
/// Every hook here is an empty body, so callers may invoke them at any time, before init or after
/// destroySession, with no effect.
/// </summary>
public class GoogleAnaylitcs : MonoBehaviour {
	
    private static AndroidJavaClass cls_Facade;
	
	public static void init (){
	}
	
	public static void trackButtonEvent(string ID, string amount){
	}
	public static void trackEvent(string ID, string amount){
	}
	
	public static void pageView (string ID){
	}
	
	public static void dispathc(){
	}

	public static void destroySession(){
    }
}
