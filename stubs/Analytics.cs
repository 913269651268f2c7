// Stand-in for the Google Analytics plug-in (Analytics.gua): there is no analytics server here, so each hit is printed.
public class Analytics {
	public static Analytics gua = new Analytics();

	public void sendEventHit (string eventCategory, string eventAction, string eventLabel, int eventValue) {
		System.Console.WriteLine("Analytics: " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + eventValue);
	}
}
