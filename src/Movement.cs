using System.Diagnostics.Tracing;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;
using Mirror;

public class Movement : NetworkBehaviour
{
    private float DistanceToDestination;

    public Button[] buttons;

    public GameObject rodzicPunktow;

    public GameObject rodzicGuziorow;

    public GameObject ParentOfCard2;

    public GameManager GM;

    public Button[] Cards;

    public Button[] Cards2;

    public GameObject ParentOfCard;

    public GameObject ParentOfOutlineGreen;

    public MeshRenderer[] OutlineGreen;

    public ShowInfoOfCard ShowInfo;

    public int b;
    public int c;
    public int d;
    public int e;
    public int f;

    /// <summary>
    /// Caches child buttons and outline renderers once, so their order follows the scene hierarchy
    /// and must match the field indices used below.
    /// </summary>
    public void Start()
    {
        Cards = ParentOfCard.GetComponentsInChildren<Button>();
        Cards2 = ParentOfCard2.GetComponentsInChildren<Button>();
        OutlineGreen = ParentOfOutlineGreen.GetComponentsInChildren<MeshRenderer>();

    }
    /// <summary>
    /// Order matters: activeBattons locks fields from b..f, then a right click clears them, then
    /// card slots are enabled for the current start field.
    /// </summary>
    public void Update()
    {
        activeBattons();
        setVeriabelTo0();
        outlineActiver();
    }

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
        /// indices in b, c, d, e and f, and 20 (no field) in those it does not use.
        /// </summary>
        public void _button1()
        {
            GM.whatToDo(0);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                b = 1;
                c = 18;

                e = 7;
                d = 20;
                f = 20;
            }
        }
        public void _button2()
        {
            GM.whatToDo(1);
            if (GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt && GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null)
            {
                b = 2;
                e = 0;
                c = 5;
                d = 20;
                f = 20;
            }
        }
        public void _button3()
        {
            GM.whatToDo(2);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                b = 3;
                e = 1;
                c = 5;
                d = 6;
                f = 9;
            }
        }
        public void _button4()
        {
            GM.whatToDo(3);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                b = 4;
                c = 2;
                d = 6;
                e = 19;
                f = 20;
            }
        }
        public void _button5()
        {
            GM.whatToDo(4);
        if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
        {
            b = 3;
            e = 10;
            c = 8;
            d = 20;
            f = 20;
        }
    }
        public void _button6()
        {

            GM.whatToDo(5);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                e = 2;
                b = 1;
                c = 7;
                d = 8;
                f = 20;
            }
        }
        public void _button7()
        {
            GM.whatToDo(6);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                e = 2;
                c = 9;
                b = 10;
                d = 3;
                f = 20;
            }
        }
        public void _button8()
        {
            GM.whatToDo(7);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                e = 0;
                c = 5;
                b = 11;
                d = 13;
                f = 18;
            }
        }
        public void _button9()
        {
            GM.whatToDo(8);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                e = 7;
                b = 11;
                c = 5;
                d = 9;
                f = 15;
            }
        }
        public void _button10()
        {
            GM.whatToDo(9);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                e = 8;
                b = 2;
                c = 7;
                d = 12;
                f = 6;
            }
        }
        public void _button11()
        {
            GM.whatToDo(10);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                e = 4;
                b = 6;
                c = 12;
                d = 17;
                f = 19;
            }
        }
        public void _button12()
        {
            GM.whatToDo(11);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                e = 8;
                c = 7;
                d = 14;
                b = 15;
                f = 18;
            }
        }
        public void _button13()
        {
            GM.whatToDo(12);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                e = 9;
                c = 10;
                d = 16;
                b = 15;
                f = 20;
            }
        }
        public void _button14()
        {
            GM.whatToDo(13);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                b = 7;
                c = 14;
                d = 20;
                e = 20;
                f = 20;

            }
        }
        public void _button15()
        {
            GM.whatToDo(14);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                b = 13;
                c = 11;
                e = 15;
                d = 20;
                f = 20;
            }
        }
        public void _button16()
        {
            GM.whatToDo(15);
            if(GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {

                    e = 11 ;
                    d = 12 ;
                    c = 14;
                    f = 8;
                    b = 16;
    

            }
        }
        public void _button17()
        {
            GM.whatToDo(16);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                e = 15;
                b = 12;
                c = 17;
                f = 19;
                d = 20;
            }
        }
        public void _button18()
        {
            GM.whatToDo(17);
        if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
        {
            b = 16;
            c = 20;
            d = 20;
            e = 20;
            f = 20;

        }
    }
    public void _button19()
        {
            GM.whatToDo(18);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                b = 20;
                c = 20;
                d = 20;
                e = 20;
                f = 20;
            }
        }
        public void _button20()
        {
            GM.whatToDo(19);
            if (GM.currentCharter != null && GM.currentCharter.CardMovesLeft > 0 && GM.currentEnemy == null && GM.WitchPlayerYouAre == GM.WhichTurnIsIt)
            {
                b = 20;
                c = 20;
                d = 20;
                e = 20;
                f = 20;
            }
        }


        /// <summary>
        /// A right click clears every selection and parks b..f at 20, an index past every field, so
        /// no field stays highlighted.
        /// </summary>
        public void setVeriabelTo0()
        {
            if (Input.GetMouseButtonDown(1))
            {
                GM.currentCharter = null;
                GM.currentSlot = null;
                GM.currentSlot2 = null;
                GM.currentEnemy = null;

                Destroy(ShowInfo.chartertransparent);
                Destroy(ShowInfo.enemyCharterTransparent);
                 b  = 20;
                c = 20;
                d = 20;
                e = 20;
                f = 20;
            }
        }

        /// <summary>
        /// Card slots are usable only while the selected slot is one of the current player's
        /// starting fields: 0, 5, 7, 11 and 13 for player 0, and 4, 6, 10, 12 and 17 for the other.
        /// </summary>
        public void outlineActiver()
        {
            if(GM.FS != null)
            {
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
                        for (int i = 0; i < Cards.Length; i++)
                        {
                            Cards[i].interactable = false;
                        }
                    }


                }
                else if (GM.WitchPlayerYouAre >= 1 && GM.WhichTurnIsIt == 1) 
                {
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
        /// With a piece selected, every field not in b..f is locked and only fields in b..f get a
        /// green outline; fields in b..f keep their previous interactable state. Without a
        /// selection, all fields unlock and the start fields are outlined.
        /// </summary>
        public void activeBattons()
        {
            if (GM.currentCharter != null)
            {

                for (int i = 0; i < buttons.Length; i++)
                {
                    // Indices in b..f must be below buttons.Length or they never match; 20 acts as
                    // "none".
                    if (i != b && i != c && i != e && i != d && i != f)
                    {
                        buttons[i].interactable = false;

                    }


                }

                for (int i = 0; i < OutlineGreen.Length; i++)
                {
                    if (i != b && i != c && i != e && i != d && i != f)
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
                // Resetting to 20 here makes the checks below always true when no piece is
                // selected.
                b = 20;
                c = 20;
                d = 20;
                e = 20;
                f = 20;

                for (int i = 0; i < buttons.Length; i++)
                {
                    buttons[i].interactable = true;
                }
                for (int i = 0; i < OutlineGreen.Length; i++)
                {
                    OutlineGreen[i].gameObject.SetActive(false);

                }
               
                if (GM.WitchPlayerYouAre == 0 && GM.WhichTurnIsIt == 0)
                {

                    if (b == 20  && c == 20 && d == 20 && e == 20 && f == 20)
                    {
                        // Assumes OutlineGreen has at least 18 entries.
                        OutlineGreen[0].gameObject.SetActive(true);
                        OutlineGreen[5].gameObject.SetActive(true);
                        OutlineGreen[7].gameObject.SetActive(true);
                        OutlineGreen[11].gameObject.SetActive(true);
                        OutlineGreen[13].gameObject.SetActive(true);
                    }

                }
                else if (GM.WitchPlayerYouAre >= 1 && GM.WhichTurnIsIt == 1)
                {
                    if (b == 20 && c == 20 && d == 20 && e == 20 && f == 20)
                {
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
