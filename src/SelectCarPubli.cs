/*
 * On start, replaces any shown banner with one sized to the screen, lifts the back and run buttons
 * above it, shows the banner at bottom centre and preloads an interstitial. The banner type must
 * be worked out before the buttons are placed, since their height depends on it.
 */
using UnityEngine;
using Plugins.Admob;

public class SelectCarPubli : MonoBehaviour
{
	
	protected AdSize bannerType;
	
	void Start() {
		MobileCoreManager.instance.beginShowBanners = true;
		AdmobPlugin.DestroyBanner();
		calculateBannerType();
		setButtonsPosition();
		if(MobileCoreManager.instance.beginShowBanners) AdmobPlugin.CreateBanner(bannerType, AdPosition.BOTTOM_CENTER);
		AdmobPlugin.LoadInterstitial();
	}
	
	void calculateBannerType(){
		float density = DisplayMetricsAndroid.Density;
		// Picks the widest banner whose width in density-scaled pixels fits the screen; at density
		// 2, 728*2 = 1456 pixels are needed for IAB_LEADERBOARD. If none fits, bannerType keeps its
		// earlier value.
		if(Screen.width - 728 * density > 0) bannerType = AdSize.IAB_LEADERBOARD;
		else if(Screen.width - 468 * density > 0) bannerType = AdSize.IAB_BANNER;
		else if(Screen.width - 320 * density > 0) bannerType = AdSize.BANNER;
	}
	
	void setButtonsPosition(){
		float pixels = 0;
		// The offset is the banner height in density-scaled pixels; at density 2, a BANNER lifts
		// the buttons 50*2 = 100 pixels, and no match leaves them at 0.
		if(this.bannerType.Equals(AdSize.BANNER)) pixels = 50 * DisplayMetricsAndroid.Density;
		else if(this.bannerType.Equals(AdSize.IAB_BANNER)) pixels = 60 * DisplayMetricsAndroid.Density;
		else if(this.bannerType.Equals(AdSize.IAB_LEADERBOARD)) pixels = 90 * DisplayMetricsAndroid.Density;
		GameObject.Find("ButtonBack").guiTexture.pixelInset = new Rect(50,pixels,150,50);
		GameObject.Find("BackText").guiText.pixelOffset = new Vector2(125,pixels + 25);
		// Mirrors the back button: 150 wide with a 50 margin, so its left edge sits at
		// Screen.width-200 and its label centre at +75.
		GameObject.Find("ButtonRun").guiTexture.pixelInset = new Rect(Screen.width-50-150,pixels,150,50);
		GameObject.Find("Start").guiText.pixelOffset = new Vector2(Screen.width - 200 + 75,pixels + 25);
	}
}
