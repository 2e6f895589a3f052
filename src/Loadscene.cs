/*
 * Fakes a loading screen: from the first frame a coroutine adds 10 to the slider per brief wait,
 * loading build-index scene 5 at 10000.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loadscene : MonoBehaviour
{
    public Slider mainSlider;
    
    public int BardzoWaznaZmienna;



    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(LoadingCoroutine());
    }

    IEnumerator LoadingCoroutine()
    {


        for (int i = 0; i <= 10000;)
        {
            yield return new WaitForSeconds(0.00001f);
            mainSlider.value += 10;

            if (mainSlider.value == 10000)
            {
                // With the i++ below, this exits the loop.
                i = 10000;
                SceneManager.LoadScene(5);

            }

            i++;
        }


    }
}
