// Stand-ins for the ad networks: the Admob plugin, Appodeal and the MobileCore SDK object that
// MobileCoreManager holds. No ad network is here, so nothing is ever ready or loaded unless a test's
// own call sets it; each call that would show or load an ad is printed.
using UnityEngine;

namespace Plugins.Admob {
	// The default value is none of the sizes.
	public enum AdSize { BANNER=1, IAB_BANNER, IAB_LEADERBOARD }

	public enum AdPosition { BOTTOM_CENTER, BOTTOM_RIGHT }

	public static class AdmobPlugin {
		public static bool interstitialReady;
		public static void Init(string bannerId, string interstitialId){ Engine.Print("Admob Init"); }
		public static void CreateBanner(AdSize size, AdPosition position){
			string pixels=size==AdSize.BANNER ? "320x50" : size==AdSize.IAB_BANNER ? "468x60" : size==AdSize.IAB_LEADERBOARD ? "728x90" : "no size";
			Engine.Print("Admob CreateBanner "+pixels+" "+position);
		}
		public static void DestroyBanner(){ Engine.Print("Admob DestroyBanner"); }
		public static void LoadInterstitial(){ Engine.Print("Admob LoadInterstitial"); }
		public static bool IsInterstitialReady(){ return interstitialReady; }
		public static void DisplayInterstitial(){ Engine.Print("Admob DisplayInterstitial"); }
	}
}

namespace Assets.Appodeal.Scripts {
	public static class Appodeal {
		public static bool loaded;
		public static void initialize(string appKey){ Engine.Print("Appodeal initialize"); }
		public static bool isLoaded(){ return loaded; }
		public static void showBanner(){ Engine.Print("Appodeal showBanner"); }
	}
}

public class MobileCore {
	public bool interstitialReady;
	public bool isInterstitialReady(){ return interstitialReady; }
	public void ShowInterstitial(){ Engine.Print("MobileCore ShowInterstitial"); }
}
