/*
 * Fills the Text component on the same object with the localized string for textId, then renames
 * that GameObject after the result. Start finds the Text if none is assigned and localizes once.
 * Localize(lang) instead updates every LocalizedText in the scene for the given language.
 */
using UnityEngine;
using UnityEngine.UI;


[ExecuteInEditMode]
public class LocalizedText : MonoBehaviour
{

    [HideInInspector]
    public Text text;
    [SerializeField, HideInInspector]
    public int textIdIndex;
    [HideInInspector, SerializeField]
    public string textId = string.Empty;


    void Start()
    {
        if (text == null)
        {
            text = GetComponent<Text>();
        }

        if (text != null)
        {
            Localize();
        }
        else
        {
            DebugUtils.LogError("There is no Text Component in this GameObject. Please be sure that you are trying to localize a Text(UI) component.");
        }

    }

    public void UpdateText()
    {
        Localize();
    }

    public void Localize()
    {
        if (text == null)
        {
            DebugUtils.LogError("There is no Text Component in this GameObject. Please be sure that you are trying to localize a Text(UI) component.");
            return;
        }
        text.text = GameController.Instance.Localization.GetText(textId);
        // Setting a component's name renames its GameObject, so the object name follows the shown
        // text, such as txt_Play.
        text.name = "txt_" + text.text;
    }

    public void Localize(string lang)
    {
        LocalizedText[] arrayLocalizeText = FindObjectsOfType<LocalizedText>();
        for (int i = 0; i < arrayLocalizeText.Length; i++)
        {
            arrayLocalizeText[i].text.text = GameController.Instance.Localization.GetText(arrayLocalizeText[i].textId, lang);
            // Here the GameObject is named after textId, not after the translated text as in
            // Localize().
            arrayLocalizeText[i].name = "txt_" + arrayLocalizeText[i].textId;
        }
    }
}
