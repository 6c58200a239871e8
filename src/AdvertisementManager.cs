/*
 * Drives an Android ad activity from Unity through JNI. EnableAds and DisableAds switch ads on and
 * off, and ShowAds and HideAds make them visible or hidden. Each method attaches the thread to the
 * Java VM, reads the static UnityPlayer.currentActivity, and looks up the ad activity class and a
 * no-argument void method by name. It calls that method only if the current activity is an
 * instance of that class. Otherwise nothing is called and IsAdvVisible keeps its old value.
 */
using UnityEngine;

public static class AdvertisementManager {

    public static bool m_adShowing = false;
    /// <summary>
    /// Set true by EnableAds and ShowAds and false by DisableAds and HideAds, but only once the
    /// Java call has been made.
    /// </summary>
    public static bool IsAdvVisible = false;

    public static void EnableAds() {

        // JNI calls need the calling thread attached to the Java VM, so each method attaches
        // first.
        AndroidJNI.AttachCurrentThread();
        System.IntPtr classUnityPlayer = AndroidJNI.FindClass("com/unity3d/player/UnityPlayer");
        System.IntPtr fieldCurrentActivity = AndroidJNI.GetStaticFieldID(classUnityPlayer, "currentActivity", "Landroid/app/Activity;");
        System.IntPtr objectCurrentActivity = AndroidJNI.GetStaticObjectField(classUnityPlayer, fieldCurrentActivity);
        System.IntPtr classAdvActivity = AndroidJNI.FindClass("com/welredex/Destructis/AdMobTestActivity");
        System.IntPtr methodAds = AndroidJNI.GetMethodID(classAdvActivity, "EnableAds", "()V");
        // The method ID comes from the ad activity class, so it is only invoked on an object of
        // that class.
        if (AndroidJNI.IsInstanceOf(objectCurrentActivity, classAdvActivity)) {
            // The Java signature takes no arguments, so JNI does not read this array's single
            // element.
            jvalue[] jarr = new jvalue[1];
            AndroidJNI.CallVoidMethod(objectCurrentActivity, methodAds, jarr);
            IsAdvVisible = true;
        }
    }

    public static void DisableAds() {
        AndroidJNI.AttachCurrentThread();
        System.IntPtr classUnityPlayer = AndroidJNI.FindClass("com/unity3d/player/UnityPlayer");
        System.IntPtr fieldCurrentActivity = AndroidJNI.GetStaticFieldID(classUnityPlayer, "currentActivity", "Landroid/app/Activity;");
        System.IntPtr objectCurrentActivity = AndroidJNI.GetStaticObjectField(classUnityPlayer, fieldCurrentActivity);
        System.IntPtr classAdvActivity = AndroidJNI.FindClass("com/welredex/Destructis/AdMobTestActivity");
        System.IntPtr methodAds = AndroidJNI.GetMethodID(classAdvActivity, "DisableAds", "()V");
        if (AndroidJNI.IsInstanceOf(objectCurrentActivity, classAdvActivity)) {
            jvalue[] jarr = new jvalue[1];
            AndroidJNI.CallVoidMethod(objectCurrentActivity, methodAds, jarr);
            IsAdvVisible = false;
        }
        
    }

    public static void HideAds() {

        AndroidJNI.AttachCurrentThread();
        System.IntPtr classUnityPlayer = AndroidJNI.FindClass("com/unity3d/player/UnityPlayer");
        System.IntPtr fieldCurrentActivity = AndroidJNI.GetStaticFieldID(classUnityPlayer, "currentActivity", "Landroid/app/Activity;");
        System.IntPtr objectCurrentActivity = AndroidJNI.GetStaticObjectField(classUnityPlayer, fieldCurrentActivity);
        System.IntPtr classAdvActivity = AndroidJNI.FindClass("com/welredex/Destructis/AdMobTestActivity");
        // On the Java side these methods are named HideAdv and ShowAdv, not HideAds and ShowAds.
        System.IntPtr methodAds = AndroidJNI.GetMethodID(classAdvActivity, "HideAdv", "()V");
        if (AndroidJNI.IsInstanceOf(objectCurrentActivity, classAdvActivity)) {
            jvalue[] jarr = new jvalue[1];
            AndroidJNI.CallVoidMethod(objectCurrentActivity, methodAds, jarr);
            IsAdvVisible = false;
        }
        
    }
    public static void ShowAds() {
  
        AndroidJNI.AttachCurrentThread();
        System.IntPtr classUnityPlayer = AndroidJNI.FindClass("com/unity3d/player/UnityPlayer");
        System.IntPtr fieldCurrentActivity = AndroidJNI.GetStaticFieldID(classUnityPlayer, "currentActivity", "Landroid/app/Activity;");
        System.IntPtr objectCurrentActivity = AndroidJNI.GetStaticObjectField(classUnityPlayer, fieldCurrentActivity);
        System.IntPtr classAdvActivity = AndroidJNI.FindClass("com/welredex/Destructis/AdMobTestActivity");
        System.IntPtr methodAds = AndroidJNI.GetMethodID(classAdvActivity, "ShowAdv", "()V");
        if (AndroidJNI.IsInstanceOf(objectCurrentActivity, classAdvActivity))
        {
            jvalue[] jarr = new jvalue[1];
            AndroidJNI.CallVoidMethod(objectCurrentActivity, methodAds, jarr);
            IsAdvVisible = true;
        }
        
    }


}
