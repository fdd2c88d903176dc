// Stand-in for the Unity Ads plug-in, which is not rebuilt: a video ad "plays" by printing a line,
// and a rewarded one always reports that it was watched to the end.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }
		public static void Initialize (string gameId, bool testMode) { isInitialized = true; }
		public static bool IsReady (string zone = null) { return isInitialized; }
		public static void Show (string zone = null, ShowOptions options = null) {
			Console.WriteLine ("Video ad played" + (zone == null ? "" : ": " + zone));
			options?.resultCallback?.Invoke (ShowResult.Finished);
		}
	}
}
