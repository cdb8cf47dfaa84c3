/*
 * Logs an analytics event, then opens an external guide page in the browser.
 */
using UnityEngine;

public class MenuGuideButton : MonoBehaviour {
			
	public void OpenGuideWebSite() {
		FlurryAgent.Instance.logEvent("TapOnLink_Guide");
		Application.OpenURL("http://www.walkthroughs.example/hidden-escape-walkthrough.html");
	}
}
