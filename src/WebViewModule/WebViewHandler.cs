/*
 * Opens a URL in an in-app web view built from a prefab loaded in OnDataLoaded. It falls back to
 * the system browser in the editor, off mobile, when enableWebView is false, or on Android below
 * SDK 21. TryOpenURL reaches the shared handler statically.
 */
using UnityEngine;

namespace WebViewModule {
	public class WebViewHandler: SharedObject
	{
		const int MIN_ANDROID_SDK_FOR_WEBVIEW = 21;

		GameObject prefab_;
		GameObject webViewObject_;
		public bool enableWebView;

		public override void OnDataLoaded() {
			enableWebView = true;
			prefab_ = Resources.Load<GameObject>("UniWebView");
			base.OnDataLoaded();
		}

		public void OpenURL(string url) {
			bool useExternalBrowser = CompileConstants.ANDROID && GetAndroidSdkLevel() < MIN_ANDROID_SDK_FOR_WEBVIEW;

			if (useExternalBrowser || !enableWebView || !CompileConstants.MOBILE || CompileConstants.EDITOR) {
				Application.OpenURL(url);
			}
			else {
				// Keeps at most one web view: any earlier instance is destroyed before a new
				// prefab copy loads the URL.
				if (webViewObject_ != null)
					GameObject.Destroy(webViewObject_);

				webViewObject_ = GameObject.Instantiate(prefab_);
				var webView = webViewObject_.GetComponent<UniWebView>();
				webView.Load(url, false);
			}
		}

		public int GetAndroidSdkLevel() {
			if (CompileConstants.EDITOR)
				return 0;
			if (CompileConstants.ANDROID)
				return AndroidVersion.SDK_INT;
			return 0;
		}

		public static void TryOpenURL(string url) {
			WebViewHandler handler;
			if (Shared.TryGet<WebViewHandler>(out handler))
				handler.OpenURL(url);
			else
				Log.Warning("No WebViewHandler defined!");
		}
	}
}
