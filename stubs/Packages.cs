// Stand-ins for the asset packages and services that the game's scripts import; each part says
// what it stands in for.
using UnityEngine;

// Unity's scene namespace and DOTween (an animation package): the scripts import these namespaces
// and call nothing in them.
namespace UnityEngine.SceneManagement { public static class SceneManager { } }
namespace DG.Tweening { public static class DOTween { } }

// Unity Ads (an ad service; plain stand-in): an ad is ready unless a test clears ready, and
// showing one only logs it.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool ready = true;
        public static bool IsReady() { return ready; }
        public static void Show() { Debug.Log("Unity ad shown"); }
    }
}

// UM_AdManager (an interstitial ad service; plain stand-in): logs what it is asked to do.
public static class UM_AdManager
{
    public static void ShowInterstitialAd() { Debug.Log("interstitial ad shown"); }
    public static void LoadInterstitialAd() { Debug.Log("interstitial ad requested"); }
}

// SWS (a waypoint-mover package; plain stand-in): Stop halts the vehicle by turning its
// NavMeshAgent off.
namespace SWS
{
    public class navMove : MonoBehaviour
    {
        public void Stop() { GetComponent<NavMeshAgent>().enabled = false; }
    }
}

// bl_MiniMapItem (a minimap package's icon; plain stand-in): DestroyItem takes the icon off the
// minimap by destroying the item.
public class bl_MiniMapItem : MonoBehaviour
{
    public void DestroyItem(bool immediate) { Destroy(this); }
}

// MadLevelManager (a level-loading package; small working replacement): hands on to the engine's
// level loading.
namespace MadLevelManager
{
    public static class MadLevel
    {
        public static void ReloadCurrent() { Application.LoadLevel(Application.loadedLevelName); }
        public static void LoadLevelByName(string levelName) { Application.LoadLevel(levelName); }
    }
}
