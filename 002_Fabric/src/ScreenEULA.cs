/*
 * Shows a multi-page agreement text, loading one page at a time from Resources: an iOS folder on
 * iPhone and a Google folder on every other platform. Pages are numbered from 0, and the current
 * number lives in index. The next and previous buttons are shown only when a text asset for
 * index+1 or index-1 actually loads. Paging resets the scroll view, refreshes the buttons and
 * swaps in the new page's text, and closing clears the text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ScreenEULA : BaseScreen
{
    public ScrollRect scrollRect;
    /// <summary>
    /// Current page number; it is reset to 0 each time the screen is prepared.
    /// </summary>
    public int index;
    public Text mainText;
    public Button btnBack;
    public Button btnNextPage;
    public Button btnPrevPage;

    protected override void OnReadingParameters(object data)
    {
        base.OnReadingParameters(data);
    }

    protected override void OnPreparing()
    {
        this.index = 0;
        this.mainText.text = this.GetText(this.index);
        this.CheckButtons();
        base.OnPreparing();
    }

    protected override void OnRegisteringButtons()
    {
        this.RegisterButton(this.btnNextPage, new Action(this.NextPage));
        this.RegisterButton(this.btnPrevPage, new Action(this.PrevPage));
        this.RegisterButton(this.btnBack, new Action(this.ClosePopUp));
        base.OnRegisteringButtons();
    }

    protected override void OnReady()
    {
        base.OnReady();
    }

    private void NextPage()
    {
        this.index++;
        // Scroll offset and momentum are zeroed so the new page doesn't keep the previous page's
        // position or go on drifting.
        this.scrollRect.content.anchoredPosition = Vector2.zero;
        this.scrollRect.velocity = Vector2.zero;
        this.CheckButtons();
        this.mainText.text = this.GetText(this.index);
    }

    private void PrevPage()
    {
        this.index--;
        this.scrollRect.content.anchoredPosition = Vector2.zero;
        this.scrollRect.velocity = Vector2.zero;
        this.CheckButtons();
        this.mainText.text = this.GetText(this.index);
    }

    private void CheckButtons()
    {
        this.btnNextPage.gameObject.SetActive(this.NextExist());
        this.btnPrevPage.gameObject.SetActive(this.PrevExist());
    }

    /// <summary>
    /// Probes for the following page by trying to load it; for example, at index 2 on Android it
    /// loads "EULA/Google/googleEULA_3" and reports whether that asset exists.
    /// </summary>
    private bool NextExist()
    {
        string path = string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            path = "EULA/Google/googleEULA_" + (this.index + 1).ToString();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            path = "EULA/iOS/iosEULA_" + (this.index + 1).ToString();
        }
        else
        {
            path = "EULA/Google/googleEULA_" + (this.index + 1).ToString();
        }
        TextAsset textAsset = Resources.Load(path) as TextAsset;
        return !(textAsset == null);
    }

    /// <summary>
    /// At index 0 this asks for page -1, a path ending in "_-1", so the previous button stays
    /// hidden on the first page unless such an asset exists.
    /// </summary>
    private bool PrevExist()
    {
        string path = string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            path = "EULA/Google/googleEULA_" + (this.index - 1).ToString();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            path = "EULA/iOS/iosEULA_" + (this.index - 1).ToString();
        }
        else
        {
            path = "EULA/Google/googleEULA_" + (this.index - 1).ToString();
        }
        TextAsset textAsset = Resources.Load(path) as TextAsset;
        return !(textAsset == null);
    }

    /// <summary>
    /// Builds the same platform-dependent path as the probes and returns the asset's text; callers
    /// reach page 0 or pages that a probe has already found.
    /// </summary>
    private string GetText(int page)
    {
        string path = string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            path = "EULA/Google/googleEULA_" + page.ToString();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            path = "EULA/iOS/iosEULA_" + page.ToString();
        }
        else
        {
            path = "EULA/Google/googleEULA_" + page.ToString();
        }
        TextAsset textAsset = Resources.Load(path) as TextAsset;
        return textAsset.text;
    }

    protected override void PopUpClosed()
    {
        this.mainText.text = string.Empty;
        base.PopUpClosed();
    }
}
