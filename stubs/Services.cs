// Stand-ins for the services the game calls: the ad network, the Android side and the leaderboard.
// Each call is printed with its values; nothing is sent anywhere.
using System;

public class Ad
{
    public static void showInterstitialAD() { Console.WriteLine("call Ad.showInterstitialAD()"); }
}

public class AndroidBridge
{
    public static void RateMe() { Console.WriteLine("call AndroidBridge.RateMe()"); }
    public static void UpdateRank(int score) { Console.WriteLine("call AndroidBridge.UpdateRank(" + score + ")"); }
    public static void ShowRank() { Console.WriteLine("call AndroidBridge.ShowRank()"); }
    public static void unityStartMain() { Console.WriteLine("call AndroidBridge.unityStartMain()"); }
    public static void unityAskBack() { Console.WriteLine("call AndroidBridge.unityAskBack()"); }
}

public class SocialBridge
{
    public static void reportScore(int score, bool flag) { Console.WriteLine("call SocialBridge.reportScore(" + score + ", " + flag + ")"); }
    public static void MyMoreGame() { Console.WriteLine("call SocialBridge.MyMoreGame()"); }
    public static void RateMe() { Console.WriteLine("call SocialBridge.RateMe()"); }
    public static void ShowLeaderboard() { Console.WriteLine("call SocialBridge.ShowLeaderboard()"); }
}
