using UnityEngine;
using UnityEngine.UI;

namespace Play
{
	/// <summary>
	/// The island's pop-ups, hidden under the canvas until a screen opens them: the settings, the
	/// parental number gate, the store, the privacy policy, the licence pages and the generic message.
	/// Their buttons and toggles have names unique in the scene, to be pressed by name.
	/// </summary>
	public static partial class IslandMainScene
	{
		internal static void BuildPopUps(Canvas canvas)
		{
			BuildSettings(canvas);
			BuildParental(canvas);
			BuildStore(canvas);
			BuildPolicy(canvas);
			BuildEULA(canvas);
			BuildGenericPopUp(canvas);
		}

		/// <summary>
		/// OPTIONS: back, credits, the music and sound toggles, the way to the store through the
		/// parental gate, the privacy policy and the licence.
		/// </summary>
		private static void BuildSettings(Canvas canvas)
		{
			ScreenSettings settings = PopUpScreen<ScreenSettings>(canvas, ScreenIds.RESOURCES_SCREENS.OPTIONS, "settings");
			Transform t = settings.transform;
			settings.btnBack = PopUpButton("btnSettingsBack", t, "back");
			settings.btnCredits = PopUpButton("btnCredits", t, "credits");
			settings.tgMusic = PopUpToggle("tgMusic", t, "music", out settings.tgsMusic);
			settings.tgSound = PopUpToggle("tgSound", t, "sounds", out settings.tgsSound);
			settings.btnParents = PopUpButton("btnSettingsParents", t, "parents");
			settings.btnPolicy = PopUpButton("btnPolicy", t, "policy");
			settings.btnEULA = PopUpButton("btnEULA", t, "eula");
		}

		/// <summary>
		/// PARENTAL: the number words to enter, the digits entered, the keypad btnNum0..btnNum9 and
		/// close. The island holds this gate; ScreenParentalGate, the other screen of this id, is built
		/// by BuildParentalGate for a scene that holds that one instead.
		/// </summary>
		private static void BuildParental(Canvas canvas)
		{
			ScreenParental parental = PopUpScreen<ScreenParental>(canvas, ScreenIds.RESOURCES_SCREENS.PARENTAL, "parental");
			Button[] keys = Keypad(parental.transform, out parental.content, out parental.txtNumbersToEnter, out parental.txtNumbersEntered, out parental.btnClose);
			parental.btnNum00 = keys[0]; parental.btnNum01 = keys[1]; parental.btnNum02 = keys[2]; parental.btnNum03 = keys[3]; parental.btnNum04 = keys[4];
			parental.btnNum05 = keys[5]; parental.btnNum06 = keys[6]; parental.btnNum07 = keys[7]; parental.btnNum08 = keys[8]; parental.btnNum09 = keys[9];
		}

		/// <summary>The PARENTAL screen made with the English-only gate, with the same names.</summary>
		public static ScreenParentalGate BuildParentalGate(Canvas canvas)
		{
			ScreenParentalGate gate = PopUpScreen<ScreenParentalGate>(canvas, ScreenIds.RESOURCES_SCREENS.PARENTAL, "parental");
			Button[] keys = Keypad(gate.transform, out gate.content, out gate.txtNumbersToEnter, out gate.txtNumbersEntered, out gate.btnClose);
			gate.btnNum00 = keys[0]; gate.btnNum01 = keys[1]; gate.btnNum02 = keys[2]; gate.btnNum03 = keys[3]; gate.btnNum04 = keys[4];
			gate.btnNum05 = keys[5]; gate.btnNum06 = keys[6]; gate.btnNum07 = keys[7]; gate.btnNum08 = keys[8]; gate.btnNum09 = keys[9];
			return gate;
		}

		private static Button[] Keypad(Transform screen, out GameObject content, out Text toEnter, out Text entered, out Button close)
		{
			content = SceneKit.Make("ParentalContent", screen, typeof(RectTransform));
			toEnter = SceneKit.Text("txtNumbersToEnter", content.transform);
			entered = SceneKit.Text("txtNumbersEntered", content.transform);
			Button[] keys = new Button[10];
			for (int i = 0; i < keys.Length; i++) {
				keys[i] = SceneKit.Button("btnNum" + i, content.transform);
				SceneKit.Text("lblNum" + i, keys[i].transform).text = i.ToString();
			}
			close = PopUpButton("btnParentalClose", screen, "close");
			return keys;
		}

		/// <summary>
		/// STORE: buy and restore (in "StoreButtons"), the description, the note shown to a premium
		/// player, the loading shown while the store checks, and close.
		/// </summary>
		private static void BuildStore(Canvas canvas)
		{
			ScreenStore store = PopUpScreen<ScreenStore>(canvas, ScreenIds.RESOURCES_SCREENS.STORE, "store");
			Transform t = store.transform;
			store.buttons = SceneKit.Make("StoreButtons", t, typeof(RectTransform));
			store.btnBuy = PopUpButton("btnBuy", store.buttons.transform, "buy");
			store.btnRestore = PopUpButton("btnRestore", store.buttons.transform, "restore");
			store.textDescription = PopUpLabel("StoreDescription", t, "store_description").gameObject;
			store.alreadyBought = PopUpLabel("StoreAlreadyBought", t, "store_bought").gameObject;
			store.loading = SceneKit.Make("StoreLoading", t, typeof(RectTransform));
			PopUpLabel("lblLoading", store.loading.transform, "loading");
			store.btnClose = PopUpButton("btnStoreClose", t, "close");
		}

		/// <summary>POLICY: the policy text and link in a scroll view, and close.</summary>
		private static void BuildPolicy(Canvas canvas)
		{
			ScreenPrivacyPolicy policy = PopUpScreen<ScreenPrivacyPolicy>(canvas, ScreenIds.RESOURCES_SCREENS.POLICY, "policy");
			policy.scrollRect = PopUpScroll("PolicyScroll", policy.transform);
			PopUpLabel("lblPolicyText", policy.scrollRect.content, "policy_text");
			policy.btnMathcboxLink = PopUpButton("btnPolicyLink", policy.scrollRect.content, "policy_link");
			policy.btnClose = PopUpButton("btnPolicyClose", policy.transform, "close");
		}

		/// <summary>EULA: one page of the licence in a scroll view, next and previous page, and back.</summary>
		private static void BuildEULA(Canvas canvas)
		{
			ScreenEULA eula = PopUpScreen<ScreenEULA>(canvas, ScreenIds.RESOURCES_SCREENS.EULA, "eula");
			eula.scrollRect = PopUpScroll("EULAScroll", eula.transform);
			eula.mainText = SceneKit.Text("txtEULA", eula.scrollRect.content);
			eula.btnNextPage = PopUpButton("btnEULANext", eula.transform, "next");
			eula.btnPrevPage = PopUpButton("btnEULAPrev", eula.transform, "previous");
			eula.btnBack = PopUpButton("btnEULABack", eula.transform, "back");
		}

		/// <summary>GENERIC_POPUP: the message, and yes and no, or OK alone.</summary>
		private static void BuildGenericPopUp(Canvas canvas)
		{
			ScreenGenericPopUp popUp = SceneKit.Screen<ScreenGenericPopUp>(canvas, ScreenIds.RESOURCES_SCREENS.GENERIC_POPUP);
			Transform t = popUp.transform;
			PopUpBackground(t);
			popUp.feedbackText = SceneKit.Text("txtFeedback", t);
			popUp.ButtonYesNo = SceneKit.Make("ButtonYesNo", t, typeof(RectTransform));
			popUp.btnYes = PopUpButton("btnYes", popUp.ButtonYesNo.transform, "yes");
			popUp.btnNo = PopUpButton("btnNo", popUp.ButtonYesNo.transform, "no");
			popUp.ButtonOk = SceneKit.Make("ButtonOk", t, typeof(RectTransform));
			popUp.btnOk = PopUpButton("btnOk", popUp.ButtonOk.transform, "ok");
		}

		#region PopUp parts
		/// <summary>A pop-up screen with its full-screen backing, which keeps the finger off the island, and its title.</summary>
		private static T PopUpScreen<T>(Canvas canvas, ScreenIds.RESOURCES_SCREENS id, string titleId) where T : BaseScreen
		{
			T screen = SceneKit.Screen<T>(canvas, id);
			PopUpBackground(screen.transform);
			PopUpLabel("lblTitle", screen.transform, titleId);
			return screen;
		}

		private static void PopUpBackground(Transform parent)
		{
			Image image = SceneKit.Ui<Image>("Background", parent, UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f);
			((RectTransform)image.transform).sizeDelta = new Vector2(UnityEngine.Screen.width, UnityEngine.Screen.height);
		}

		/// <summary>A text that shows the localised text of textId.</summary>
		private static Text PopUpLabel(string name, Transform parent, string textId)
		{
			Text text = SceneKit.Text(name, parent);
			text.gameObject.AddComponent<LocalizedText>().textId = textId;
			return text;
		}

		private static Button PopUpButton(string name, Transform parent, string textId)
		{
			Button button = SceneKit.Button(name, parent);
			PopUpLabel("lbl" + name, button.transform, textId);
			return button;
		}

		/// <summary>A toggle whose ToggleState shows on or off, set to follow the toggle as in the inspector.</summary>
		private static Toggle PopUpToggle(string name, Transform parent, string textId, out ToggleState state)
		{
			Toggle toggle = SceneKit.Toggle(name, parent);
			toggle.image = toggle.gameObject.AddComponent<Image>();
			state = toggle.gameObject.AddComponent<ToggleState>();
			state.toggleImage = toggle.image;
			state.spriteOn = new Sprite { name = name + "On" };
			state.spriteOff = new Sprite { name = name + "Off" };
			toggle.onValueChanged.AddListener(state.SetState);
			PopUpLabel("lbl" + name, toggle.transform, textId);
			return toggle;
		}

		private static ScrollRect PopUpScroll(string name, Transform parent)
		{
			ScrollRect scroll = SceneKit.Ui<ScrollRect>(name, parent);
			scroll.content = SceneKit.Make(name + "Content", scroll.transform, typeof(RectTransform)).GetComponent<RectTransform>();
			return scroll;
		}
		#endregion PopUp parts
	}
}
