/*
 * Deck-building screen where the player picks exactly 24 of 44 cards by toggling numbered buttons.
 * Card_Clicked holds a 0/1 flag per button index, and chosenCard counts the set flags. Update
 * shows the submit button at 24 and offers either save, or load and delete, depending on whether a
 * save file for activeSave.SavedDeckNumber exists. Saves are XML files of SaveData under the
 * persistent data path. StartDeck turns the flags into card ids from cardList, shuffles them into
 * the player prefab's card list and loads scene 2.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

using System;
using System.IO;
using System.Xml.Serialization;

using UnityEngine.AI;

public class DeckBuilderScript : MonoBehaviour
{

    public List<int> cardList = new List<int>();

    //Deck In Progress
    private int chosenCard = 0;
    [Header("Deck In Progress")]
    public List<int> Card_Clicked = new List<int>(44);
    private int chosenBtn = 0;
    public List<int> randomDeck1 = new List<int>();
    public List<int> cardInDeck1 = new List<int>();

    [Header("Essentials Settings")]
    public Players player1;
    public Outline outline;
    public GameObject playerPrefab;
    public List<String> panelList = new List<string>();

    [Header("Deck Done Settings")]
    public GameObject SubmitButton;  

    [Header("Save Class")]
    public SaveData activeSave;

    [Header("Save Buttons")]
    public GameObject SaveDeckButton;
    public GameObject LoadDeckButton;
    public GameObject DelDeckButton;

    // Start is called before the first frame update
    public void Start()
    {

        playerPrefab.GetComponent<PutPlayer>().player.PlayerCardLIst.Clear();

        // Appends 45 zero flags, indices 0 through 44; saving, loading and deck building read only
        // the first 44.
        for (int n = 0;n <= 44; n++)
        {

            Card_Clicked.Add(0);

        }

        

    }

    // Update is called once per frame
    public void Update()
    {

        string destination = Application.persistentDataPath;



        if (chosenCard == 24)
        {
            SubmitButton.SetActive(true);
        }

        else
        {
            SubmitButton.SetActive(false);
        }


        // Saving is enabled only for a complete 24-card deck whose save file does not exist yet.
        if (chosenCard == 24 && File.Exists(destination + "/" + activeSave.SavedDeckNumber + ".save") == false)
        {

            SaveDeckButton.GetComponent<Button>().interactable = true;

        }

        else
        {

            SaveDeckButton.GetComponent<Button>().interactable = false;

        }

        if (File.Exists(destination + "/" + activeSave.SavedDeckNumber + ".save"))
        {
            SaveDeckButton.SetActive(false);
            LoadDeckButton.SetActive(true);
            DelDeckButton.SetActive(true);

            Debug.Log("Plik istnieje");

        }

        else
        {

            SaveDeckButton.SetActive(true);
            LoadDeckButton.SetActive(false);
            DelDeckButton.SetActive(false);

            Debug.Log("Plik nie istnieje");

        }

        // Find with a slash path searches by hierarchy path, so the counter text must sit at
        // Canvas/tlo/IloscKart.
        GameObject.Find("Canvas/tlo/IloscKart").GetComponent<Text>().text = chosenCard.ToString() + "/24";

    }

    public void BackPlayer()
    {
        SceneManager.LoadScene(0);
    }

    public void CardClick()
    {

        

        GameObject buttonPressed = EventSystem.current.currentSelectedGameObject;

        // Button names must be integer strings, because the number is the index into Card_Clicked;
        // Convert.ToInt32 throws on any other name.
        chosenBtn = Convert.ToInt32(buttonPressed.name);


        if (Card_Clicked[chosenBtn] == 0)
        {

            // Selecting is refused once 24 cards are chosen; deselecting has no limit, and each
            // toggle moves chosenCard and the flag together.
            if (chosenCard < 24)
            {
                chosenCard += 1;

                Card_Clicked[chosenBtn] = 1;

                outline = null;

                outline = EventSystem.current.currentSelectedGameObject.GetComponent<Outline>();

                outline.enabled = true;

            }

        }

        else
        {

            chosenCard -= 1;

            Card_Clicked[chosenBtn] = 0;

            outline = null;

            outline = EventSystem.current.currentSelectedGameObject.GetComponent<Outline>();

            outline.enabled = false;


        }

        

        GameObject.Find("Canvas/tlo/IloscKart").GetComponent<Text>().text = chosenCard.ToString()+"/24";

    }

    public void SaveDeck()
    {
        SaveDeckButton.SetActive(false);
        LoadDeckButton.SetActive(true);
        DelDeckButton.SetActive(true);

        activeSave.Card_ClickedInSave.Clear();

        

        // Only the first 44 flags are written to the save.
        for (int i = 0; i<44; i ++)
        {

             activeSave.Card_ClickedInSave.Add(Card_Clicked[i]);

        }

        string destination = Application.persistentDataPath;

        XmlSerializer serializer = new XmlSerializer(typeof(SaveData));

        // FileMode.Create creates the file, or overwrites an existing one for the same deck
        // number.
        FileStream stream = new FileStream(destination + "/" + activeSave.SavedDeckNumber + ".save", FileMode.Create);

        serializer.Serialize(stream, activeSave);

        stream.Close();

        Debug.Log("DeckSaved");
    }

    public void DelSavedDeck()
    {

        SaveDeckButton.SetActive(true);
        LoadDeckButton.SetActive(false);
        DelDeckButton.SetActive(false);
        File.Delete(Application.persistentDataPath + "/" + activeSave.SavedDeckNumber + ".save");

        Debug.Log("DeckRemoved");

    }

    public void LoadDeck()
    {


        // The count and flags are rebuilt from the save below; if no file exists, the flags
        // already in activeSave are used instead.
        chosenCard = 0;
        Card_Clicked.Clear();



        string destination = Application.persistentDataPath;

        if (File.Exists(destination + "/" + activeSave.SavedDeckNumber + ".save"))
        {

            XmlSerializer serializer = new XmlSerializer(typeof(SaveData));

            FileStream stream = new FileStream(destination + "/" + activeSave.SavedDeckNumber + ".save", FileMode.Open);

            try
            {
                // Replaces activeSave with the stored data; the finally block closes the stream
                // even if deserializing throws.
                activeSave = serializer.Deserialize(stream) as SaveData;
            }
            finally
            {
                stream.Close();
            }

            Debug.Log("DeckLoaded");

        }


        for (int i = 0; i < 44; i++)
        {

            Card_Clicked.Add(activeSave.Card_ClickedInSave[i]);

            if(activeSave.Card_ClickedInSave[i] == 1)
            {

                chosenCard += 1;

                outline = null;

                // Picks the panel by integer division: CeilToInt(i/4 + 0.01) - 1 equals i/4, so
                // buttons 0–3 are in panelList[0] and 4–7 in panelList[1]; e.g. i = 5 gives
                // CeilToInt(1.01) - 1 = 1.
                outline = GameObject.Find("Canvas/tlo/Panel/Panelmenu/ZoneBtn/ZoneVert/" + panelList[Mathf.CeilToInt(i / 4  + 0.01f) - 1] + "/" + i).GetComponent<Outline>();

                outline.enabled = true;

            }

            else if(activeSave.Card_ClickedInSave[i] == 0)
            {

                outline = null;

                outline = GameObject.Find("Canvas/tlo/Panel/Panelmenu/ZoneBtn/ZoneVert/" + panelList[Mathf.CeilToInt(i / 4 + 0.01f) - 1] + "/" + i).GetComponent<Outline>();

                outline.enabled = false;
            }

        }



    }

    

    public void StartDeck()
    {

        // The deck is rebuilt only when exactly 24 flags are set; otherwise the shuffle uses
        // whatever cardInDeck1 already holds.
        if(chosenCard == 24)
        {
            cardInDeck1.Clear();

            for(int i = 0; i < 44; i++)
            {
                if(Card_Clicked[i] == 1)
                {
                    // cardList maps a button index to a card id.
                    cardInDeck1.Add(cardList[i]);
                }
                    

            }

        }

        int cardCount1 = cardInDeck1.Count;

        System.Random rnd = new System.Random();

        int randomValue1 = rnd.Next(0, cardCount1);

        // Shuffles by drawing: each pass moves one random remaining id into randomDeck1. Remove
        // drops the first equal value, which for ints leaves the same ids as removing that exact
        // index.
        for(int i = 0; i < cardCount1; i++)
        {

            randomValue1 = rnd.Next(0, cardInDeck1.Count);

            randomDeck1.Add(cardInDeck1[randomValue1]);
            cardInDeck1.Remove(cardInDeck1[randomValue1]);
        }

        

        // Hands the list itself to the prefab's player before scene 2 loads.
        playerPrefab.GetComponent<PutPlayer>().player.PlayerCardLIst = randomDeck1;

        SceneManager.LoadScene(2);

    }
    
}
