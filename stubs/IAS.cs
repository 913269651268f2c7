// Stand-in for the internal-ad system (IAS): there is no internal-ad server here, so no ad is loaded.
public class IAS {
	public static IAS Instance = new IAS();
	public AdInfo LoadedAdInfo;

	public class AdInfo {
		public string AdUrl;
	}
}
