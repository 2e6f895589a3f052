/*
 * Networked holder for the two players' card number lists, their Players objects and the
 * CardManager; it has no logic.
 */
using System.Collections.Generic;
using UnityEngine;
using Mirror;

public class CardNumbersListy : NetworkBehaviour
{
    public List<int> player1Numbers = new List<int>();
    public List<int> player2Numbers = new List<int>();

    public Players player1;
    public Players player2;

    public CardManager cM;

    public bool added;

}
