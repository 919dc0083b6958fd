/*
 * Looks up translated strings by key in per-language dictionaries. The language comes from the
 * current user's settings in GameController unless one is passed in. Each lookup first gets the
 * language dictionary and throws when that language has none. It returns a placeholder text, or 0
 * for numbers, when only the key is missing. Some overloads fill {name} placeholders in the found
 * text, and others list the keys or languages or map a text back to its key.
 */
using System.Collections.Generic;
using UnityEngine;

public class Localization
{
    GameController gController;

    private Dictionary<string, Dictionary<string, string>> _dictionaries = new Dictionary<string, Dictionary<string, string>>();

    public Localization(Dictionary<string, string> esD, Dictionary<string, string> enD, Dictionary<string, string> ptD)
    {
        gController = GameController.Instance;
        _dictionaries = new Dictionary<string, Dictionary<string, string>>();
        // Six language codes are registered, and it, ge and fr point to the same dictionary object
        // passed in as ptD.
        _dictionaries.Add("es", esD);
        _dictionaries.Add("en", enD);//Engles
        _dictionaries.Add("pt", ptD);//Portugues
        _dictionaries.Add("it", ptD);//portugues
        _dictionaries.Add("ge", ptD);//portugues
        _dictionaries.Add("fr", ptD);//portugues

    }

    public Localization(Dictionary<string, Dictionary<string, string>> dictionaries)
    {
        gController = GameController.Instance;
        _dictionaries = new Dictionary<string, Dictionary<string, string>>();

        // Only the outer mapping is copied. The inner dictionaries are the caller's own objects,
        // so later changes to them show up here.
        foreach (KeyValuePair<string, Dictionary<string, string>> a in dictionaries)
        {
            _dictionaries.Add(a.Key, a.Value);
        }
    }


    public string GetText(string key)
    {
        Dictionary<string, string> temp = new Dictionary<string, string>();
        // TryGetValue sets temp to null when the language code is absent, replacing the empty
        // dictionary made above, and that null triggers the exception.
        _dictionaries.TryGetValue(gController.UserInfo.Language, out temp);
        if (temp == null)
        {
            throw new UnityException("Dictionary null.Check UserLanguage");
        }
        if (!temp.ContainsKey(key))
        {
            return "[TextNotFound]";
        }
        return temp[key];
    }

    public string GetText(string key, string lang)
    {
        Dictionary<string, string> temp = new Dictionary<string, string>();
        _dictionaries.TryGetValue(lang, out temp);
        if (temp == null)
        {
            throw new UnityException("Dictionary null.Check UserLanguage");
        }
        if (!temp.ContainsKey(key))
        {
            return "[TextNotFound]";
        }
        return temp[key];
    }

    public string GetText(string key, string toReplace, string val)
    {
        // Only this one placeholder is filled, at every place it occurs; "Hi {name}" with
        // toReplace "name" and val "Ana" becomes "Hi Ana".
        string toReplaceKey = "{" + toReplace + "}";
        Dictionary<string, string> temp = new Dictionary<string, string>();
        _dictionaries.TryGetValue(gController.UserInfo.Language, out temp);
        if (temp == null)
        {
            throw new UnityException("Dictionary null.Check UserLanguage");
        }
        if (!temp.ContainsKey(key))
        {
            return "[TextNotFound]";
        }
        string finalText = temp[key];
        return finalText.Replace(toReplaceKey, val);
    }

    public string GetText(string key, Dictionary<string, string> parameters)
    {
        Dictionary<string, string> temp = new Dictionary<string, string>();
        _dictionaries.TryGetValue(gController.UserInfo.Language, out temp);
        if (temp == null)
        {
            throw new UnityException("Dictionary null.Check UserLanguage");
        }
        if (!temp.ContainsKey(key))
        {
            return "[TextNotFound]";
        }
        string finalText = temp[key];
        // Placeholders are replaced in the order the parameters dictionary is enumerated, so a
        // value that itself contains a later {key} is replaced again.
        foreach (KeyValuePair<string, string> item in parameters)
        {
            finalText = finalText.Replace("{" + item.Key + "}", item.Value);
        }
        return finalText;
    }

    public int GetIntFromText(string key)
    {
        Dictionary<string, string> temp = new Dictionary<string, string>();
        _dictionaries.TryGetValue(gController.UserInfo.Language, out temp);
        if (temp == null)
        {
            throw new UnityException("Dictionary null.Check UserLanguage");
        }
        if (!temp.ContainsKey(key))
        {
            return 0;
        }
        // Convert.ToInt32 throws FormatException when the stored text is not a whole number.
        return System.Convert.ToInt32(temp[key]);
    }

    public string GetTextId(string text)
    {
        Dictionary<string, string> temp = new Dictionary<string, string>();
        _dictionaries.TryGetValue(gController.UserInfo.Language, out temp);
        if (temp == null)
        {
            throw new UnityException("Dictionary null.Check UserLanguage");
        }
        if (!temp.ContainsValue(text))
        {
            throw new UnityException("Dictionary doesnt contains text");
        }

        // Reverse lookup by linear scan; when several keys share the same text, the first one met
        // in enumeration order is returned.
        foreach (KeyValuePair<string, string> item in temp)
        {
            if (text == item.Value)
            {
                return item.Key;
            }
        }
        throw new UnityException("Key not found and need it");
    }

    public List<string> GetIds()
    {
        List<string> ids = new List<string>();
        Dictionary<string, string> temp = new Dictionary<string, string>();
        // The key list comes only from the es dictionary, so keys found only in other languages
        // are left out.
        _dictionaries.TryGetValue("es", out temp);

        foreach (KeyValuePair<string, string> item in temp)
        {
            ids.Add(item.Key);
        }
        return ids;
    }

    public List<string> GetAvailableLanguages()
    {
        List<string> availableLanguages = new List<string>();
        foreach (KeyValuePair<string, Dictionary<string, string>> item in _dictionaries)
        {
            availableLanguages.Add(item.Key);
        }
        return availableLanguages;
    }
}
