/*
 * Parental gate that shows a random code of numbersQty digits (3 by default), written as localized
 * words, and asks for it on a ten-digit keypad. Each keypress adds to the entered list and the
 * display. Once numbersQty digits are entered they are compared in order: a match stores the
 * success action and closes, while a mismatch counts a failure and draws a new code. The success
 * action runs only after the base close in PopUpClosed. Every close logs the failure count and
 * plays a sound.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScreenParental : BaseScreen
{
    public Text txtNumbersToEnter;    
	public Text txtNumbersEntered;  
    public GameObject content;    
	
    public Button btnNum00;    
	public Button btnNum01;    
	public Button btnNum02;    
	public Button btnNum03;    
	public Button btnNum04;    
	public Button btnNum05;    
	public Button btnNum06;    
	public Button btnNum07;    
	public Button btnNum08;    
	public Button btnNum09;
	public Button btnClose;
	
    private ParentalData _data;
    private Action _callback;
	/// <summary>
	/// Wrong attempts since this opening; reset in OnPreparing and sent with the close analytics
	/// event.
	/// </summary>
	private int _wrongTimes;
	
    private List<NUMBERS> numbersToEnter = new List<NUMBERS>();
    private List<NUMBERS> numbersEntered = new List<NUMBERS>();
    /// <summary>
    /// Code length; because it is public it can be set per instance, and both PrepareNumbers and
    /// EnterCode follow it.
    /// </summary>
    public int numbersQty = 3;

    protected override void OnReadingParameters(object data)
    {
        // Null data returns before the base handler and leaves _data and _callback from any
        // earlier opening untouched.
        if (data == null)
            return;        

        _data = (ParentalData)data;
		// Cleared so a success action stored during a previous opening can't fire when this one
		// closes.
		_callback = null;
        base.OnReadingParameters(data);
    }

    protected override void OnPreparing()
    {
		_wrongTimes = 0;
        PrepareNumbers();
        base.OnPreparing();
    }

    protected override void OnRegisteringButtons()
    {
        RegisterButton(btnNum00, NumberMethod(NUMBERS.ZERO));
		RegisterButton(btnNum01, NumberMethod(NUMBERS.ONE));
		RegisterButton(btnNum02, NumberMethod(NUMBERS.TWO));
		RegisterButton(btnNum03, NumberMethod(NUMBERS.THREE));
		RegisterButton(btnNum04, NumberMethod(NUMBERS.FOUR));
		RegisterButton(btnNum05, NumberMethod(NUMBERS.FIVE));
		RegisterButton(btnNum06, NumberMethod(NUMBERS.SIX));
		RegisterButton(btnNum07, NumberMethod(NUMBERS.SEVEN));
		RegisterButton(btnNum08, NumberMethod(NUMBERS.EIGHT));
		RegisterButton(btnNum09, NumberMethod(NUMBERS.NINE));
        RegisterButton(btnClose, JustClose);
		base.OnRegisteringButtons();
    }

    private Action NumberMethod(NUMBERS number)
    {
        // Each button gets its own closure over its digit, so all ten share EnterCode.
        return () =>
        {
            EnterCode(number);
        };
    }

    protected override void OnReady()
    {
        base.OnReady();
    }

	protected override void OnOpening()
	{
		GameController.Instance.AudioManager.PlaySound(7, 1);
		base.OnOpening();
	}

    private void EnterCode(NUMBERS num)
    {
        numbersEntered.Add(num);
        // Example with the code Four-Seven-Two: pressing 4 and 7 shows "4-7-", and pressing 2
        // makes it "4-7-2" and triggers the check below.
        txtNumbersEntered.text += GetNUMBERSInInt(num);

        // Both outcomes end the attempt: success closes, and failure clears the entry through
        // PrepareNumbers.
        if (numbersEntered.Count >= numbersQty)
        {
            if (IsCorrect())
            {
                //Correct - close menu
				AnalyticsManager.Instance.LogCustomEvent("screen_parental_rightCaptcha", null);
                CloseParental();
            }
            else
            {
                //Incorrect - shuffle code
				_wrongTimes ++;
                // The wrong last digit has already been appended to the display, but
                // PrepareNumbers clears it at once together with drawing the new code.
                PrepareNumbers();
            }
        }
        else
        {
            txtNumbersEntered.text += "-";
        }
    }

    private bool IsCorrect()
    {
        // Compares position by position, so the same digits in another order fail.
        int length = numbersToEnter.Count;
        for (int i = 0; i < length; i++)
        {
            if (numbersEntered[i] != numbersToEnter[i])
                return false;
        }
        return true;
    }

    private void CloseParental()
    {
        // Only a correct code stores the action; closing with btnClose leaves _callback null.
        _callback = _data.parentalCallback;
        JustClose();
    }

    private void JustClose()
    {
		// This runs for btnClose and after a correct code alike, so the event carries the current
		// wrong-attempt count on both paths.
		Dictionary<string,string> iEvent = new Dictionary<string,string>();
		iEvent.Add("Qty", _wrongTimes.ToString());
		AnalyticsManager.Instance.LogCustomEvent("screen_parental_wrongCaptcha",iEvent);
		GameController.Instance.AudioManager.PlaySound(8, 1);
        ClosePopUp();
    }

    protected override void PopUpClosed()
    {
        base.PopUpClosed();
        if (_callback != null)
            _callback();
    }

    private void PrepareNumbers()
    {
        // Both lists and the entered text are reset, so a new code always starts with an empty
        // entry.
        numbersToEnter.Clear();
        numbersEntered.Clear();
        txtNumbersEntered.text = string.Empty;
        string txtNum = string.Empty;
        for (int i = 0; i < numbersQty; i++)
        {
            NUMBERS number;
            txtNum += GetNumberInString(out number);
            // Separators go only between words; with numbersQty 3 this builds "w1-w2-w3".
            if (i < numbersQty-1)
            {
                txtNum += "-";
            }
            numbersToEnter.Add(number);
        }
        txtNumbersToEnter.text = txtNum;
    }

    /// <summary>
    /// Turns a digit back into the number shown in the entered text; each member maps to its
    /// position, for example SEVEN gives 7.
    /// </summary>
    private int GetNUMBERSInInt(NUMBERS num)
    {
        int number = 0;
        switch (num)
        {
            case NUMBERS.ZERO:
                number = 0;
                break;
            case NUMBERS.ONE:
                number = 1;
                break;
            case NUMBERS.TWO:
                number = 2;
                break;
            case NUMBERS.THREE:
                number = 3;
                break;
            case NUMBERS.FOUR:
                number = 4;
                break;
            case NUMBERS.FIVE:
                number = 5;
                break;
            case NUMBERS.SIX:
                number = 6;
                break;
            case NUMBERS.SEVEN:
                number = 7;
                break;
            case NUMBERS.EIGHT:
                number = 8;
                break;
            case NUMBERS.NINE:
                number = 9;
                break;
            default:
                number = 1;
                break;
        }
        return number;
    }

    private string GetNumberInString(out NUMBERS num)
    {
        Array values = Enum.GetValues(typeof(NUMBERS));
        // Random.Range with int arguments excludes the upper bound, so the index covers all ten
        // values 0..9; digits are drawn independently and may repeat.
        NUMBERS randomNumber = (NUMBERS)values.GetValue(UnityEngine.Random.Range(0, values.Length));
        string number = string.Empty;
        switch (randomNumber)
        {
            case NUMBERS.ZERO:
                number = GameController.Instance.Localization.GetText("Zero");
                num = NUMBERS.ZERO;
                break;
            case NUMBERS.ONE:
                number = GameController.Instance.Localization.GetText("One");
                num = NUMBERS.ONE;
                break;
            case NUMBERS.TWO:
                number = GameController.Instance.Localization.GetText("Two");
                num = NUMBERS.TWO;
                break;
            case NUMBERS.THREE:
                number = GameController.Instance.Localization.GetText("Three");
                num = NUMBERS.THREE;
                break;
            case NUMBERS.FOUR:
                number = GameController.Instance.Localization.GetText("Four");
                num = NUMBERS.FOUR;
                break;
            case NUMBERS.FIVE:
                number = GameController.Instance.Localization.GetText("Five");
                num = NUMBERS.FIVE;
                break;
            case NUMBERS.SIX:
                number = GameController.Instance.Localization.GetText("Six");
                num = NUMBERS.SIX;
                break;
            case NUMBERS.SEVEN:
                number = GameController.Instance.Localization.GetText("Seven");
                num = NUMBERS.SEVEN;
                break;
            case NUMBERS.EIGHT:
                number = GameController.Instance.Localization.GetText("Eight");
                num = NUMBERS.EIGHT;
                break;
            case NUMBERS.NINE:
                number = GameController.Instance.Localization.GetText("Nine");
                num = NUMBERS.NINE;
                break;
            default:
                number = GameController.Instance.Localization.GetText("Zero");
                num = NUMBERS.ZERO;
                break;
        }
        return number;
    }

    
    /// <summary>
    /// Ten digits in ascending order, used by the keypad, the random draw and the int mapping.
    /// </summary>
    enum NUMBERS
    {
        ZERO,
        ONE,
        TWO,
        THREE,
        FOUR,
        FIVE,
        SIX,
        SEVEN,
        EIGHT,
        NINE
    }

}
