/*
 * Holds the action that a parental gate runs after a correct code.
 */
using System;
using UnityEngine;

public class ParentalData
{
    public Action parentalCallback;

    public ParentalData(Action pCallback)
    {
        this.parentalCallback = pCallback;
    }
}
