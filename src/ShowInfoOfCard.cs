/*
 * Shows card details for the player's selected character and the selected enemy in two panels.
 * Update shows or hides each panel every frame, depending on whether GM.currentCharter or
 * GM.currentEnemy is set. The two Spawn methods copy damage, armor, description and image from the
 * selected card into each panel's CardSlot.
 */
using UnityEngine;

/// <summary>
/// Skrypt pozwala na zespawnienie slotja z obrazkiem karty na Field Slot na ktorym znajduje sie karta 
/// </summary>

public class ShowInfoOfCard : MonoBehaviour
{
    public GameManager GM;
    /// <summary>
    /// Despite its name, this panel shows the player's own selection, GM.currentCharter.
    /// </summary>
    public GameObject enemyShower;
    public CardSlot slotForInfo;
    public Vector3 enemyShowerlocation;
    public Transform Cameratranform;
    public GameObject chartertransparent;
    public Transform transparentParent;
    public Vector3 charterShowerLocation;
    public GameObject enemyInfoShower;
    public CardSlot enemyInfoSlot;
    public GameObject enemyCharterTransparent;
    public Vector3 enemyCharterLocation;
    public Vector3 positionChanger = new Vector3(0f, 15f, 0f);

    private void Start()
    {       
        enemyShower.SetActive(false);
        enemyInfoShower.SetActive(false);
    }

    /// <summary>
    /// Visibility only follows the selection, so a panel keeps the values last written into it
    /// until a Spawn method runs.
    /// </summary>
    private void Update()
    {
        if (GM.currentCharter == null)
        {
            enemyShower.SetActive(false);
        }
        else
        {
            enemyShower.SetActive(true);
        }
        if(GM.currentEnemy == null)
        {
            enemyInfoShower.SetActive(false);
        }
        else
        {
            enemyInfoShower.SetActive(true);
        }
    }

    public void SpawnCardOfYouCharater()
    {
        if (GM.currentCharter != null)
        {
            // The CardSlot is looked up again on every call and kept in the field.
            slotForInfo = enemyShower.GetComponent<CardSlot>();
            slotForInfo.Damage.text = (GM.currentCharter.Damage).ToString();
            slotForInfo.armor.text = (GM.currentCharter.armor).ToString();
            slotForInfo.DescriptionSpace.text = GM.currentCharter.Description;
            slotForInfo.CardImageSlot.sprite = GM.currentCharter.CardImage;
        }
    }

    public void SpawnCardOfEnemyCharater()
    {
        if (GM.currentEnemy != null)
        {
            enemyInfoSlot = enemyInfoShower.GetComponent<CardSlot>();
            enemyInfoSlot.Damage.text = (GM.currentEnemy.Damage).ToString();
            enemyInfoSlot.armor.text = (GM.currentEnemy.armor).ToString();
            enemyInfoSlot.DescriptionSpace.text = GM.currentEnemy.Description;
            // With no image on the enemy card, the previous sprite stays, while the own-character
            // path always assigns one.
            if (GM.currentEnemy.CardImage != null)
            {
                enemyInfoSlot.CardImageSlot.sprite = GM.currentEnemy.CardImage;
            }
        }
    }
}
