/*
 * Drives field and card-slot highlighting for the local player from the selection state held in
 * GM. Each _buttonN reports field N-1 to GM and may fill reachableField1..5 with the selected
 * piece's target fields. Every frame, Update locks non-target fields and outlines the targets, or,
 * with nothing selected, unlocks all fields and outlines the current player's start fields. Then a
 * right click clears the selection, and the Cards buttons become interactable only when the
 * selected slot is a start field on that player's turn. The same start-field indices are used for
 * outlines and for GM.FS.slots.
 */
using System.Diagnostics.Tracing;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;
using Mirror;

public class Movement : NetworkBehaviour
{
    private float DistanceToDestination;

    /// <summary>
    /// Field buttons; activeBattons compares each array index with reachableField1..5, so element i
    /// must be the button for the field that _button(i+1) reports.
    /// </summary>
    public Button[] buttons;

    public GameObject rodzicPunktow;

    public GameObject rodzicGuziorow;

    public GameObject ParentOfCard2;

    /// <summary>
    /// Holds the shared selection and turn state that every method here reads, and that
    /// clearOnRightClick resets.
    /// </summary>
    public GameManager GM;

    public Button[] Cards;

    public Button[] Cards2;

    public GameObject ParentOfCard;

    public GameObject ParentOfOutlineGreen;

    /// <summary>
    /// One outline per field, at the same index as its button; activeBattons indexes it directly up
    /// to 17.
    /// </summary>
    public MeshRenderer[] OutlineGreen;

    public ShowInfoOfCard ShowInfo;

    /// <summary>
    /// Target fields of the selected piece, used as indices into buttons and OutlineGreen; 20
    /// stands for none, and the five are compared as an unordered set.
    /// </summary>
    public int reachableField1;
    public int reachableField2;
    public int reachableField3;
    public int reachableField4;
    public int reachableField5;

    public void Start()
    {
        // GetComponentsInChildren returns components in hierarchy order, including one on the
        // parent itself, so the order of objects under each parent fixes these array indices.
        Cards = ParentOfCard.GetComponentsInChildren<Button>();
        Cards2 = ParentOfCard2.GetComponentsInChildren<Button>();
        // Outline i must sit at the same position under its parent as field i's button holds in
        // buttons.
        OutlineGreen = ParentOfOutlineGreen.GetComponentsInChildren<MeshRenderer>();

    }
    /// <summary>
    /// Order matters: activeBattons locks fields from reachableField1..5, then a right click clears
    /// them, then card slots are enabled for the current start field.
    /// </summary>
    public void Update()
    {
        activeBattons();
        // activeBattons has already run this frame with the old selection, so the fields unlock on
        // the next frame, when it finds currentCharter null.
        clearOnRightClick();
        // Runs after the clear, so after a right click the card-slot test already sees currentSlot
        // as null.
        outlineActiver();
    }

        /// <summary>
        /// cardSlot1..4 pass GM the 0-based card slot index, so cardSlot1 sends 0 and cardSlot4
        /// sends 3.
        /// </summary>
        public void cardSlot1()
        {
            GM.CmdSetCharter1(0);
        }

        public void cardSlot2()
        {
            GM.CmdSetCharter1(1);
        }

        public void cardSlot3()
        {
            GM.CmdSetCharter1(2);
        }
        public void cardSlot4()
        {
            GM.CmdSetCharter1(3);
        }

        /// <summary>
        /// Each _buttonN reports field N-1 to GM and, only when a piece with moves left is chosen,
        /// no enemy is targeted and it is this player's turn, stores up to five reachable field
        /// indices in reachableField1..5, and 20 (no field) in those it does not use.
        /// </summary>
        public void _button1()
        {
            // whatToDo runs before the test, so the test sees GM's state after this field has been
            // reported; the same holds in every _buttonN.
            GM.whatToDo(0);
            // The && chain is read left to right, so CardMovesLeft is only read once
            // currentCharter is known to be non-null.
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                // Field 0 targets fields 1, 18 and 7; with a piece selected, activeBattons then
                // locks every other button and outlines only those three.
                reachableField1 = 1;
                reachableField2 = 18;

                reachableField4 = 7;
                reachableField3 = 20;
                reachableField5 = 20;
            }
        }
        public void _button2()
        {
            GM.whatToDo(1);
            if (GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt && GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null)
            {
                // Assigning the slots in a different order changes nothing, because activeBattons
                // only tests membership among the five.
                reachableField1 = 2;
                reachableField4 = 0;
                reachableField2 = 5;
                reachableField3 = 20;
                reachableField5 = 20;
            }
        }
        public void _button3()
        {
            GM.whatToDo(2);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                // Field 2 uses all five slots: fields 3, 1, 5, 6 and 9.
                reachableField1 = 3;
                reachableField4 = 1;
                reachableField2 = 5;
                reachableField3 = 6;
                reachableField5 = 9;
            }
        }
        public void _button4()
        {
            GM.whatToDo(3);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                reachableField1 = 4;
                reachableField2 = 2;
                reachableField3 = 6;
                // 19 is the highest target set in any _buttonN, so buttons and OutlineGreen need
                // 20 entries for it to take effect.
                reachableField4 = 19;
                reachableField5 = 20;
            }
        }
        public void _button5()
        {
            GM.whatToDo(4);
        if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
        {
            reachableField1 = 3;
            reachableField4 = 10;
            reachableField2 = 8;
            reachableField3 = 20;
            reachableField5 = 20;
        }
    }
        public void _button6()
        {

            GM.whatToDo(5);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                reachableField4 = 2;
                reachableField1 = 1;
                reachableField2 = 7;
                reachableField3 = 8;
                reachableField5 = 20;
            }
        }
        public void _button7()
        {
            GM.whatToDo(6);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                reachableField4 = 2;
                reachableField2 = 9;
                reachableField1 = 10;
                reachableField3 = 3;
                reachableField5 = 20;
            }
        }
        public void _button8()
        {
            GM.whatToDo(7);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                reachableField4 = 0;
                reachableField2 = 5;
                reachableField1 = 11;
                reachableField3 = 13;
                reachableField5 = 18;
            }
        }
        public void _button9()
        {
            GM.whatToDo(8);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                reachableField4 = 7;
                reachableField1 = 11;
                reachableField2 = 5;
                reachableField3 = 9;
                reachableField5 = 15;
            }
        }
        public void _button10()
        {
            GM.whatToDo(9);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                reachableField4 = 8;
                reachableField1 = 2;
                reachableField2 = 7;
                reachableField3 = 12;
                reachableField5 = 6;
            }
        }
        public void _button11()
        {
            GM.whatToDo(10);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                reachableField4 = 4;
                reachableField1 = 6;
                reachableField2 = 12;
                reachableField3 = 17;
                reachableField5 = 19;
            }
        }
        public void _button12()
        {
            GM.whatToDo(11);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                reachableField4 = 8;
                reachableField2 = 7;
                reachableField3 = 14;
                reachableField1 = 15;
                reachableField5 = 18;
            }
        }
        public void _button13()
        {
            GM.whatToDo(12);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                reachableField4 = 9;
                reachableField2 = 10;
                reachableField3 = 16;
                reachableField1 = 15;
                reachableField5 = 20;
            }
        }
        public void _button14()
        {
            GM.whatToDo(13);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                // Field 13 has just two targets, 7 and 14; the other three slots hold 20.
                reachableField1 = 7;
                reachableField2 = 14;
                reachableField3 = 20;
                reachableField4 = 20;
                reachableField5 = 20;

            }
        }
        public void _button15()
        {
            GM.whatToDo(14);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                reachableField1 = 13;
                reachableField2 = 11;
                reachableField4 = 15;
                reachableField3 = 20;
                reachableField5 = 20;
            }
        }
        public void _button16()
        {
            GM.whatToDo(15);
            if(GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {

                    reachableField4 = 11 ;
                    reachableField3 = 12 ;
                    reachableField2 = 14;
                    reachableField5 = 8;
                    reachableField1 = 16;
    

            }
        }
        public void _button17()
        {
            GM.whatToDo(16);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                reachableField4 = 15;
                reachableField1 = 12;
                reachableField2 = 17;
                reachableField5 = 19;
                reachableField3 = 20;
            }
        }
        public void _button18()
        {
            GM.whatToDo(17);
        if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
        {
            // Field 17 has a single target, field 16.
            reachableField1 = 16;
            reachableField2 = 20;
            reachableField3 = 20;
            reachableField4 = 20;
            reachableField5 = 20;

        }
    }
    public void _button19()
        {
            GM.whatToDo(18);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                // No targets: with a piece selected, activeBattons locks every field below index
                // 20 and hides every outline.
                reachableField1 = 20;
                reachableField2 = 20;
                reachableField3 = 20;
                reachableField4 = 20;
                reachableField5 = 20;
            }
        }
        public void _button20()
        {
            // Field 19 likewise gets no targets.
            GM.whatToDo(19);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                reachableField1 = 20;
                reachableField2 = 20;
                reachableField3 = 20;
                reachableField4 = 20;
                reachableField5 = 20;
            }
        }


        /// <summary>
        /// A right click clears every selection and parks reachableField1..5 at 20, an index past
        /// every field, so no field stays highlighted.
        /// </summary>
        public void clearOnRightClick()
        {
            if (Input.GetMouseButtonDown(1))
            {
                // Nulling all four references leaves activeBattons and outlineActiver with a fully
                // empty selection.
                GM.currentCharter = null;
                GM.currentSlot = null;
                GM.currentSlot2 = null;
                GM.currentEnemy = null;

                // Destroys the two objects ShowInfo keeps for the selected piece and the targeted
                // enemy.
                Destroy(ShowInfo.chartertransparent);
                Destroy(ShowInfo.enemyCharterTransparent);
                 reachableField1  = 20;
                reachableField2 = 20;
                reachableField3 = 20;
                reachableField4 = 20;
                reachableField5 = 20;
            }
        }

        /// <summary>
        /// Makes every Cards button interactable only on this player's turn while the selected slot
        /// is one of that player's start fields, and locks them otherwise on that turn; off turn,
        /// or while GM.FS is null, the Cards keep their last state.
        /// </summary>
        public void outlineActiver()
        {
            if(GM.FS != null)
            {
                // Player 0 acts on turn 0; its start slots 0, 5, 7, 11 and 13 are the same indices
                // activeBattons outlines for it, so both lists must change together.
                if(GM.WitchPlayerYouAre == 0 && GM.WhichTurnIsIt == 0)
                {
                    if(GM.currentSlot == GM.FS.slots[0] || GM.currentSlot == GM.FS.slots[5] || GM.currentSlot == GM.FS.slots[7] || GM.currentSlot == GM.FS.slots[11] || GM.currentSlot == GM.FS.slots[13])
                    {
                        for(int i = 0; i < Cards.Length; i++)
                        {
                            Cards[i].interactable = true;
                        }
                    }
                    else
                    {
                        // Any other selected slot, or none, locks every Cards button.
                        for (int i = 0; i < Cards.Length; i++)
                        {
                            Cards[i].interactable = false;
                        }
                    }


                }
                else if (GM.WitchPlayerYouAre >= 1 && GM.WhichTurnIsIt == 1) 
                {
                    // Any player number of 1 or more acts on turn 1, with start slots 4, 10, 17, 6
                    // and 12, again matching the outlines in activeBattons.
                    if (GM.currentSlot == GM.FS.slots[4] || GM.currentSlot == GM.FS.slots[10] || GM.currentSlot == GM.FS.slots[17] || GM.currentSlot == GM.FS.slots[6] || GM.currentSlot == GM.FS.slots[12])
                    {
                        for (int i = 0; i < Cards.Length; i++)
                        {
                            Cards[i].interactable = true;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < Cards.Length; i++)
                        {
                            Cards[i].interactable = false;
                        }
                    }

                }
            }

        }

        /// <summary>
        /// With a piece selected, every field not in reachableField1..5 is locked and only those
        /// fields get a green outline; fields in reachableField1..5 keep their previous interactable
        /// state. Without a selection, all fields unlock and the start fields are outlined.
        /// </summary>
        public void activeBattons()
        {
            // A selected piece switches the board from start-field outlines to target outlines.
            if (GM.currentCharter != null)
            {

                // This loop only locks: targets keep their earlier state, which after any frame
                // with nothing selected is unlocked, so they stay clickable once a piece is
                // picked.
                for (int i = 0; i < buttons.Length; i++)
                {
                    // Indices in reachableField1..5 must be below buttons.Length or they never match;
                    // 20 acts as "none".
                    if (i != reachableField1 && i != reachableField2 && i != reachableField4 && i != reachableField3 && i != reachableField5)
                    {
                        buttons[i].interactable = false;

                    }


                }

                // Outlines are set both ways, unlike buttons, so only the targets show green; a
                // target of 20 matches no index and lights nothing.
                for (int i = 0; i < OutlineGreen.Length; i++)
                {
                    if (i != reachableField1 && i != reachableField2 && i != reachableField4 && i != reachableField3 && i != reachableField5)
                    {
                        OutlineGreen[i].gameObject.SetActive(false);

                    }
                    else
                    {
                        OutlineGreen[i].gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                // Emptying the targets here covers every way of deselecting, not only a right
                // click.
                reachableField1 = 20;
                reachableField2 = 20;
                reachableField3 = 20;
                reachableField4 = 20;
                reachableField5 = 20;

                // With nothing selected, every field accepts a click.
                for (int i = 0; i < buttons.Length; i++)
                {
                    buttons[i].interactable = true;
                }
                // All outlines go dark first, so off turn none stay lit and on turn only the start
                // fields below light up.
                for (int i = 0; i < OutlineGreen.Length; i++)
                {
                    OutlineGreen[i].gameObject.SetActive(false);

                }
               
                // Uses the same turn test as outlineActiver, so the outlined fields are the slots
                // that unlock the Cards once selected.
                if (GM.WitchPlayerYouAre == 0 && GM.WhichTurnIsIt == 0)
                {

                    if (reachableField1 == 20  && reachableField2 == 20 && reachableField3 == 20 && reachableField4 == 20 && reachableField5 == 20)
                    {
                        OutlineGreen[0].gameObject.SetActive(true);
                        OutlineGreen[5].gameObject.SetActive(true);
                        OutlineGreen[7].gameObject.SetActive(true);
                        OutlineGreen[11].gameObject.SetActive(true);
                        OutlineGreen[13].gameObject.SetActive(true);
                    }

                }
                else if (GM.WitchPlayerYouAre >= 1 && GM.WhichTurnIsIt == 1)
                {
                    if (reachableField1 == 20 && reachableField2 == 20 && reachableField3 == 20 && reachableField4 == 20 && reachableField5 == 20)
                {
                    // Index 17 requires OutlineGreen to hold at least 18 outlines.
                    OutlineGreen[4].gameObject.SetActive(true);
                    OutlineGreen[10].gameObject.SetActive(true);
                    OutlineGreen[17].gameObject.SetActive(true);
                    OutlineGreen[12].gameObject.SetActive(true);
                    OutlineGreen[6].gameObject.SetActive(true);
                }
            }
           }

    }

}
