/*
 * Relays GameObjects added to two networked lists out to every client as individual RPCs. On the
 * server, Update compares each SyncList's size with its OldCount marker. When a list has grown,
 * the matching command sends one RPC per new entry and the marker is advanced. Each client appends
 * the object to its local list and, if it is player 0 (first list) or player 1 (second list),
 * bumps the matching GameManager counter. Setting clear on the server empties both synced lists
 * and resets the markers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using Mirror;

public class ActiveCharactersScript : NetworkBehaviour
{
    public GameManager GameManager;
    
    public bool clear;

    public int OldCount = 0;
    public int OldCount2 = 0;

    [SyncVar(hook = "setNumber")]
    public int playerNumber;

    /// <summary>
    /// The property that Mirror's build step writes for the SyncVar playerNumber: a change calls
    /// the hook setNumber(old, new).
    /// </summary>
    public int NetworkplayerNumber
    {
        get { return playerNumber; }
        set
        {
            int oldValue = playerNumber;
            playerNumber = value;
            // The hook fires only on an actual change, so assigning the current value just stores
            // it.
            if (oldValue != value)
            {
                setNumber(oldValue, value);
            }
        }
    }
    
    public int cwel;

    public void Start()
    {
        // Requires a scene object named exactly GameManager, since GetComponent is called on the
        // result of Find.
        GameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

        GameManager.slotAndOtherShitSpawned = true;
    }


    /// <summary>
    /// Server-only reset; with both markers back at 0, entries added afterwards are relayed
    /// starting from index 0.
    /// </summary>
    [Server]
    public void CzysczenieListy()
    {
        ActiveCharacterSyncList.Clear();
        ActiveCharacterSyncList2.Clear();
        OldCount = 0;
        OldCount2 = 0;
    }

    public void Update()
    {
        if (NetworkServer.active)
        {
            // A one-shot request: the flag is cleared right after the reset, so the lists are
            // emptied once per request.
            if (clear)
            {
                CzysczenieListy();

                clear = false;
            }


            // Only growth triggers a relay; after a shrink, OldCount stays above the size until
            // the list grows past it again (e.g. OldCount 3, size 1: nothing is sent until the
            // size reaches 4).
            if (ActiveCharacterSyncList.Count > OldCount)
            {
                CmdSendDataTo2List();

                // The command's loop starts at OldCount, so the marker is raised only after the
                // call.
                OldCount = ActiveCharacterSyncList.Count;
            }

            if(ActiveCharacterSyncList2.Count > OldCount2)
            {
                CmdSendDataTo2List2();

                OldCount2 = ActiveCharacterSyncList2.Count;
            }
            
        }
    }

    public SyncList<GameObject> ActiveCharacterSyncList = new SyncList<GameObject>();

    public List<GameObject> ActiveCharacterList = new List<GameObject>();

    public SyncList<GameObject> ActiveCharacterSyncList2 = new SyncList<GameObject>();

    public List<GameObject> ActiveCharacterList2 = new List<GameObject>();

    [Command(ignoreAuthority=true)]
    public void CmdSendDataTo2List()
    {
        // Sends every entry added since OldCount, so several added in one frame are all relayed.
        for (int i = OldCount; i < ActiveCharacterSyncList.Count; i++)
        {
            RpcDzialajkurwapls(ActiveCharacterSyncList[i]);
        }
    }

    [Command(ignoreAuthority = true)]
    public void CmdSendDataTo2List2()
    {
        for (int i = OldCount2; i < ActiveCharacterSyncList2.Count; i++)
        {
            RpcDzialajkurwapls2(ActiveCharacterSyncList2[i]);
        }
    }

    [ClientRpc]
    public void RpcDzialajkurwapls(GameObject slot)
    {
        ActiveCharacterList.Add(slot);

        // Only the client whose GameManager reports player 0 counts entries of the first list.
        if (GameManager.WitchPlayerYouAre == 0)
        {
            Debug.Log("mirror1tykurwo");

            GameManager.CharterListCount += 1;

        }


            // Keeps this client's marker equal to the synced list size it currently sees.
            OldCount = ActiveCharacterSyncList.Count;

        
    }

    [ClientRpc]
    public void RpcDzialajkurwapls2(GameObject slot)
    {
        ActiveCharacterList2.Add(slot);

        // Second list mirrors the first, but it is counted only by player 1.
        if(GameManager.WitchPlayerYouAre == 1)
        {
            Debug.Log("mirror2tykurwo2");

            GameManager.CharterListCount2 += 1;
        }
        

        OldCount2 = ActiveCharacterSyncList2.Count;

    }
    
    /// <summary>
    /// Hook for playerNumber changes; it only copies the new value into cwel.
    /// </summary>
    public void setNumber(int oldValue, int newValue)
    {

        cwel = newValue;

    }
}
