/*
 * Removes any banner and picks the largest ad size that fits the screen width. It then lays out
 * three 150 by 120 px world buttons side by side, shifted down by that banner's height. A new
 * banner is created only when MobileCoreManager allows it.
 */
using UnityEngine;
using Plugins.Admob;
using System;

public class MundosPubli : MonoBehaviour {
	
	AdSize bannerType;
	
	// Use this for initialization
	void Start () {
		AdmobPlugin.DestroyBanner();
		calculateBannerType();
		calculateWorldsPosition();
		if(MobileCoreManager.instance.beginShowBanners){
			AdmobPlugin.CreateBanner(bannerType, AdPosition.BOTTOM_CENTER);
		}
	}
	
	private void calculateBannerType(){
		float density= DisplayMetricsAndroid.Density;
		
		// The widest banner that fits with more than 10 px to spare is chosen; for example, at
		// density 2 an 1600 px screen takes IAB_LEADERBOARD (1600 - 1456 = 144).
		if(Screen.width-728f*density>10){
			bannerType=AdSize.IAB_LEADERBOARD;
		}
		else if(Screen.width-468f*density>10){
			bannerType=AdSize.IAB_BANNER;
		}
		else if(Screen.width-320f*density>10){
			bannerType=AdSize.BANNER;
		}
	}
	
	
	private void calculateWorldsPosition(){
		// Subtracts the three buttons' 450 px total width and splits the rest into four equal
		// gaps, so a 1050 px screen leaves 150 px per gap.
		float m=(Screen.width-450)/4f;
		float marginY= calculateMarginY();
		
		setWorld(1,m,marginY);
		setWorld(2,m,marginY);
		setWorld(3,m,marginY);
	}
	
	private float calculateMarginY(){
		float marginY=0;
		if(bannerType.Equals(AdSize.BANNER)){
			marginY= 50f*DisplayMetricsAndroid.Density;
		}
		else if(bannerType.Equals(AdSize.IAB_BANNER)){
			marginY= 60f*DisplayMetricsAndroid.Density;
		}
		else if(bannerType.Equals(AdSize.IAB_LEADERBOARD)){
			marginY= 90f*DisplayMetricsAndroid.Density;
		}
		
		// marginY stays 0 when no banner size was chosen.
		return marginY;
	}
	
	private void setWorld(int number,float marginX, float marginY){
		// For world 2 on a 1050 px screen, x = 150·2 + 150 = 450.
		GameObject.Find("Mundo"+number).guiTexture.pixelInset = new Rect(marginX*number+(number-1)*150, Screen.height - 120 - marginY, 150, 120);
	}
}
