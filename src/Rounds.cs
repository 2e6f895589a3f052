/*
 * Runs the two-half turn cycle of a networked match through Mirror. Each frame Update counts down
 * a 90-second move timer, mirrors it on the slider, and shows Finiszer1 only to the player whose
 * half MoveCheck names. A half ends through Tunel, sent either by Update once time is out and
 * GM.MovesEnd() is true, or by the WaitAndCheck coroutine that PrzedTunelem starts. The server
 * then runs RpcEndRound on every client, which resets the timer and advances MoveCheck. Every
 * second advance completes a round, restores card moves and adds mana.
 */
using UnityEngine;
using UnityEngine.UI;
using Mirror;
using System.Collections.Generic;
using System.Collections;

public class Rounds : NetworkBehaviour
{
    [SyncVar]
    int Round;
    [SyncVar]
    float MoveTimer = 90;
    [SyncVar]
    public int MoveCheck;

    [SyncVar]
    int sekundy;
    int b;

    public Text RoundCounter;
    public GameObject WaitingForEndMoves;
    public Text Clocker;
    public Text manaCounter;
    [SyncVar]
    public float seconds;

    public List<Card> moves = new List<Card>();
    public bool NieZadziala;
    public GameManager GM;
    public GameObject Finiszer1;
    public CardManager cM;
    public bool ManaAdded;
    public FighterList fighters;
    public Players Gracz;
    public Slider timeSlider;
    public int EndMoves;
    public bool changeRound = true;
    public bool JR = true;
    public int finishedFights;


    public void Start()
    {
        timeSlider.maxValue = 90;
        timeSlider.value = 90;
        Round = 0;
        MoveCheck = 0;
        MoveTimer = 90;
        RoundCounter.text = Round.ToString();
        Finiszer1.SetActive(false);
        WaitingForEndMoves.SetActive(false);

    }

    public void Update()
    {
        MoveTimer -= Time.deltaTime;
        // Rounded to the nearest whole second, so 42.6 gives 43.
        seconds = Mathf.Round(MoveTimer);
        
        // The slider is held at zero because MoveTimer goes negative after expiry.
        if (MoveTimer <= 0)
        {
            timeSlider.value = 0;
        }
        else
        {
            timeSlider.value = MoveTimer;
        }

        // Tunel is sent only by a client whose Finiszer1 is showing, so only the player whose half
        // it is ends it on timeout.
        if (MoveTimer <= 0 && GM.MovesEnd())
        {
            if (Finiszer1.activeSelf == true)
            {
                // changeRound stops Tunel from being sent again on later frames until RpcEndRound
                // sets it back to true.
                if(changeRound == true)
                {
                    changeRound = false;
                    Tunel();
                }                
            }
        }
        else if (MoveTimer <= 0 && GM.MovesEnd() == false)
        {            
            // Stays visible until RpcEndRound hides it.
            WaitingForEndMoves.SetActive(true);
        }

        // Checked every frame, so the button follows MoveCheck as soon as RpcEndRound changes it.
        if (MoveCheck == 0)
        {
            GM.WhichTurnIsIt = 0;
            if (GM.WitchPlayerYouAre == 0)
            {                
                Finiszer1.SetActive(true);
            }
            else
            {
                Finiszer1.SetActive(false);
            }           
        }
        else if (MoveCheck == 1)
        {
            GM.WhichTurnIsIt = 1;
            if (GM.WitchPlayerYouAre >= 1)
            {
                Finiszer1.SetActive(true);
            }
            else
            {
                Finiszer1.SetActive(false);
            }
        }

        if (NieZadziala == true)
        {
            manaCounter.text = Gracz.mana.ToString();
        }

    }

    public void PrzedTunelem()
    {
        StartCoroutine(WaitAndCheck());       
    }

    /// <summary>
    /// ignoreAuthority lets any client send this to the server, which then calls RpcEndRound on all
    /// clients.
    /// </summary>
    [Command(ignoreAuthority =true)]
    public void Tunel()
    {        
        RpcEndRound();   
    }

    [ClientRpc]
    public void RpcEndRound()
    {
        changeRound = true;
        // A WaitAndCheck still waiting would end the next turn too.
        StopAllCoroutines();
        WaitingForEndMoves.SetActive(false);      
        Debug.Log("Jebac Mirrora kurwa jestem juz w ifie");
        Finiszer1.SetActive(false);
        Finiszer1.GetComponent<Button>().interactable = true;
        finishedFights = 0;
        MoveTimer = 90;
        // Going from 0 to 1 hands the half to the second player; going from 1 to 2 completes the
        // round and wraps back to 0.
        MoveCheck++;
        if (MoveCheck == 2)
        {          
            Round++;
            RoundCounter.text = Round.ToString();
            MoveCheck = 0;

            // Every card in both map lists gets one move again for the new round.
            for (int i = 0; i < GM.CardOnMap1.Count; i++)
            {
                GM.CardOnMap1[i].CardMovesLeft = 1;
            }

            for (int j = 0; j < GM.CardOnMap2.Count; j++)
            {
                GM.CardOnMap2[j].CardMovesLeft = 1;
            }

            // The mana gain grows with the round: when Round becomes 3, Gracz gains 13.
            Gracz.mana = Gracz.mana + (Round + 10);

            RoundCounter.text = Round.ToString();
        }
        cM.CardOnRightSlot();
        ClearFightersList();
        Debug.Log("Wywalam metode w kosmos");
    }

    /// <summary>
    /// Destroyed fighters read as null, so the current lists are cleared on clients only when every
    /// entry is null: 3 nulls out of 3 clear them, 2 out of 3 do not.
    /// </summary>
    [Command(ignoreAuthority =true)]
    public void CmdClearFS()
    {
        if (fighters.currentCharacters.Count > 0)
        {
            finishedFights = 0;
            for (int i = 0; i < fighters.currentCharacters.Count; i++)
            {
                if (fighters.currentCharacters[i] == null)
                {
                    finishedFights++;
                }
            }
            if (fighters.currentCharacters.Count == finishedFights)
            {
                RpcClearFS();
            }
        }

        if (fighters.changingSlotCharacters.Count > 0)
        {
            for (int i = 0; i < fighters.changingSlotCharacters.Count; i++)
            {
                if (fighters.changingSlotCharacters[i] == null)
                {
                    fighters.changingSlotCharacters.Remove(fighters.changingSlotCharacters[i]);
                    // Stepping back re-checks this index, because Remove shifts the later items
                    // left.
                    i--;
                }
            }
        }
    }

    [ClientRpc]
    public void RpcClearFS()
    {
        fighters.currentCharacters.Clear();
        fighters.currentEnemys.Clear();        
    }

    /// <summary>
    /// Runs locally on each client at every half end, with no network call.
    /// </summary>
    public void ClearFightersList()
    {
        GM.currentSlot = null;
        fighters.currentCharacters.Clear();
        fighters.currentEnemys.Clear();
        fighters.wasFight.Clear();
        fighters.playerObject.Clear();
    }

    /// <summary>
    /// Each pass shows the waiting panel, disables the button and asks the server to prune the
    /// fighter lists, then waits a second and a frame before checking again. If moves are already
    /// done at the first check, Tunel is sent at once.
    /// </summary>
    IEnumerator WaitAndCheck()
    {
        while (GM.MovesEnd() == false)
        {
            WaitingForEndMoves.SetActive(true);
            Finiszer1.GetComponent<Button>().interactable = false;
            CmdClearFS();
            yield return new WaitForSeconds(1);
            yield return null;
            Debug.Log("Kurtyna Spadla z rowerka ;(");
        }


        Debug.Log("Lecim do tunelu");
        Tunel();        
        StopCoroutine(WaitAndCheck());
    }   
}
