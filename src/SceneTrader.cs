using UnityEngine;

/// <summary>
/// Skrip sluzy do przerzucania zasobow i powierzchni miedzy scenami
/// </summary>

public class SceneTrader : MonoBehaviour
{
    public Players player1, player2;
    public GameObject unbreak;
    
    public void Start()
    {
        // Keeps unbreak alive across scene loads. Unity applies this only to root objects.
        DontDestroyOnLoad(unbreak);
    }
}
