namespace NativeDialogModes
{
	/// <summary>
	/// Native dialog modes.
	/// The available modes are WEBVIEW_DIALOG_MODE and FAST_APP_SWITCH_SHARE_DIALOG,the
	/// default mode is WEBVIEW_DIALOG_MODE.
	/// </summary>
	public enum eModes
	{
		/// <summary>
		/// Description: Web application dialog mode(default value).
		/// NOTE: This mode requires com.facebook.katana.provider.PermissionProvider.
		/// </summary>
		WEBVIEW_DIALOG_MODE = 0,

		/// <summary>
		/// Description: Share dialog will trigger FB application  share dialog with 
		/// pre-populated text message and URL .
		/// NOTE: This mode will fail if no native facebook application is installed. 
		/// </summary>
		FAST_APP_SWITCH_SHARE_DIALOG = 1
	}
}
