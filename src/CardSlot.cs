/*
 * Displays one card in the UI: AddCard copies a Card's sprite, description, damage, armor and mana
 * cost into the slot's widgets, and EmptySlot blanks them.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardSlot : MonoBehaviour
{

    public Text DescriptionSpace;
    public Image CardImageSlot;
    public Text Damage;
    public Text armor;
    public Text mana;

    public void AddCard(Card newCard)
    {
        // A null card is ignored, so the slot keeps showing whatever it showed before.
        if (newCard != null)
        {
            CardImageSlot.sprite = newCard.CardImage;

            DescriptionSpace.text = newCard.Description;

            Damage.text = newCard.Damage.ToString();

            armor.text = newCard.armor.ToString();

            mana.text = newCard.UseMana.ToString();
        }

    }

    /// <summary>
    /// Clears description, image, damage, armor and mana.
    /// </summary>
    public void EmptySlot()
    {
        DescriptionSpace.text = null;

        CardImageSlot.sprite = null;

        Damage.text = null;

        armor.text = null;

        mana.text = null;
    }



}
