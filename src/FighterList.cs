/*
 * Each frame, Update asks the server through CmdUpdate to recompute a synced total of the three
 * card lists, then drops null entries from changingSlotCharacters; the total is written on the
 * server and Mirror pushes it to clients.
 */
using Mirror;
using System.Collections.Generic;
using UnityEngine;

public class FighterList : NetworkBehaviour
{
    [SyncVar]
    public int LiczbaTegoIOwego;
    public  bool mayICheck = false;
    public List<Card> currentCharacters = new List<Card>();
    public List<Card> currentEnemys = new List<Card>();
    public List<bool> wasFight = new List<bool>();
    public List<bool> shallWeDance = new List<bool>();
    public List<GameObject> playerObject = new List<GameObject>();
    public List<Card> changingSlotCharacters = new List<Card>();
    public void Update()
    {
        CmdUpdate();
        for (int i = 0; i < changingSlotCharacters.Count; i++)
        {
            if (changingSlotCharacters[i] == null) 
            {
                changingSlotCharacters.Remove(changingSlotCharacters[i]);
            }
        }
    }
    /// <summary>
    /// ignoreAuthority lets any client send this command, not only the object's owner.
    /// </summary>
    [Command(ignoreAuthority = true)]
    public void CmdUpdate()
    {
        LiczbaTegoIOwego = currentCharacters.Count + currentEnemys.Count + changingSlotCharacters.Count;
        
    }
}
