using UnityEngine;
using UnityEngine.UI;

public class ScreenPrivacyPolicy: BaseScreen
{
	public ScrollRect scrollRect;
	public Button btnMathcboxLink;
	public Button btnClose;

	#region Screen_Events
	/// <summary>
	/// Optionality to read the parameters passed in the "ScreenManager"
	/// via "GoToScreen" or "OpenPopUp" lifting it in all OnCanvas screens
	/// and subscreens
	/// </summary>
	protected override void OnReadingParameters(object data)
	{
		base.OnReadingParameters(data);
	}

	protected override void OnPreparing()
	{
		// Moves the content back to its anchored origin, so a scroll offset from an earlier visit
		// is not kept.
		scrollRect.content.anchoredPosition = Vector2.zero;

		base.OnPreparing();
	}

	protected override void OnRegisteringButtons()
	{
		RegisterButton(btnMathcboxLink, OpenMatchboxLink);
		RegisterButton(btnClose, ClosePopUp);

		base.OnRegisteringButtons();
	}

	protected override void OnReady()
	{
		base.OnReady();
	}

	#endregion

	#region CustomMethods
	private void OpenMatchboxLink()
	{
		// Hands the link to the platform, which usually opens an external browser outside the app.
		Application.OpenURL("http://corporate.example/privacy-statement.aspx");
	}

}
#endregion
