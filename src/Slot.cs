using UnityEngine;

/// <summary>
/// To ten skrypt sluzy do tworzenia obiektu slot
/// </summary>

[CreateAssetMenu(fileName = "Slot", menuName = "Slots/NewCard")]
public class Slot : ScriptableObject
{
    /// <summary>
    /// Each asset comes from the Slots/NewCard menu and holds one card with its destination.
    /// </summary>
    public Card Character; // karta 
    public Transform destination; // punkt enda do ktorego musi dotrzec karta
    public int WhatSlotisIt; // ktory slot jest slotem dla ktorego gracza
}
