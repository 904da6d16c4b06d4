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
	// The native side of the bridge, reached as FBMainMenu reaches its web view.
	const string NativeClass = "com.example.game.NativeBridge";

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
		using (AndroidJavaClass nativeBridge = new AndroidJavaClass(NativeClass))
		{
			return nativeBridge.CallStatic<bool>("isGameInstalled", packageName);
		}
	}

	public void jarToast(string message)
	{
		Debug.Log("Toast: " + message);
	}

	// The device asks the player for a code, compares it with code and answers GameConfigs2015.onPromoCode "yes" or "no"; a cancelled prompt answers nothing.
	public void usePromoCode(string message, string code)
	{
		using (AndroidJavaClass nativeBridge = new AndroidJavaClass(NativeClass))
		{
			nativeBridge.CallStatic("usePromoCode", message, code);
		}
	}

	public void hideGplusBar()
	{
		using (AndroidJavaClass nativeBridge = new AndroidJavaClass(NativeClass))
		{
			nativeBridge.CallStatic("hideGplusBar");
		}
	}
}
