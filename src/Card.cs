/*
 * Asset type for one card, created from the Assets menu under Card/NewCard. CardSlot displays its
 * image, description, damage, armor and mana cost, and further fields tie it to a player, a slot
 * and a map position.
 */
using UnityEngine;
using UnityEngine.AI;

[CreateAssetMenu(fileName = "Card", menuName = "Card/NewCard")]
public class Card : ScriptableObject
{

    public int CardIndex;//numer karty

    public string Description;//opis jaka akcja jest robiona

    public int Damage;//dmg 
    public int armor;// armor
    public GameObject playerCharacter;
    public NavMeshAgent NavigatOne;

    public int witchPlayerYouAre;
    public int whichSlotYouOccupy;
    public int whichPlayerObjestAreYou;
    public Sprite CardImage;

    public int CardMovesLeft;
    public int UseMana;

    public int yourPlaceOnList;

    public Animator animation;

    public int placeOnCardOnMapList;

}
