using UnityEngine;
using System.Xml;

// The in-house config and native bridge: settings, the promoted games list (Resources/gameconfigs.xml),
// toasts, the promo-code prompt and installed-app checks.
public class gameConfigs : MonoBehaviour {
	public static gameConfigs mee;

	public static bool ForMobile = true;
	public static string NoAdsDone = "NoAdsDone";
	public static string menuAdClickLink = "market://search?q=pub:Example+Games";
	public static string gamePackageID = "com.example.game";

	// The ad-free button is offered until the ads are removed.
	public static bool needAdFreeButton {
		get { return PlayerPrefs.GetString(NoAdsDone, "false") != "true"; }
	}

	public bool CustomExitPage = false;
	public bool testingBuild = false;
	public string gameXML_ID = "1";
	public XmlDocument xmlDoc;

	void Awake()
	{
		mee = this;
		xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(((TextAsset)Resources.Load("gameconfigs")).text);
	}

	public static bool isGameInstalled(string packageName)
	{
		return Device.IsInstalled(packageName);
	}

	public void jarToast(string message)
	{
		Debug.Log("Toast: " + message);
	}

	// The device asks the player for a code and answers GameConfigs2015.onPromoCode; a cancelled prompt answers nothing.
	public void usePromoCode(string message, string code)
	{
		Device.Record("promo code prompt: " + message);
		string entered = Device.PromoCode;
		if (entered == null)
			return;
		GameConfigs2015.mee.gameObject.SendMessage("onPromoCode", entered == code ? "yes" : "no");
	}

	public void hideGplusBar()
	{
		Device.Record("hideGplusBar");
	}
}
