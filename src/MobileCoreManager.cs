using UnityEngine;

/// <summary>
/// Holds the MobileCore SDK object and the ad state that the menus share; no scene holds it, so the
/// class creates its own instance.
/// </summary>
public class MobileCoreManager {
	
	public static MobileCoreManager instance=new MobileCoreManager();
	
	//el menu de cotxes posa els banners en marxa
	public bool beginShowBanners;
	public bool seHaComidoUnNordoNegro;
	
	public MobileCore mobileCore=new MobileCore();
}
