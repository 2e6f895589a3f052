/*
 * Runs a two-player networked card battle on a board of slots, using Mirror for server Commands
 * and ClientRpcs. Players click slots through whatToDo to place cards from the CardManager hand,
 * move their NavMeshAgent characters or pick targets. The player-0 branch mirrors every choice to
 * the server's second set of selections (currentSlot2, LastSlot2, currentCharter2, currentEnemy2),
 * and changes reach the other peers through Rpcs. Each peer keeps its own board lists: CardOnMap1
 * gets the cards it places itself and CardOnMap2 the cards reported from the other side, each
 * addressed by placeOnCardOnMapList. Update first finds the spawned slot and character-list
 * objects, then every frame runs Fight, CharactersRunningAnimation and MovesEnd.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mirror;
using UnityEngine.AI;
using UnityEngine.Events;

public class GameManager : NetworkBehaviour
{
    /// <summary>
    /// Copied from NetworkServer.active on every Update.
    /// </summary>
    public bool serverActive = false;
    /// <summary>
    /// Set by RpcSetTrue once the server has spawned the slot and character-list objects; together
    /// with nwm it gates the one-time lookup in Update.
    /// </summary>
    public bool slotAndOtherShitSpawned = false;
    /// <summary>
    /// Stays true until Update has looked up FS and AC by name once, after which it is false for
    /// good.
    /// </summary>
    public bool nwm = true;
    /// <summary>
    /// Start sets this to -1, and every CmdSetCharter1 call adds one, whether or not a card is
    /// placed.
    /// </summary>
    public int iloscKart;
    /// <summary>
    /// Hand index of the card being placed; Start sets it to 24, and the CharterListCount setters
    /// read it to choose the hand entry to bind and clear.
    /// </summary>
    public int intCardList;
    public GameObject parentOfDestinations;
    public GameObject FuckingSlotsPref;
    public GameObject FindedNetworkManager;
    public GameObject playersContainer;
    public GameObject ActiveCharactersPref;
    public GameObject SpawnedSlots;
    public GameObject SpawnedCharterList;
    /// <summary>
    /// Filled in Start from parentOfDestinations.GetComponentsInChildren, so the parent's own
    /// transform is entry 0.
    /// </summary>
    public Transform[] destination;
    public Transform instantiateParent;
    public Button yourCard;
    public FuckingSlots FS;
    /// <summary>
    /// Slots this peer selected its own character from; a move reads only the last entry, and that
    /// slot is the one emptied.
    /// </summary>
    public List<Slot> LastSlot = new List<Slot>();
    /// <summary>
    /// Server-side twin of LastSlot, filled by CmdSetLastSlot and read by CmdCharterDestionation.
    /// </summary>
    public List<Slot> LastSlot2 = new List<Slot>();
    /// <summary>
    /// Local selection of this peer's own character; whatToDo treats a non-null value as "a
    /// character is in hand" and so reads the next empty-slot click as a move.
    /// </summary>
    public Card currentCharter;
    /// <summary>
    /// Server copy of the player-0 selection, chosen by CmdSetCurrentCharter2.
    /// </summary>
    public Card currentCharter2;
    /// <summary>
    /// Local target chosen by clicking an opposing character; GotoEnemy queues it as the enemy of
    /// currentCharter.
    /// </summary>
    public Card currentEnemy;
    /// <summary>
    /// Server copy of the target, set by CmdSetCurrentEnemy2 from CardOnMap1.
    /// </summary>
    public Card currentEnemy2;
    /// <summary>
    /// Empty slot picked for placing a card; Update clears it on every frame where it is not this
    /// peer's turn, which blocks CmdSetCharter1.
    /// </summary>
    public Slot currentSlot;
    public Slot currentSlot2;
    /// <summary>
    /// A card's index here is stored in its placeOnCardOnMapList, and the Rpcs pass that index so
    /// other peers can find the same card in their own lists.
    /// </summary>
    public List<Card> CardOnMap1 = new List<Card>();
    public List<Card> CardOnMap2 = new List<Card>();
    public CardManager cM;
    public Players Player;
    /// <summary>
    /// 0 or 1; Update derives it from playerNumber, and most branches use it to decide which list
    /// is this peer's own.
    /// </summary>
    public int WitchPlayerYouAre;
    public ShowInfoOfCard ShowInfo;
    public bool wasFight = false;
    public FighterList fighters;
    public Transform player1CharacterFaceTo;
    public Transform player2CharacterFaceTo;
    public NetworkManagerHUD NetworkMenagerGUI;
    private int charterListCount;
    private int charterListCount2;
    public int playerNumber;
    public NetworkRoomManager nM;
    public ActiveCharactersScript AC;
    public int TakaTamZmiennaDoPetli = 0;
    public int TakaTamZmiennaDoPetli2 = 0;
    /// <summary>
    /// Compared with WitchPlayerYouAre: placing, moving and queueing fights only happen when the
    /// two match.
    /// </summary>
    public int WhichTurnIsIt = 0;
    /// <summary>
    /// Written by RpcYaOrNah; whatToDo only moves a character while this is false.
    /// </summary>
    public bool CzyOstatniaKartaJestTakaSama = false;
    /// <summary>
    /// A plain public flag; nothing in this class reads or writes it.
    /// </summary>
    public bool CharacterWasAddedToList = false;
    /// <summary>
    /// Set true at the end of RpcSpawnStartOnClient, after both starting cards are on the board.
    /// </summary>
    public bool ZajebistaCzarnaKawa = false;
    private int checkThisShit;
    private int respKurwa;


    /// <summary>
    /// Fight adds one to this after an exchange in which the attacker is still alive with the
    /// target alive too, or in which the attacker died. On peers with WitchPlayerYouAre above 0,
    /// the setter then sweeps both board lists. Dead CardOnMap1 cards lose their objects in the "2"
    /// character lists, dead CardOnMap2 cards lose theirs in the unnumbered lists, and their slots
    /// are cleared on every client. The cards stay in the lists, so any later sweep finds them
    /// again.
    /// </summary>
    public int checkedShit
    {
        get{ return checkThisShit;}
        set{
            checkThisShit = value;
            if(WitchPlayerYouAre>0){
                for(int i = 0; i<CardOnMap1.Count; i++){
                    if(CardOnMap1[i].armor<=0){
                        Destroy(AC.ActiveCharacterList2[CardOnMap1[i].whichPlayerObjestAreYou]);
                        Destroy(AC.ActiveCharacterSyncList2[CardOnMap1[i].whichPlayerObjestAreYou]);
                        RpcSlotCharterDelete(CardOnMap1[i].whichSlotYouOccupy);
                    }
                }
                for(int i = 0; i<CardOnMap2.Count; i++){
                    if(CardOnMap2[i].armor<=0){
                        Destroy(AC.ActiveCharacterList[CardOnMap2[i].whichPlayerObjestAreYou]);
                        Destroy(AC.ActiveCharacterSyncList[CardOnMap2[i].whichPlayerObjestAreYou]);
                        RpcSlotCharterDelete(CardOnMap2[i].whichSlotYouOccupy);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Assigning any value sends CmdTurnThisON, which makes every client run RpcSpawnStartOnClient;
    /// the stored number is only given back by the getter.
    /// </summary>
    public int RespKurwaa
    {
        get {return respKurwa;}
        set{
            Debug.Log("ta kurwa fajnie");
            respKurwa = value;
            CmdTurnThisON();
        }
    }

    /// <summary>
    /// The setter binds the newest ActiveCharacterList object to hand card intCardList. It copies
    /// that object's NavMeshAgent and Animator and records the object index; with 3 objects,
    /// whichPlayerObjestAreYou becomes 2. The hand entry is cleared only after the copying, because
    /// the three writes read it, and the server is then asked to do the same for cardList2.
    /// </summary>
    public int CharterListCount
    {
        get { return charterListCount; }
        set{
            charterListCount = value;
            cM.cardList[intCardList].NavigatOne = AC.ActiveCharacterList[AC.ActiveCharacterList.Count-1].GetComponent<NavMeshAgent>();
            cM.cardList[intCardList].animation = AC.ActiveCharacterList[AC.ActiveCharacterList.Count-1].GetComponent<Animator>();
            cM.cardList[intCardList].whichPlayerObjestAreYou = AC.ActiveCharacterList.Count-1;
            cM.cardList[intCardList] = null;
            CmdSetNavMeshiwgl(intCardList);
        }
    }

    /// <summary>
    /// Same binding as CharterListCount, but from ActiveCharacterList2 and without a server call.
    /// </summary>
    public int CharterListCount2
    {
        get { return charterListCount2; }
        set{
            charterListCount2 = value;
            cM.cardList[intCardList].whichPlayerObjestAreYou = AC.ActiveCharacterList2.Count-1;
            cM.cardList[intCardList].NavigatOne = AC.ActiveCharacterList2[AC.ActiveCharacterList2.Count-1].GetComponent<NavMeshAgent>();
            cM.cardList[intCardList].animation = AC.ActiveCharacterList2[AC.ActiveCharacterList2.Count-1].GetComponent<Animator>();
            cM.cardList[intCardList] = null;
        }
    }

    /// <summary>
    /// False for a null list, a negative index or one at or past Count; a list of 5 accepts 0 to 4
    /// and rejects 5.
    /// </summary>
    private static bool IsValidIndex<T>(IList<T> list, int index)
    {
        return list != null && index >= 0 && index < list.Count;
    }

    /// <summary>
    /// On the server it binds the newest ActiveCharacterList object's agent and animator to
    /// cardList2[i], then nulls that entry. A bad index or an already-null entry returns at once,
    /// so a second call with the same i does nothing.
    /// </summary>
    [Command(ignoreAuthority = true)]
    public void CmdSetNavMeshiwgl(int i)
    {
        if(!IsValidIndex(cM.cardList2, i) || cM.cardList2[i] == null){
            return;
        }
        cM.cardList2[i].NavigatOne = AC.ActiveCharacterList[AC.ActiveCharacterList.Count-1].GetComponent<NavMeshAgent>();
        cM.cardList2[i].animation = AC.ActiveCharacterList[AC.ActiveCharacterList.Count-1].GetComponent<Animator>();
        cM.cardList2[i] = null;
    }

    // Start is called before the first frame update
    public void Start()
    {   
        // Needs a scene object named "NetworkManager" with a NetworkManagerHUD; the HUD is hidden
        // once the game scene runs.
        FindedNetworkManager = GameObject.Find("NetworkManager");
        NetworkMenagerGUI = FindedNetworkManager.GetComponent<NetworkManagerHUD>();
        NetworkMenagerGUI.showGUI = false;
        wasFight = false;
        iloscKart = -1;
        intCardList = 24;
        // Slot targets come from this parent's child transforms.
        destination = parentOfDestinations.GetComponentsInChildren<Transform>();
        // Server only. The spawn has to come first, since FS and AC are read from the objects it
        // creates; RpcSetTrue then tells clients they can look those objects up by name.
        if (NetworkServer.active){
            CmdspawnStartShit();
            FS = SpawnedSlots.GetComponent<FuckingSlots>();
            AC = SpawnedCharterList.GetComponent<ActiveCharactersScript>();
            RpcSetTrue();
            }
    }

    /// <summary>
    /// Instantiates the slot board and the active-character list and spawns both to clients. Unity
    /// names instances with a "(Clone)" suffix, and that is the name Update searches for.
    /// </summary>
    [Command(ignoreAuthority = true)]
    public void CmdspawnStartShit()
    {
        SpawnedSlots = Instantiate(FuckingSlotsPref);
        SpawnedCharterList = Instantiate(ActiveCharactersPref);
        NetworkServer.Spawn(SpawnedSlots);
        NetworkServer.Spawn(SpawnedCharterList);
    }

    [Command(ignoreAuthority = true)]
    public void CmdTurnThisON()
    {
        RpcSpawnStartOnClient();
    }

    /// <summary>
    /// Seeds the board with one starting card per side: WholeCardList[44] is marked player 1 and
    /// [45] player 0. The server puts 44 in CardOnMap1 and 45 in CardOnMap2, other peers the
    /// reverse, so slot 18 holds card 45 and slot 19 card 44 on every peer. Both cards get object
    /// index 0, since each is the first entry in its character list.
    /// </summary>
    [ClientRpc]
    public void RpcSpawnStartOnClient(){
        Debug.Log("Jebac Hamachi");
        cM.WholeCardList[44].witchPlayerYouAre = 1;
        cM.WholeCardList[45].witchPlayerYouAre = 0;
        if(NetworkServer.active)
        {
            Debug.Log("ta kurwa zajebiscie");
            CardOnMap2.Add(cM.WholeCardList[45]);
            CardOnMap1.Add(cM.WholeCardList[44]);
            // Called after both lists are filled, because CmdSpawnBoss reads CardOnMap1[0] and
            // CardOnMap2[0].
            CmdSpawnBoss();
            FS.slots[18].Character = CardOnMap2[0];
            FS.slots[19].Character = CardOnMap1[0];
            CardOnMap1[0].whichPlayerObjestAreYou = 0;
            CardOnMap2[0].whichPlayerObjestAreYou = 0;
        }else{
            Debug.Log("Niewiem, ale nei dziala");
            CardOnMap1.Add(cM.WholeCardList[45]);
            CardOnMap2.Add(cM.WholeCardList[44]);
            CardOnMap1[0].whichPlayerObjestAreYou = 0;
            CardOnMap2[0].whichPlayerObjestAreYou = 0;
            FS.slots[18].Character = CardOnMap1[0];
            FS.slots[19].Character = CardOnMap2[0];
        }
        ZajebistaCzarnaKawa = true;
    }

    /// <summary>
    /// Spawns the starting characters at the positions of slots 18 and 19. The CardOnMap1 character
    /// goes into ActiveCharacterSyncList2 and the CardOnMap2 character into
    /// ActiveCharacterSyncList, which matches the object index 0 the caller sets only while those
    /// lists start out empty.
    /// </summary>
    [Command(ignoreAuthority = true)]
    public void CmdSpawnBoss(){
        GameObject o2 = Instantiate(CardOnMap2[0].playerCharacter, FS.slots[18].destination.position, Quaternion.identity);
        GameObject o1 = Instantiate(CardOnMap1[0].playerCharacter, FS.slots[19].destination.position, Quaternion.identity);
        AC.ActiveCharacterSyncList2.Add(o1);
        AC.ActiveCharacterSyncList.Add(o2);
        NetworkServer.Spawn(o2);
        NetworkServer.Spawn(o1);
        Debug.Log("mojstary");
    }

    /// <summary>
    /// Lets clients know the board objects exist; Update then does the lookup.
    /// </summary>
    [ClientRpc]
    public void RpcSetTrue(){
        slotAndOtherShitSpawned = true;
    }

    // Update is called once per frame
    public void Update()
    {
        // Runs once, on the first frame after RpcSetTrue, and on the server it replaces the
        // references set in Start with the objects found by name.
        if(nwm == true && slotAndOtherShitSpawned == true){
            FS = GameObject.Find("FuckingSlots(Clone)").GetComponent<FuckingSlots>();
            AC = GameObject.Find("ActiveCharactersOnMap(Clone)").GetComponent<ActiveCharactersScript>();
            nwm = false;
        }
        if(NetworkServer.active)
        {
            serverActive = true;
        }else
        {
            serverActive = false;
        }
        // Reads playerNumber before it is refreshed below, so the side follows the room manager's
        // clientIndex one frame late; clientIndex 2 gives WitchPlayerYouAre 1 on the next frame,
        // and 0 or 1 give 0.
        if(playerNumber<=1)
        {
            WitchPlayerYouAre = 0;
        }else
        {
            WitchPlayerYouAre = 1;
        }

        // The NetworkManager is looked up by name on every frame.
        nM = GameObject.Find("NetworkManager").GetComponent<NetworkRoomManager>();
        playerNumber = nM.clientIndex;
        if(WitchPlayerYouAre != WhichTurnIsIt)
        {
            currentSlot = null;
        }
        // Fight resolves queued attacks, CharactersRunningAnimation drives the running flags for
        // moving characters, and MovesEnd's result is thrown away here.
        Fight();
        CharactersRunningAnimation();
        MovesEnd();
    }

    /// <summary>
    /// True only when fighters.LiczbaTegoIOwego is exactly 0.
    /// </summary>
    public bool MovesEnd(){
        if(fighters.LiczbaTegoIOwego == 0){
            return true;
        }
        return false;
    }

    /// <summary>
    /// Has no Command attribute, so it runs on the calling peer. A card is placed only on this
    /// peer's own turn and after whatToDo has chosen an empty slot in currentSlot; hand index i is
    /// kept in intCardList before the side-specific placement runs.
    /// </summary>
    public void CmdSetCharter1(int i)
    {
        iloscKart++;
        if(WitchPlayerYouAre == 0&&WhichTurnIsIt==0)
        {
            if(currentSlot!=null)
            {
                intCardList = i;
                CmdGracz1SlotX(i);
            }
        }else if(WitchPlayerYouAre == 1&&WhichTurnIsIt==1)
        {
            if(currentSlot!=null)
            {
                intCardList = i;
                CmdGracz2SlotX(i);
            }
        }
    }

    /// <summary>
    /// Player-0 placement. When mana covers UseMana, the server is asked to spawn the character at
    /// its own currentSlot2, which CmdSetSlot set on the same click, and the card is recorded here.
    /// For example, mana 5 and UseMana 3 place the card and leave 2; UseMana 6 does nothing.
    /// </summary>
    public void CmdGracz1SlotX(int i)
    {
        if(Player.mana >= cM.cardList[i].UseMana)
        {
            CmdspawnPlayer1Charter(i, currentSlot.WhatSlotisIt);
            // A newly placed card cannot move or attack until CardMovesLeft is set again.
            cM.cardList[i].CardMovesLeft = 0;
            currentSlot.Character = cM.cardList[i];
            currentSlot.Character.witchPlayerYouAre = WitchPlayerYouAre;
            cM.cardList[i].whichSlotYouOccupy = currentSlot.WhatSlotisIt;
            CardOnMap1.Add(cM.cardList[i]);
            // The list position is stored on the card so later Rpcs can find it on other peers.
            cM.cardList[i].placeOnCardOnMapList = CardOnMap1.Count-1;
            Player.mana -= cM.cardList[i].UseMana;
            currentCharter = cM.cardList[i];
            currentCharter = null;
            // Clearing the slot ends placement mode, so the next empty-slot click needs a new
            // selection.
            currentSlot = null;
        }
    }

    /// <summary>
    /// Server side of player-0 placement. It checks the hand index and slot index and needs
    /// currentSlot2 to be set, otherwise it returns without spawning. The card is marked player 0,
    /// takes the slot, and is appended to the server's CardOnMap2 and ActiveCharacterSyncList, and
    /// both indices are stored on it.
    /// </summary>
    [Command(ignoreAuthority = true)]
    public void CmdspawnPlayer1Charter(int i, int j){
        if(!IsValidIndex(cM.cardList2, i) || cM.cardList2[i] == null || !IsValidIndex(FS.slots, j) || currentSlot2 == null){
            return;
        }
        GameObject c = Instantiate(cM.cardList2[i].playerCharacter,currentSlot2.destination.position, Quaternion.identity);
        NetworkServer.Spawn(c);
        cM.cardList2[i].witchPlayerYouAre = 0;
        currentSlot2.Character = cM.cardList2[i];
        currentSlot2.Character.whichSlotYouOccupy = j;
        cM.cardList2[i].CardMovesLeft = 0;
        AC.ActiveCharacterSyncList.Add(c);
        cM.cardList2[i].whichPlayerObjestAreYou =AC.ActiveCharacterSyncList.Count-1;
        // Turns the new character toward player 1's side.
        c.transform.LookAt(player1CharacterFaceTo);
        CardOnMap2.Add(cM.cardList2[i]);
        cM.cardList2[i].placeOnCardOnMapList = CardOnMap2.Count-1;
    }

    /// <summary>
    /// Player-1 placement, which spawns the character directly instead of through a Command. The
    /// card goes into this peer's CardOnMap1, and two Rpcs inform the others: RpcSlotCharterAdd
    /// fills the slot everywhere, and RpcAddToCardOnMap appends the card to CardOnMap2 on player-0
    /// peers.
    /// </summary>
    public void CmdGracz2SlotX(int i)
    {
        if(Player.mana >= cM.cardList[i].UseMana)
        {
            AC.NetworkplayerNumber = 1;
            GameObject c = Instantiate(cM.cardList[i].playerCharacter, currentSlot.destination.position, Quaternion.identity);
            NetworkServer.Spawn(c);
            AC.ActiveCharacterSyncList2.Add(c);
            // Turns the new character toward player 2's side.
            c.transform.LookAt(player2CharacterFaceTo);
            CardOnMap1.Add(cM.cardList[i]);
            cM.cardList[i].placeOnCardOnMapList = CardOnMap1.Count-1;
            RpcSlotCharterAdd(currentSlot.WhatSlotisIt, cM.cardList[i].CardIndex, i, CardOnMap1.Count-1);
            cM.cardList[i].CardMovesLeft = 0;
            cM.cardList[i].whichSlotYouOccupy = currentSlot.WhatSlotisIt;
            // CardIndex is treated as 1-based here and in RpcSlotCharterAdd; CardIndex 7 addresses
            // WholeCardList[6].
            RpcAddToCardOnMap(cM.cardList[i].CardIndex-1, currentSlot.WhatSlotisIt);
            currentSlot.Character = cM.cardList[i];
            currentSlot.Character.witchPlayerYouAre = WitchPlayerYouAre;
            Player.mana -= cM.cardList[i].UseMana;
            currentCharter = cM.cardList[i];
            currentCharter = null;
            currentSlot = null;
        }
    }

    /// <summary>
    /// Carries the server's answer from CmdChackLastCurrentCharter to every client.
    /// </summary>
    [ClientRpc]
    public void RpcYaOrNah(bool YaOrNahBall){
        CzyOstatniaKartaJestTakaSama = YaOrNahBall;
    }

    /// <summary>
    /// Every peer fills the slot with its WholeCardList entry for the card, marked as player 1 and
    /// given the list index. The peer with WitchPlayerYouAre 1 then swaps in its own hand card, so
    /// there the slot holds the same object as its CardOnMap1.
    /// </summary>
    [ClientRpc]
    public void RpcSlotCharterAdd(int slot, int cardNumber, int handIndex, int placeOnList){
        FS.slots[slot].Character = cM.WholeCardList[cardNumber-1];
        FS.slots[slot].Character.witchPlayerYouAre = 1;                    
        FS.slots[slot].Character.placeOnCardOnMapList = placeOnList;
        if(WitchPlayerYouAre == 1){
            FS.slots[slot].Character = cM.cardList[handIndex];
        }
    }

    /// <summary>
    /// Sends character object ACindex of ActiveCharacterList back to the position of a slot; Fight
    /// uses it when both fighters survive.
    /// </summary>
    [ClientRpc]
    public void RpcSetDestination(int ACindex, int slotIndex){
        AC.ActiveCharacterList[ACindex].GetComponent<NavMeshAgent>().destination = FS.slots[slotIndex].destination.position;
    }

    /// <summary>
    /// Same as RpcSetDestination, for objects in ActiveCharacterList2.
    /// </summary>
    [ClientRpc]
    public void RpcSetDestination2(int ACindex2, int slotIndex){
        AC.ActiveCharacterList2[ACindex2].GetComponent<NavMeshAgent>().destination = FS.slots[slotIndex].destination.position;
    }

    /// <summary>
    /// Moves a player-1 card to a new slot on every peer. Player-0 peers look it up in CardOnMap2,
    /// others in CardOnMap1. The old slot is emptied while whichSlotYouOccupy still points to it,
    /// and only then is the index overwritten, so swapping these lines would leave a stale
    /// occupant. Agent, animator and armor are refreshed from ActiveCharacterList2 and hp.
    /// </summary>
    [ClientRpc]
    public void RpcSlotChange2(int slot, int IndexKarty, int IndexyAC, int hp){
        Debug.Log("slot= "+ slot +"index karty =" +IndexKarty+"indexy ac =" +IndexyAC);
        if(WitchPlayerYouAre == 0)
        {
            FS.slots[CardOnMap2[IndexKarty].whichSlotYouOccupy].Character = null;
            CardOnMap2[IndexKarty].NavigatOne = AC.ActiveCharacterList2[IndexyAC].GetComponent<NavMeshAgent>();
            CardOnMap2[IndexKarty].animation = AC.ActiveCharacterList2[IndexyAC].GetComponent<Animator>();
            CardOnMap2[IndexKarty].whichSlotYouOccupy = FS.slots[slot].WhatSlotisIt;
            CardOnMap2[IndexKarty].armor = hp;
            FS.slots[slot].Character = CardOnMap2[IndexKarty];
            CardOnMap2[IndexKarty].witchPlayerYouAre = 1;
        }else{
            FS.slots[CardOnMap1[IndexKarty].whichSlotYouOccupy].Character = null;
            CardOnMap1[IndexKarty].NavigatOne = AC.ActiveCharacterList2[IndexyAC].GetComponent<NavMeshAgent>();
            CardOnMap1[IndexKarty].animation = AC.ActiveCharacterList2[IndexyAC].GetComponent<Animator>();
            CardOnMap1[IndexKarty].whichSlotYouOccupy = FS.slots[slot].WhatSlotisIt;
            CardOnMap1[IndexKarty].armor = hp;
            FS.slots[slot].Character = CardOnMap1[IndexKarty];
            CardOnMap1[IndexKarty].witchPlayerYouAre = 1;
        }
    }
    /// <summary>
    /// Player-0 counterpart of RpcSlotChange2, with bounds checks: a bad slot or object index, or a
    /// missing card, makes it do nothing. Player-0 peers use CardOnMap1, others CardOnMap2, and the
    /// move also spends one of the card's CardMovesLeft.
    /// </summary>
    [ClientRpc]
    public void RpcSlotChange(int slot, int IndexKarty, int IndexyAC, int hp){
        Debug.Log("slot= "+ slot +"index karty =" +IndexKarty+"indexy ac =" +IndexyAC);
        if(!IsValidIndex(FS.slots, slot) || !IsValidIndex(AC.ActiveCharacterList, IndexyAC)){
            return;
        }
        if(WitchPlayerYouAre == 0)
        {
            if(IsValidIndex(CardOnMap1, IndexKarty) && CardOnMap1[IndexKarty]!= null && AC.ActiveCharacterList[IndexyAC]!=null
                && IsValidIndex(FS.slots, CardOnMap1[IndexKarty].whichSlotYouOccupy)){
                CardOnMap1[IndexKarty].NavigatOne = AC.ActiveCharacterList[IndexyAC].GetComponent<NavMeshAgent>();
                CardOnMap1[IndexKarty].animation = AC.ActiveCharacterList[IndexyAC].GetComponent<Animator>();
                CardOnMap1[IndexKarty].witchPlayerYouAre = 0;
                CardOnMap1[IndexKarty].armor = hp;
                CardOnMap1[IndexKarty].CardMovesLeft--;
                // The old slot is cleared before whichSlotYouOccupy is overwritten, for the same
                // reason as in RpcSlotChange2.
                FS.slots[CardOnMap1[IndexKarty].whichSlotYouOccupy].Character = null;
                FS.slots[slot].Character = CardOnMap1[IndexKarty];
                CardOnMap1[IndexKarty].whichSlotYouOccupy = FS.slots[slot].WhatSlotisIt;
            }
        }else{
            if(IsValidIndex(CardOnMap2, IndexKarty) && CardOnMap2[IndexKarty]!= null && AC.ActiveCharacterList[IndexyAC]!=null
                && IsValidIndex(FS.slots, CardOnMap2[IndexKarty].whichSlotYouOccupy)){
                CardOnMap2[IndexKarty].NavigatOne = AC.ActiveCharacterList[IndexyAC].GetComponent<NavMeshAgent>();
                CardOnMap2[IndexKarty].animation = AC.ActiveCharacterList[IndexyAC].GetComponent<Animator>();
                CardOnMap2[IndexKarty].witchPlayerYouAre = 0;
                CardOnMap2[IndexKarty].CardMovesLeft--;
                CardOnMap2[IndexKarty].armor = hp;
                FS.slots[CardOnMap2[IndexKarty].whichSlotYouOccupy].Character = null;
                FS.slots[slot].Character = CardOnMap2[IndexKarty];
                CardOnMap2[IndexKarty].whichSlotYouOccupy = FS.slots[slot].WhatSlotisIt;
            }
        }
    }
    /// <summary>
    /// Server relay for player-0 moves. IndexKarty is only checked for being negative here, since
    /// each peer checks it against its own list inside RpcSlotChange.
    /// </summary>
    [Command(ignoreAuthority = true)]
    public void CmdChangeSlot(int slot, int IndexKarty, int IndexyAC, int hp){
        if(!IsValidIndex(FS.slots, slot) || !IsValidIndex(AC.ActiveCharacterList, IndexyAC) || IndexKarty < 0){
            return;
        }
        RpcSlotChange(slot, IndexKarty, IndexyAC, hp);
    }
    /// <summary>
    /// The first pair is the player-0 fighter's armor and list index, the second pair the player-1
    /// fighter's, as Fight orders them. Player-0 peers write them into CardOnMap1 and CardOnMap2 in
    /// that order, other peers the other way round, so each side's card is found in that peer's
    /// list for it.
    /// </summary>
    [ClientRpc]
    public void RpcsendHpOfCharters(int armor1, int MieNaCaLis, int EneArmor2, int MieNaCaOnMa2)
    {
        if(WitchPlayerYouAre == 0)
        {
                CardOnMap1[MieNaCaLis].armor = armor1;
                CardOnMap2[MieNaCaOnMa2].armor = EneArmor2;
                Debug.Log("armor postaci 2: "+ EneArmor2 + "armor postaci 1: "+ armor1);
        }else{
                CardOnMap1[MieNaCaOnMa2].armor = EneArmor2;
                CardOnMap2[MieNaCaLis].armor = armor1;
                Debug.Log("armor postaci 2: "+ EneArmor2 + "armor postaci 1: "+ armor1);
        }
    }

    /// <summary>
    /// Only player-0 peers append the new player-1 card, since the placing peer already holds it in
    /// CardOnMap1; WholeCardList is indexed directly, so the caller passes CardIndex-1.
    /// </summary>
    [ClientRpc]
    public void RpcAddToCardOnMap(int wholeCardIndex, int slot)
    {
        if(WitchPlayerYouAre == 0)
        {
            CardOnMap2.Add(cM.WholeCardList[wholeCardIndex]);
            CardOnMap2[CardOnMap2.Count-1].whichSlotYouOccupy = slot;
        }
    }

    /// <summary>
    /// Empties slot i on every client, without touching the card or its object.
    /// </summary>
    [ClientRpc]
    public void RpcSlotCharterDelete(int i)
    {
        FS.slots[i].Character = null;
    }

    /// <summary>
    /// Server mirror of a player-0 move. It needs currentCharter2 and at least one LastSlot2 entry,
    /// which earlier clicks set through CmdSetCurrentCharter2 and CmdSetLastSlot. When the card
    /// still has moves, it empties the last recorded slot, occupies slot i, steers the agent there
    /// and queues the card for CharactersRunningAnimation.
    /// </summary>
    [Command(ignoreAuthority = true)]
    public void CmdCharterDestionation(int i)
    {
            if(!IsValidIndex(FS.slots, i) || currentCharter2 == null || LastSlot2.Count == 0)
            {
                return;
            }
            if(currentCharter2.CardMovesLeft > 0)
            {
                LastSlot2[LastSlot2.Count-1].Character = null;
                FS.slots[i].Character = currentCharter2;
                fighters.changingSlotCharacters.Add(currentCharter2);
                fighters.changingSlotCharacters[fighters.changingSlotCharacters.Count-1].NavigatOne.destination = FS.slots[i].destination.position;
                fighters.changingSlotCharacters[fighters.changingSlotCharacters.Count-1].whichSlotYouOccupy = i;
                fighters.changingSlotCharacters[fighters.changingSlotCharacters.Count-1].CardMovesLeft--;
                fighters.changingSlotCharacters[fighters.changingSlotCharacters.Count-1].whichSlotYouOccupy = FS.slots[i].WhatSlotisIt;
                currentCharter2 = null;
                currentSlot2 = null;
                Destroy(ShowInfo.chartertransparent);
            }
    }
    /// <summary>
    /// Stores the server's copy of an empty slot chosen for placing; out-of-range indices are
    /// ignored.
    /// </summary>
    [Command(ignoreAuthority = true)]
    public void CmdSetSlot(int i){
        if(!IsValidIndex(FS.slots, i)){
            return;
        }
        currentSlot2 = FS.slots[i];
    }
    /// <summary>
    /// Appends to the server's slot history; out-of-range indices are ignored.
    /// </summary>
    [Command(ignoreAuthority = true)]
    public void CmdSetLastSlot(int i){
        if(!IsValidIndex(FS.slots, i)){
            return;
        }
        LastSlot2.Add(FS.slots[i]);
    }
    /// <summary>
    /// Finds the CardOnMap2 card whose placeOnCardOnMapList equals placeOnList and records its
    /// slot. placeOnList must be below Count, and if several cards match, the last one wins.
    /// </summary>
    [Command(ignoreAuthority = true)]
    public void CmdSetCurrentCharter2(int placeOnList, int slot){
        if(!IsValidIndex(CardOnMap2, placeOnList) || !IsValidIndex(FS.slots, slot)){
            return;
        }
        for(int x = 0; x<CardOnMap2.Count; x++){
            if(CardOnMap2[x].placeOnCardOnMapList == placeOnList){
                currentCharter2 = CardOnMap2[x];
                currentCharter2.whichSlotYouOccupy = slot;
            }
        }
    }
    /// <summary>
    /// Picks the server's target from CardOnMap1 by placeOnCardOnMapList, with the same bound check
    /// and last-match rule as CmdSetCurrentCharter2.
    /// </summary>
    [Command(ignoreAuthority = true)]
    public void CmdSetCurrentEnemy2(int placeOnList){
        if(!IsValidIndex(CardOnMap1, placeOnList)){
            return;
        }
        for(int x = 0; x<CardOnMap1.Count; x++){
            if(CardOnMap1[x].placeOnCardOnMapList == placeOnList){
                currentEnemy2 = CardOnMap1[x];
            }
        }
    }
    /// <summary>
    /// Server-side queueing of a player-0 attack. The FighterList lists are appended together, so
    /// one index names one fight across currentCharacters, currentEnemys, wasFight, shallWeDance
    /// and playerObject. An attacker already queued is refused, and after each addition every
    /// queued attacker is steered toward its enemy's current position.
    /// </summary>
    [Command(ignoreAuthority = true)]
    public void CmdSetFighters(){
        if(currentCharter2 != null && currentEnemy2 != null && currentCharter2.CardMovesLeft > 0 && !fighters.currentCharacters.Contains(currentCharter2))
        {
            fighters.currentCharacters.Add(currentCharter2);
            fighters.currentEnemys.Add(currentEnemy2);
            fighters.wasFight.Add(false);
            fighters.shallWeDance.Add(false);
            fighters.playerObject.Add(AC.ActiveCharacterList[currentCharter2.whichPlayerObjestAreYou]);
            for(int i = 0; i<fighters.currentCharacters.Count; i++)
            {
                if(fighters.currentCharacters[i] != null){
                    fighters.currentCharacters[i].NavigatOne.destination = fighters.currentEnemys[i].NavigatOne.transform.position;
                }
            }    
        }
    }
   
    /// <summary>
    /// Checks whether card number currentCharter is the CardIndex of the most recently queued
    /// attacker and broadcasts the answer; an empty queue or a nulled last entry sends nothing.
    /// </summary>
    [Command(ignoreAuthority = true)]
    public void CmdChackLastCurrentCharter(int currentCharter){
        if(fighters.currentCharacters.Count == 0 || fighters.currentCharacters[fighters.currentCharacters.Count-1] == null)
        {
            return;
        }
        if(currentCharter == fighters.currentCharacters[fighters.currentCharacters.Count-1].CardIndex)
        {
            RpcYaOrNah(true);
        }else
        {
            RpcYaOrNah(false);
        }
    }
    /// <summary>
    /// Attacks only on this peer's own turn. Player 1 queues the pair locally, with its object from
    /// ActiveCharacterList2, and guards against a null agent; player 0 leaves the queueing to the
    /// server through CmdSetFighters.
    /// </summary>
    public void  GotoEnemy(){
        if(WitchPlayerYouAre == 1&&WhichTurnIsIt==1)
        {
            if(currentCharter != null && currentEnemy != null && currentCharter.CardMovesLeft > 0 && !fighters.currentCharacters.Contains(currentCharter))
            {
                fighters.currentCharacters.Add(currentCharter);
                fighters.currentEnemys.Add(currentEnemy);
                fighters.wasFight.Add(false);
                fighters.shallWeDance.Add(false);
                fighters.playerObject.Add(AC.ActiveCharacterList2[currentCharter.whichPlayerObjestAreYou]);
                for(int i = 0; i<fighters.currentCharacters.Count; i++)
                {
                    if(fighters.currentCharacters[i] != null && fighters.currentCharacters[i].NavigatOne != null){
                        fighters.currentCharacters[i].NavigatOne.destination = fighters.currentEnemys[i].NavigatOne.transform.position;
                    }
                }    
            }
        }else if(WitchPlayerYouAre == 0&&WhichTurnIsIt==0)
        {
            CmdSetFighters();
        }
    }

    

    /// <summary>
    /// Runs every frame for each queued pair not yet resolved. Within 5 units the attacker's
    /// animator gets "isHeFighting" set, and it is cleared again once the "RoundKick" state passes
    /// 20% of its normalized time. Damage is resolved only on a frame where that flag ends up
    /// false, and wasFight keeps a pair from being resolved twice.
    /// </summary>
    public void Fight(){
        for(int i = 0; i<fighters.currentCharacters.Count; i++)
        {
            if (!fighters.wasFight[i])
            {
                // Gives both cards the index of their fight entry.
                fighters.currentCharacters[i].yourPlaceOnList = i;
                fighters.currentEnemys[i].yourPlaceOnList = i;
                
                if(fighters.currentCharacters[i].NavigatOne != null && fighters.currentEnemys[i].NavigatOne != null)
                {
                    Debug.Log(Vector3.Distance((fighters.currentCharacters[i].NavigatOne.transform.position), (fighters.currentEnemys[i].NavigatOne.transform.position)));
                    if(Vector3.Distance((fighters.currentCharacters[i].NavigatOne.transform.position), (fighters.currentEnemys[i].NavigatOne.transform.position))<5)
                    {
                        fighters.currentCharacters[i].animation.SetBool("isHeFighting", true);

                        if(fighters.currentCharacters[i].animation.GetCurrentAnimatorStateInfo(0).IsName("RoundKick"))
                        {
                            if(fighters.currentCharacters[i].animation.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.2f){
                                fighters.currentCharacters[i].animation.SetBool("isHeFighting", false);
                            }
                        }

                        if(!fighters.currentCharacters[i].animation.GetBool("isHeFighting")){   

                            // This loop acts once, at j equal to the enemy's slot, so the exchange
                            // only happens when that slot lies inside FS.slots.
                            for (int j = 0; j < FS.slots.Length; j++)
                            {
                                if(fighters.currentEnemys[i] != null){
                                    if (j == fighters.currentEnemys[i].whichSlotYouOccupy)
                                    {
                                        Debug.Log("tewojaPostacNapierdala");
                                        fighters.wasFight[i] = true;

                                        // Both sides lose armor by the other's Damage, and Damage
                                        // itself never changes, so the two subtractions give the
                                        // same result in either order. For example, attacker armor
                                        // 10 with Damage 4 against enemy armor 3 with Damage 2
                                        // leaves the enemy at -1 and the attacker at 8, which
                                        // takes the second branch below.
                                        fighters.currentCharacters[i].CardMovesLeft--;
                                        fighters.currentEnemys[i].armor -= fighters.currentCharacters[i].Damage;
                                        fighters.currentCharacters[i].armor -= fighters.currentEnemys[i].Damage;
                                        // Both survive: armor is synced and the attacker is sent
                                        // back to its own slot through the Rpc for its side.
                                        if(fighters.currentCharacters[i].armor > 0 && fighters.currentEnemys[i].armor > 0){
                                            checkedShit++;

                                            if(fighters.currentCharacters[i].witchPlayerYouAre == 0){
                                                RpcsendHpOfCharters(fighters.currentCharacters[i].armor, fighters.currentCharacters[i].placeOnCardOnMapList, fighters.currentEnemys[i].armor, fighters.currentEnemys[i].placeOnCardOnMapList);
                                                RpcSetDestination(fighters.currentCharacters[i].whichPlayerObjestAreYou, fighters.currentCharacters[i].whichSlotYouOccupy);
                                            }else{
                                                RpcsendHpOfCharters(fighters.currentEnemys[i].armor, fighters.currentEnemys[i].placeOnCardOnMapList, fighters.currentCharacters[i].armor, fighters.currentCharacters[i].placeOnCardOnMapList);
                                                RpcSetDestination2(fighters.currentCharacters[i].whichPlayerObjestAreYou, fighters.currentCharacters[i].whichSlotYouOccupy);
                                            }
                                        }else if (fighters.currentCharacters[i].armor > 0 && fighters.currentEnemys[i].armor <= 0){
                                            if(fighters.currentCharacters[i].witchPlayerYouAre == 0){
                                                RpcsendHpOfCharters(fighters.currentCharacters[i].armor, fighters.currentCharacters[i].placeOnCardOnMapList, fighters.currentEnemys[i].armor, fighters.currentEnemys[i].placeOnCardOnMapList);
                                                RpcSlotChange(fighters.currentEnemys[i].whichSlotYouOccupy, fighters.currentCharacters[i].placeOnCardOnMapList, fighters.currentCharacters[i].whichPlayerObjestAreYou, fighters.currentCharacters[i].armor);
                                                Destroy(AC.ActiveCharacterList2[fighters.currentEnemys[i].whichPlayerObjestAreYou]);
                                                Destroy(AC.ActiveCharacterSyncList2[fighters.currentEnemys[i].whichPlayerObjestAreYou]);
                                            }else{
                                                RpcsendHpOfCharters(fighters.currentEnemys[i].armor, fighters.currentEnemys[i].placeOnCardOnMapList, fighters.currentCharacters[i].armor, fighters.currentCharacters[i].placeOnCardOnMapList);
                                                RpcSlotChange2(fighters.currentEnemys[i].whichSlotYouOccupy, fighters.currentCharacters[i].placeOnCardOnMapList, fighters.currentCharacters[i].whichPlayerObjestAreYou, fighters.currentCharacters[i].armor);
                                                Destroy(AC.ActiveCharacterList[fighters.currentEnemys[i].whichPlayerObjestAreYou]);
                                                Destroy(AC.ActiveCharacterSyncList[fighters.currentEnemys[i].whichPlayerObjestAreYou]);
                                            }
                                            
                                        }else{
                                            if(fighters.currentCharacters[i].witchPlayerYouAre == 0){
                                                RpcsendHpOfCharters(fighters.currentCharacters[i].armor, fighters.currentCharacters[i].placeOnCardOnMapList, fighters.currentEnemys[i].armor, fighters.currentEnemys[i].placeOnCardOnMapList);
                                            }else{
                                                RpcsendHpOfCharters(fighters.currentEnemys[i].armor, fighters.currentEnemys[i].placeOnCardOnMapList, fighters.currentCharacters[i].armor, fighters.currentCharacters[i].placeOnCardOnMapList);
                                            }
                                            checkedShit++;
                                        }
                                        currentCharter = null;
                                        currentEnemy = null;
                                    }
                                } 
                            }

                            // The fighters' entries are set to null rather than removed, so the
                            // parallel FighterList lists keep their length and their indices stay
                            // aligned; the log only prints entry 0.
                            if(fighters.currentCharacters.Count > 0){
                                Debug.LogError(fighters.currentCharacters[0]);
                                fighters.currentCharacters[i] = null;
                            }
                            if(fighters.currentEnemys.Count > 0){
                                Debug.LogError(fighters.currentEnemys[0]);
                                fighters.currentEnemys[i] = null;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Click handler for slot i, and does nothing until FS is found. With nothing selected: an
    /// empty slot becomes the placement target, an own character becomes the selection and is
    /// recorded in LastSlot, and an opposing one becomes the target. With a selection, an empty
    /// slot on this peer's turn moves the character, while another character changes the selection
    /// or the target. The player-0 branch mirrors each step to the server; the player-1 branch
    /// calls Rpcs itself.
    /// </summary>
    public void whatToDo(int i){
        if(FS != null)
        {
            if (WitchPlayerYouAre == 0){

                if (currentCharter == null)//brak wybranej postaci
                {
                    if (FS.slots[i].Character == null) //kliknelem puste
                    {
                        currentSlot = FS.slots[i];
                        CmdSetSlot(i);
                    }
                    else if(FS.slots[i].Character.witchPlayerYouAre == WitchPlayerYouAre)//gracz klika na swoja postac
                    {
                        currentCharter = FS.slots[i].Character;
                        LastSlot.Add(FS.slots[i]); //dodaje do listy, wiec ta postac nie zniknie potem zanim sie poruszy
                        CmdSetLastSlot(i);
                        CmdSetCurrentCharter2(currentCharter.placeOnCardOnMapList, currentCharter.whichSlotYouOccupy);

                        ShowInfo.SpawnCardOfYouCharater();
                    }else//gracz klika na postac wroga
                    {
                        currentEnemy = FS.slots[i].Character;
                        ShowInfo.SpawnCardOfEnemyCharater();
                        CmdSetCurrentEnemy2(currentEnemy.placeOnCardOnMapList);
                    }
                }
                else{//gracz ma kartę w ręku, wiec wie ze postac gdzies ma plynac

                    if (FS.slots[i].Character == null && WhichTurnIsIt==0)
                    {
                        if(CzyOstatniaKartaJestTakaSama == false)
                        {
                            // The server is told before the local checks run, and it decides from
                            // its own currentCharter2.
                            CmdCharterDestionation(i);
                            if(currentCharter.CardMovesLeft > 0)
                            {
                                Debug.Log(CzyOstatniaKartaJestTakaSama);//zmiana slota dla jednej postaci
                                // The slot history must not be empty here; the click that selected
                                // the character added its slot.
                                LastSlot[LastSlot.Count-1].Character = null;
                                FS.slots[i].Character = currentCharter;
                                fighters.changingSlotCharacters.Add(currentCharter);
                                fighters.changingSlotCharacters[fighters.changingSlotCharacters.Count-1].NavigatOne.destination = FS.slots[i].destination.position;
                                fighters.changingSlotCharacters[fighters.changingSlotCharacters.Count-1].whichSlotYouOccupy = i;
                                fighters.changingSlotCharacters[fighters.changingSlotCharacters.Count-1].CardMovesLeft--;
                                // Other peers learn of the move through the server, which
                                // broadcasts RpcSlotChange.
                                CmdChangeSlot(i, currentCharter.placeOnCardOnMapList, currentCharter.whichPlayerObjestAreYou, currentCharter.armor);
                                currentCharter = null;
                                currentSlot = null;
                                Destroy(ShowInfo.chartertransparent);
                            }
                        }
                    }else if(FS.slots[i].Character != null)
                    {
                        if(FS.slots[i].Character.witchPlayerYouAre == WitchPlayerYouAre)//gracz klika na swoja postac
                        {
                            currentCharter = FS.slots[i].Character;
                        }else//gracz klika na postac wroga
                        {
                            currentEnemy = FS.slots[i].Character;
                            ShowInfo.SpawnCardOfEnemyCharater();
                            CmdSetCurrentEnemy2(currentEnemy.placeOnCardOnMapList);
                        }
                    }
                }  
            }else if(WitchPlayerYouAre > 0)
            {

                if (currentCharter == null)//brak wybranej postaci
                {
                    if (FS.slots[i].Character == null) //kliknelem puste
                    {
                        currentSlot = FS.slots[i];
                    }
                    else if(FS.slots[i].Character.witchPlayerYouAre == WitchPlayerYouAre)//gracz klika na swoja postac
                    {
                        currentCharter = FS.slots[i].Character;
                        LastSlot.Add(FS.slots[i]); //dodaje do listy, wiec ta postac nie zniknie potem zanim sie poruszy
                        ShowInfo.SpawnCardOfYouCharater();
                    }else//gracz klika na postac wroga
                    {
                        currentEnemy = FS.slots[i].Character;
                        ShowInfo.SpawnCardOfEnemyCharater();
                    }
                }
                else{//gracz ma kartę w ręku, wiec wie ze postac gdzies ma plynac

                    if (FS.slots[i].Character == null && WhichTurnIsIt == 1)
                    {
                        if(CzyOstatniaKartaJestTakaSama == false && currentCharter.CardMovesLeft > 0)
                        {
                            Debug.Log(CzyOstatniaKartaJestTakaSama);//zmiana slota dla jednej postaci
                            // The old slot is cleared on every peer before this peer updates its
                            // own slots; RpcSlotChange2 then places the card on the others.
                            RpcSlotCharterDelete(LastSlot[LastSlot.Count-1].WhatSlotisIt);
                            LastSlot[LastSlot.Count-1].Character = null;
                            FS.slots[i].Character = currentCharter;
                            fighters.changingSlotCharacters.Add(currentCharter);
                            fighters.changingSlotCharacters[fighters.changingSlotCharacters.Count-1].NavigatOne.destination = FS.slots[i].destination.position;
                            fighters.changingSlotCharacters[fighters.changingSlotCharacters.Count-1].whichSlotYouOccupy = i;
                            fighters.changingSlotCharacters[fighters.changingSlotCharacters.Count-1].CardMovesLeft--;
                            fighters.changingSlotCharacters[fighters.changingSlotCharacters.Count-1].whichSlotYouOccupy = FS.slots[i].WhatSlotisIt;
                            RpcSlotChange2(FS.slots[i].WhatSlotisIt, currentCharter.placeOnCardOnMapList, currentCharter.whichPlayerObjestAreYou, currentCharter.armor);
                            currentCharter = null;
                            currentSlot = null;
                            Destroy(ShowInfo.chartertransparent);
                        }
                    }else if(FS.slots[i].Character != null)
                    {
                        if(FS.slots[i].Character.witchPlayerYouAre == WitchPlayerYouAre)//gracz klika na swoja postac
                        {
                            currentCharter = FS.slots[i].Character;
                        }else//gracz klika na postac wroga
                        {
                            currentEnemy = FS.slots[i].Character;
                            ShowInfo.SpawnCardOfEnemyCharater();
                        }
                    }
                }
            }
        }
    }

     /// <summary>
     /// Sets a card's whichSlotYouOccupy to 20. CoJEST 0 picks CardOnMap2 on player-0 peers and
     /// CardOnMap1 on others; CoJEST 1 picks the other list. Any other value changes nothing.
     /// </summary>
     [ClientRpc]
    public void RpcChangeSlot(int i, int CoJEST){
            if(CoJEST==0){
                if(WitchPlayerYouAre == 0){
                    CardOnMap2[i].whichSlotYouOccupy = 20;
                }else{
                    CardOnMap1[i].whichSlotYouOccupy = 20;
                }
            }else if(CoJEST ==1){
                if(WitchPlayerYouAre == 0){
                    CardOnMap1[i].whichSlotYouOccupy = 20;
                }else{
                    CardOnMap2[i].whichSlotYouOccupy = 20;
                }
            }
    }

    /// <summary>
    /// Keeps "isHeRunning" on while a moving character is more than 3 units from its agent's
    /// destination. Once it is within 3 units, the flag is cleared and the entry is set to null, so
    /// the list keeps its length. Entries whose agent is null are skipped and stay in place.
    /// </summary>
    public void CharactersRunningAnimation(){
        for(int i = 0; i<fighters.changingSlotCharacters.Count; i++){
            if(fighters.changingSlotCharacters[i] != null)
            {
                if(fighters.changingSlotCharacters[i].NavigatOne != null)
                {  
                    if(Vector3.Distance(fighters.changingSlotCharacters[i].NavigatOne.destination, 
                    fighters.changingSlotCharacters[i].NavigatOne.transform.position)>3){
                        fighters.changingSlotCharacters[i].animation.SetBool("isHeRunning", true);
                    }else{
                        fighters.changingSlotCharacters[i].animation.SetBool("isHeRunning", false);
                        fighters.changingSlotCharacters[i] = null;
                    }
                }
            }
        }
    }
}
