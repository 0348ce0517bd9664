// Stand-in for the bridge to the phone's ad code: it prints the call and shows no ad.
using System;

public class CallAndroidUtil
{
    static CallAndroidUtil instance = new CallAndroidUtil();

    public static CallAndroidUtil GetInstance { get { return instance; } }

    public void CallAndroid(string method)
    {
        Console.WriteLine("android " + method);
    }
}
