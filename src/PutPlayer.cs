/*
 * Sets up a player's deck when its networked object starts. Start finds the scene's managers by
 * object name and marks the local player as 0 or 1 from the room client index. It then builds card
 * instances in cardManager.cardList from the player's saved card numbers and, on player 0, sends
 * each number through a server command into cardManager.CardNumbers2. When added goes false, as it
 * does once a player other than 0 sees 48 numbers in CardNumbers2, Update keeps the first half and
 * builds cardList2 from it.
 */
using Mirror;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class PutPlayer : NetworkBehaviour
{
    
    public GameObject cardContainer;

    public GameObject kurwaWszystko;

    public GameObject fikumiku;

    public bool added = true;

    public SyncList<int> CardListaSendPlsArab = new SyncList<int>();

    public CardNumbersListy cN;
    
    
    public GameManager gM;

    public Players player;

    

    public NetworkRoomManager nM;

    public CardManager cardManager;

    public int playerNumber;

    public int cardNumver;

    public int NumberToSend;

    public int HostCardCountSave;

    public Rounds Rundki;

    public void Start()
    {
        // GameObject.Find needs these exact object names; a missing one returns null and the
        // following GetComponent call throws.
        Rundki = GameObject.Find("counterSpace").GetComponent<Rounds>();
        gM = GameObject.Find("GameManager").GetComponent<GameManager>();
        nM = GameObject.Find("NetworkManager").GetComponent<NetworkRoomManager>();
        cardManager = GameObject.Find("cardManager").GetComponent<CardManager>();

        playerNumber = nM.clientIndex;

        cardManager.CardNumbers = player.PlayerCardLIst;
        
        gM.Player = player;


        // Client index 0 becomes player 0 and every other index player 1, the values Movement
        // compares with WhichTurnIsIt.
        if(playerNumber == 0)
        {
            gM.WitchPlayerYouAre = 0;
        }
        else
        {
            gM.WitchPlayerYouAre = 1;
        }




        cardManager.CardNumbers = player.PlayerCardLIst; // card numbery z saved card liost


        player.mana = 20;

    

        for (int i = 0; i < cardManager.CardNumbers.Count; i++) // clienty MNOOOOŻĄ
        {
            // Card numbers are 1-based: number 1 instantiates WholeCardList[0].
            cardManager.cardList.Add(Instantiate(cardManager.WholeCardList[cardManager.CardNumbers[i] - 1]));
        }

        // Trims cardList to CardNumbers.Count from its end: 3 earlier entries plus 10 new give 13,
        // and the last 3 added are removed.
        if (cardManager.CardNumbers.Count < cardManager.cardList.Count)
        {
            int usunlis = cardManager.cardList.Count - cardManager.CardNumbers.Count;

            for (int i = 0; i < usunlis; i++)
            {
                cardManager.cardList.RemoveAt(cardManager.cardList.Count - 1);
            }
        }

        cardManager.cardList.Add(cardManager.WholeCardList[44]);

        // Only player 0 sends its numbers, one command per card.
        if (playerNumber == 0)
        {
            for (int i = 0; i < cardManager.CardNumbers.Count; i++)
            {
                sendFromClient(cardManager.CardNumbers[i]);
            }
        }

        Rundki.Gracz = player;
        Rundki.NieZadziala = true;
    }

    public void Update()
    {

        if (playerNumber > 0  && cardManager.CardNumbers2.Count ==48)
        {
            added= false;
        }
        
    
  

        if (!added )
        {
            added = true;
            // Keeps the first half: of 48 numbers, the last 24 are removed and the other 24
            // instantiated.
            int ListaDoZabrania = cardManager.CardNumbers2.Count / 2;
            if (ListaDoZabrania > 0)
            {
                for (int i = 0; i < ListaDoZabrania; i++)
                {
                    cardManager.CardNumbers2.RemoveAt(cardManager.CardNumbers2.Count - 1);
                }


                for (int i = 0; i < cardManager.CardNumbers2.Count; i++)
                {
                    if (!IsKnownCardNumber(cardManager.CardNumbers2[i]))
                    {
                        continue;
                    }
                    cardManager.cardList2.Add(Instantiate(cardManager.WholeCardList[cardManager.CardNumbers2[i] - 1]));
                }

                cardManager.cardList2.Add(cardManager.WholeCardList[45]);
            }

            
        }





    }

    /// <summary>
    /// Mirror runs this on the server; ignoreAuthority lets any client call it.
    /// </summary>
    [Command(ignoreAuthority = true)]
    public void CmdsendBool(bool i)
    {
        added = i;
    }

    [Command(ignoreAuthority = true)]
    public void CmdsendInt(int i)
    {
        if (!IsKnownCardNumber(i))
        {
            return;
        }
        cardManager.CardNumbers2.Add(i);
    }

    private bool IsKnownCardNumber(int number)
    {
        // Accepts 1..Count, the numbers whose number-1 index lies inside WholeCardList.
        return number >= 1 && number <= cardManager.WholeCardList.Count;
    }

    public void sendFromClient(int i)
    {
        CmdsendInt(i);
    }
}
