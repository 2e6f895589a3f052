/*
 * Keeps a row of CardSlot UI elements in step with the local hand's card list. Start collects the
 * slots under two parent objects. Every frame, Update blanks slots that have no card behind them
 * and recomputes which of the four card buttons can be pressed. The first time cardList holds at
 * least 24 cards, Update fills the slots from the front of the list. CardOnRightSlot compacts both
 * card lists by dropping null entries and redraws the slots from what remains.
 */
using System.Collections.Generic;
using UnityEngine;
using Mirror;
using UnityEngine.UI;

public class CardManager : NetworkBehaviour
{
    public List<Card> WholeCardList = new List<Card>();
    public List<int> CardNumbers = new List<int>();
    public List<int> CardNumbers2 = new List<int>();
    public List<Card> cardList = new List<Card>();
    public List<Card> cardList2 = new List<Card>();
    public bool Set;
    public GameObject parentOfCards;
    public CardSlot[] slots;
    public GameObject ParentOfCard1;
    public CardSlot[] slots1;
    public CardNumbersListy cNL;
    public bool addCard;
    public GameManager GM;
    public int case1;
    public int case2;

    public bool cardsWasAdded;
    public bool added;
    public bool added1;

    public int theSameShit;

    public bool[] isInteractible1 = new bool[4];
    public bool[] isInteractible2 = new bool[4];
    public bool theyAreDifferent = true;


    private void Start()
    {
        added = false;
        CardNumbers.Clear();
        cardList.Clear();
        cardsWasAdded = false;
        Set = false;

        // GetComponentsInChildren returns slots in hierarchy order, so slot i shows cardList[i].
        slots = parentOfCards.GetComponentsInChildren<CardSlot>();

        slots1 = ParentOfCard1.GetComponentsInChildren<CardSlot>();
    }

    public void Update()
    {

        slotLenghtControler();

        ButtonsInteractible();

        if (cardsWasAdded == false)
        {

            // Waits for at least 24 cards; setting cardsWasAdded stops this first fill from
            // running again on later frames.
            if (cardList.Count > 23)
            {

                for (int i = 0; i < slots.Length; i++)
                {
                    
                    slots[i].AddCard(cardList[i]);

                    cardsWasAdded = true;

                }

                

            }

        }

        
    }

    public void slotLenghtControler()
    {

        
        case1 = cardList.Count;
        

        // Slot blanking is done only for player 0, and only on slots; slots1 is not touched here.
        if (GM.WitchPlayerYouAre == 0)
        {
            if (cardList.Count <= 0)
            {

                for (int i = 0; i < slots.Length; i++)
                {

                    slots[i].EmptySlot();

                }
            }

            else
            {

                for (int i = 0; i < slots.Length; i++)
                {

                    // With at least as many cards as slots, a slot is blanked only when its card
                    // reference is null; in Unity, a destroyed asset also compares equal to null.
                    if (cardList.Count >= slots.Length)
                    {
                        if(cardList[i] == null)
                        {

                             slots[i].EmptySlot();

                        }
                        
                        
                    }

                    else
                    {

                        // With fewer cards than slots, the slots past the last card are blanked;
                        // e.g. 2 cards empties slots 3 and 2. This needs at least four slots.
                        switch (case1)
                        {
                            case 1:

                                slots[3].EmptySlot();

                                slots[2].EmptySlot();

                                slots[1].EmptySlot();

                                break;

                            case 2:

                                slots[3].EmptySlot();

                                slots[2].EmptySlot();

                                break;

                            case 3:

                                slots[3].EmptySlot();

                                break;

                        }

                    }


                    

                }

            }
        }
                               


    }


    public void CardOnRightSlot()
    {

        if (cardsWasAdded == true)
        {

                // After a removal at i, the next item shifts into position i, so i-- makes the
                // loop check that index again.
                for(int i = 0; i < cardList.Count; i++)
                {

                    if(cardList[i] == null)
                    {

                        cardList.Remove(cardList[i]);

                        i--;

                    }

                }

            for (int a = 0; a < cardList2.Count; a++)
            {

                if (cardList2[a] == null)
                {

                    cardList2.Remove(cardList2[a]);

                    a--;

                }

            }


            // With more cards than slots, only the first slots.Length cards are drawn. Otherwise
            // every card is drawn into the leading slots, and later slots keep their content until
            // slotLenghtControler blanks them.
            if (cardList.Count > slots.Length)
            {

                for (int i = 0; i < slots.Length; i++)
                {

                    slots[i].AddCard(cardList[i]);

                }

            }

            else
            {

                for (int i = 0; i < cardList.Count; i++)
                {

                    slots[i].AddCard(cardList[i]);

                }

            }

            

        }
        
    }

    /// <summary>
    /// Flags the four card buttons: index i is pressable only when cardList has a non-null entry
    /// there; e.g. 2 cards gives true, true, false, false.
    /// </summary>
    public void ButtonsInteractible()
    {

        if (cardList.Count >= isInteractible1.Length)
        {

            for (int i = 0; i < isInteractible1.Length; i++)
            {

                if(cardList[i] == null)
                {
                    isInteractible1[i] = false;
                }

                else
                {
                    isInteractible1[i] = true;
                }
                
            }

        }

        else
        {

            for (int i = 0; i < isInteractible1.Length; i++)
            {

                if (i >= cardList.Count)
                {
                    isInteractible1[i] = false;

                }

                else
                {
                    isInteractible1[i] = true;
                }
                    

            }



        }
    }

}
