/*
 * On start, empties every slot's Character, finds the GameManager object by name, and, when no
 * server is active, increments its RespKurwaa counter.
 */
using Mirror;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FuckingSlots : NetworkBehaviour
{
    public Slot[] slots;
    public GameManager Gm;
    void Start()
    {
        for(int i = 0; i < slots.Length; i++)
        {
            slots[i].Character = null;
        }
        Gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        if (!NetworkServer.active)
        {
            Gm.RespKurwaa += 1;
        }
    }
    
    private void Update()
    {
       
    }
    
}
