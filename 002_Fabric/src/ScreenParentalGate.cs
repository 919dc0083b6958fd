/*
 * Parental gate that shows a random code of numbersQty digits, written as English words, and asks
 * for it on a ten-digit keypad. Each keypress adds the digit to the entered list and the display.
 * When enough digits are entered they are compared in order: a match stores the success action and
 * closes, and a mismatch draws a new code. The success action runs from PopUpClosed after the base
 * close. Both the close button and the back action close without it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScreenParentalGate : BaseScreen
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
	
    private List<NUMBERS> numbersToEnter = new List<NUMBERS>();
    private List<NUMBERS> numbersEntered = new List<NUMBERS>();
    /// <summary>
    /// Code length, 3 by default; public so it can be set per instance.
    /// </summary>
    public int numbersQty = 3;

    protected override void OnReadingParameters(object data)
    {
        // Null data skips the base handler and leaves any earlier _data and _callback in place.
        if (data == null)
            return;        

        _data = (ParentalData)data;
        // Reset so an action stored on an earlier opening can't run when this one closes.
        _callback = null;
        base.OnReadingParameters(data);
    }

    protected override void OnPreparing()
    {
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
        // A closure per button binds its digit, so all ten route through EnterCode.
        return () =>
        {
            EnterCode(number);
        };
    }

    private void Bla()
    {
    }

    private void EnterCode(NUMBERS num)
    {
        numbersEntered.Add(num);
        // Digits are appended without separators: entering 4, 7 and 2 shows "472".
        txtNumbersEntered.text += GetNUMBERSInInt(num);

        // Example with the code Four-Seven-Two: after the third press the lists are compared; a
        // match closes with the action, and anything else replaces the code and clears the entry.
        if (numbersEntered.Count >= numbersQty)
        {
            if (IsCorrect())
            {
                //Correct - close menu
                CloseParental();
            }
            else
            {
                //Incorrect - shuffle code
                PrepareNumbers();
            }
        }
    }

    private bool IsCorrect()
    {
        int length = numbersToEnter.Count;
        for (int i = 0; i < length; i++)
        {
            // Order matters: the same digits in another order don't match.
            if (numbersEntered[i] != numbersToEnter[i])
                return false;
        }
        return true;
    }

    private void CloseParental()
    {
        // Only this path stores the action; JustClose on its own leaves _callback null, so nothing
        // runs.
        _callback = _data.parentalCallback;
        JustClose();
    }

    private void JustClose()
    {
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
        // Clears both lists and the entered text, so each new code starts from an empty entry.
        numbersToEnter.Clear();
        numbersEntered.Clear();
        txtNumbersEntered.text = string.Empty;
        string txtNum = string.Empty;
        for (int i = 0; i < numbersQty; i++)
        {
            NUMBERS number;
            txtNum += GetNumberInString(out number);
            // Separators go only between words, for example "Two-Nine-Zero" for three digits.
            if (i < numbersQty - 1)
            {
                txtNum += "-";
            }
            numbersToEnter.Add(number);
        }
        txtNumbersToEnter.text = txtNum;
    }

    protected override void OnBack()
    {
        // The back action closes the same way as btnClose, without storing the success action.
        ClosePopUp();
        base.OnBack();
    }

    private string GetNumberInString(out NUMBERS num)
    {
        Array values = Enum.GetValues(typeof(NUMBERS));
        // The int overload of Random.Range excludes the upper bound, giving indexes 0..9 over the
        // ten members; digits are drawn independently and can repeat.
        NUMBERS randomNumber = (NUMBERS)values.GetValue(UnityEngine.Random.Range(0, values.Length));
        string number = string.Empty;
        // Words here are fixed English strings rather than localized text.
        switch (randomNumber)
        {
            case NUMBERS.ZERO:
                number = "Zero";
                num = NUMBERS.ZERO;
                break;
            case NUMBERS.ONE:
                number = "One";
                num = NUMBERS.ONE;
                break;
            case NUMBERS.TWO:
                number = "Two";
                num = NUMBERS.TWO;
                break;
            case NUMBERS.THREE:
                number = "Three";
                num = NUMBERS.THREE;
                break;
            case NUMBERS.FOUR:
                number = "Four";
                num = NUMBERS.FOUR;
                break;
            case NUMBERS.FIVE:
                number = "Five";
                num = NUMBERS.FIVE;
                break;
            case NUMBERS.SIX:
                number = "Six";
                num = NUMBERS.SIX;
                break;
            case NUMBERS.SEVEN:
                number = "Seven";
                num = NUMBERS.SEVEN;
                break;
            case NUMBERS.EIGHT:
                number = "Eight";
                num = NUMBERS.EIGHT;
                break;
            case NUMBERS.NINE:
                number = "Nine";
                num = NUMBERS.NINE;
                break;
            default:
                number = "Zero";
                num = NUMBERS.ZERO;
                break;
        }

        return number;
    }

    /// <summary>
    /// Maps a member to the digit shown in the entered text; for example, NINE gives 9.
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
