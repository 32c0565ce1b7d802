using UnityEngine;
using Plugins.Admob;

using Assets.Appodeal.Scripts;


/// <summary>
/// Level menu ads. It sizes and places an Admob banner beside a 150 pixel button, then shows at
/// most one interstitial or Appodeal banner.
/// </summary>
public class LevelsPubli : MonoBehaviour {
	
	
	//mida que tenim que fer servir per dibuixar el banner
	protected AdSize bannerType ;
	
	 
	void Start(){
		AdmobPlugin.DestroyBanner();
		//calcuulem el tipo de banner mediante la resolución de la pantalla
		calculateBannerType();
		
		//esbling/desbling button
		setButtonPosition();		
		
		
		//dibuixem el banner mitjançant l'Admob
		if(MobileCoreManager.instance.beginShowBanners){
			AdmobPlugin.CreateBanner(bannerType, AdPosition.BOTTOM_RIGHT);
		}
		
		// The first ready source wins, in the order Appodeal, MobileCore, Admob, and each one sets
		// seHaComidoUnNordoNegro.
		if(Appodeal.isLoaded()){
				MobileCoreManager.instance.seHaComidoUnNordoNegro=true;
                Appodeal.showBanner();
            }else if(MobileCoreManager.instance.mobileCore.isInterstitialReady()){
				    MobileCoreManager.instance.seHaComidoUnNordoNegro=true;
					MobileCoreManager.instance.mobileCore.ShowInterstitial();
			}else if(AdmobPlugin.IsInterstitialReady()){
				AdmobPlugin.DisplayInterstitial();	
				MobileCoreManager.instance.seHaComidoUnNordoNegro=true;
			}
		
		
	}//Start
	
	private void calculateBannerType(){
	
		//obtenim la densitat de pixels per incrip segons el dispositiu
		float densitat=DisplayMetricsAndroid.Density;
		// A size fits if it leaves more than 10 pixels beside the 150 pixel button. With density 2
		// on a 900 pixel screen, 900-640-150 gives 110, so BANNER is chosen. If nothing fits,
		// bannerType keeps its default.
		if((Screen.width-728*densitat-150)>10){
			bannerType=AdSize.IAB_LEADERBOARD;
		}else if((Screen.width-468*densitat-150)>10){
			bannerType=AdSize.IAB_BANNER;
		}else if((Screen.width-320*densitat-150)>10){
			bannerType=AdSize.BANNER;
		}
		
		
	}//calculateBannerType
	
	private void setButtonPosition(){
		
		// The button sits just left of the banner, and the +75 and 25 offsets centre the label in
		// its 150x50 rectangle.
		GameObject.Find("Button").guiTexture.pixelInset=new Rect(calculateMarginX(),0,150,50);
		
		GameObject.Find("MenuButton").guiText.pixelOffset=new Vector2(calculateMarginX()+75,25);
		
	}//setButtonPosition
	
	private float calculateMarginX(){
		
		float mX=0;
		
		if(bannerType.Equals(AdSize.BANNER)){
			// Same sum as calculateBannerType minus a 10 pixel gap, so 900-640-150-10 gives 100.
			mX=Screen.width-320*DisplayMetricsAndroid.Density-150-10;
		}else if(bannerType.Equals(AdSize.IAB_BANNER)){
			mX=Screen.width-468*DisplayMetricsAndroid.Density-150-10;
		}else if(bannerType.Equals(AdSize.IAB_LEADERBOARD)){
			mX=Screen.width-728*DisplayMetricsAndroid.Density-150-10;
		}//else if
		
		return mX;
	}//calculateMargin
	
	
	
}//LevelsPubli
