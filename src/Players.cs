/*
 * Asset holding a player's mana and card numbers, made from the Create menu.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Player", menuName = "Players/Newplayer")]
public class Players : ScriptableObject
{
   public int mana;
   public List<int> PlayerCardLIst = new List<int>();

}
