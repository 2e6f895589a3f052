/*
 * Builds each scene's objects in code. Small helpers make named objects under a parent, buttons
 * with one listener, texts and card slots, and each Build method links the scene's scripts to
 * those objects through their fields. The constructor makes the Players asset, the player prefab
 * and the card assets from cards.txt once; prefabs and ScriptableObjects are never scene roots, so
 * a scene load does not destroy them and every later scene reuses the same instances. SceneManager
 * calls a Build method only after the previous scene's objects have been destroyed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Mirror;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The set-ups of the scenes, built in code in place of Unity's scene files: only the objects
    /// and links that the scripts look up or that a job needs. The assets (the cards, the player's
    /// Players asset and player prefab) are made once and kept across scenes.
    /// </summary>
    public class SceneSetups
    {
        /// <summary>Where the 20 fields of the board stand; neighbouring fields are about 10 apart.</summary>
        static readonly float[,] FieldPositions =
        {
            { -20, 13 }, { -10, 13 }, { 0, 13 }, { 10, 13 }, { 20, 13 }, { -5, 4 }, { 5, 4 },
            { -15, 4 }, { -10, -5 }, { 0, -5 }, { 15, 4 }, { -20, -5 }, { 10, -5 }, { -25, -13 },
            { -15, -13 }, { -5, -13 }, { 5, -13 }, { 15, -13 }, { -30, 4 }, { 30, 4 },
        };

        /// <summary>
        /// One Players asset is shared by the player prefab's PutPlayer, the main menu's
        /// SceneTrader and the deck builder.
        /// </summary>
        public readonly Players Player = ScriptableObject.CreateInstance<Players>();
        /// <summary>
        /// The prefab lies outside the scene; the match's NetworkRoomManager puts a copy of it into
        /// the scene.
        /// </summary>
        public readonly GameObject PlayerPrefab = GameObject.CreatePrefab("Player");
        public readonly Card[] Cards;

        public SceneSetups()
        {
            PlayerPrefab.AddComponent<PutPlayer>().player = Player;
            // The file is read next to the program when the host is created. If it is missing,
            // File.ReadAllLines throws and the host cannot be built.
            Cards = LoadCards(Path.Combine(AppContext.BaseDirectory, "cards.txt"));
        }

        /// <summary>Card assets from the data file, one per line: number;description;damage;armor;mana.</summary>
        static Card[] LoadCards(string file)
        {
            var cards = new List<Card>();
            // A single controller is shared by every card character; while isHeFighting is true,
            // its Animator plays the RoundKick state.
            var controller = new RuntimeAnimatorController();
            controller.boolStates["isHeFighting"] = "RoundKick";
            foreach (string line in File.ReadAllLines(file))
            {
                // Blank lines and lines starting with # are skipped. A line with fewer than five
                // fields throws IndexOutOfRangeException, a non-integer field throws
                // FormatException, and extra fields are ignored.
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] values = line.Split(';');
                Card card = ScriptableObject.CreateInstance<Card>();
                // For example, "3;Kick;5;2;1" gives CardIndex 3, the name Card3, Damage 5, armor 2
                // and UseMana 1.
                card.CardIndex = int.Parse(values[0], CultureInfo.InvariantCulture);
                card.name = "Card" + card.CardIndex;
                card.Description = values[1];
                card.Damage = int.Parse(values[2], CultureInfo.InvariantCulture);
                card.armor = int.Parse(values[3], CultureInfo.InvariantCulture);
                card.UseMana = int.Parse(values[4], CultureInfo.InvariantCulture);
                card.CardImage = new Sprite();
                // Each card gets its own character prefab, Character plus its index, carrying a
                // NavMeshAgent and an Animator.
                card.playerCharacter = GameObject.CreatePrefab("Character" + card.CardIndex);
                card.playerCharacter.AddComponent<NavMeshAgent>();
                card.playerCharacter.AddComponent<Animator>().runtimeAnimatorController = controller;
                cards.Add(card);
            }
            return cards.ToArray();
        }

        /// <summary>
        /// Without a parent the object stays a scene root.
        /// </summary>
        static GameObject Add(string name, GameObject parent = null)
        {
            var gameObject = new GameObject(name);
            if (parent != null)
            {
                gameObject.transform.SetParent(parent.transform);
            }
            return gameObject;
        }

        /// <summary>
        /// The object is always a root; the position is a world position.
        /// </summary>
        static GameObject AddAt(string name, float x, float y, float z)
        {
            GameObject gameObject = Add(name);
            gameObject.transform.position = new Vector3(x, y, z);
            return gameObject;
        }

        static Button AddButton(string name, GameObject parent, UnityAction onClick)
        {
            // The button lives on a new child object named after the button and starts with
            // exactly one listener.
            Button button = Add(name, parent).AddComponent<Button>();
            button.onClick.AddListener(onClick);
            return button;
        }

        static Text AddText(string name, GameObject parent, string text = null)
        {
            Text label = Add(name, parent).AddComponent<Text>();
            label.text = text;
            return label;
        }

        /// <summary>
        /// Adds the card view's children Image, Description, Damage, Armor and Mana, and points the
        /// CardSlot's fields at them.
        /// </summary>
        static CardSlot AddCardSlot(GameObject gameObject)
        {
            CardSlot slot = gameObject.AddComponent<CardSlot>();
            slot.CardImageSlot = Add("Image", gameObject).AddComponent<Image>();
            slot.DescriptionSpace = AddText("Description", gameObject);
            slot.Damage = AddText("Damage", gameObject);
            slot.armor = AddText("Armor", gameObject);
            slot.mana = AddText("Mana", gameObject);
            return slot;
        }

        static void AddEventSystem()
        {
            // Each scene makes its own event system, because a load destroys the previous one, and
            // ConsoleHost.Click selects through EventSystem.current.
            EventSystem.current = Add("EventSystem").AddComponent<EventSystem>();
        }

        /// <summary>Scene 0: the main menu.</summary>
        public void BuildMainMenu()
        {
            AddEventSystem();
            GameObject canvas = Add("Canvas");
            MainMenu menu = canvas.AddComponent<MainMenu>();
            AddButton("Play", canvas, menu.PlayGame);
            AddButton("Quit", canvas, menu.GameQuit);

            // Preview is a root object; its Animator sits on the same object as ButtonFunction,
            // whose methods the four animation buttons call.
            GameObject preview = Add("Preview");
            preview.AddComponent<Animator>();
            ButtonFunction animations = preview.AddComponent<ButtonFunction>();
            AddButton("Idle", canvas, animations.Idle);
            AddButton("Walk", canvas, animations.Walk);
            AddButton("SprintJump", canvas, animations.SprintJump);
            AddButton("SprintSlide", canvas, animations.SprintSlide);

            GameObject camera = AddAt("Main Camera", 0, 2, -6);
            camera.AddComponent<Camera>();
            // The camera's target is a separate empty root object.
            camera.AddComponent<MovementCamera>().target = Add("CameraTarget");

            SceneTrader trader = Add("SceneTrader").AddComponent<SceneTrader>();
            trader.unbreak = Add("unbreak");
            trader.player1 = Player;
        }

        /// <summary>Scene 1: the deck builder, 44 card buttons in 11 panels of 4.</summary>
        public void BuildDeckBuilder()
        {
            AddEventSystem();
            GameObject canvas = Add("Canvas");
            GameObject tlo = Add("tlo", canvas);
            AddText("IloscKart", tlo);
            DeckBuilderScript deck = Add("DeckBuilder").AddComponent<DeckBuilderScript>();
            // The panels sit at Canvas/tlo/Panel/Panelmenu/ZoneBtn/ZoneVert, and panelList gets
            // their names Panel1 to Panel11.
            GameObject zone = Add("ZoneVert", Add("ZoneBtn", Add("Panelmenu", Add("Panel", tlo))));
            for (int panelNumber = 0; panelNumber < 11; panelNumber++)
            {
                GameObject panel = Add("Panel" + (panelNumber + 1), zone);
                deck.panelList.Add(panel.name);
                // Buttons are named 0 to 43 while cardList gets 1 to 44, so button i stands for
                // card i + 1. For example, Panel3 (panelNumber 2) holds buttons 8 to 11 and adds
                // cards 9 to 12.
                for (int i = panelNumber * 4; i < panelNumber * 4 + 4; i++)
                {
                    // Every card button starts with its Outline disabled, which show prints as
                    // "outline off".
                    AddButton(i.ToString(CultureInfo.InvariantCulture), panel, deck.CardClick).gameObject.AddComponent<Outline>().enabled = false;
                    deck.cardList.Add(i + 1);
                }
            }
            deck.SubmitButton = AddButton("Submit", canvas, deck.StartDeck).gameObject;
            deck.SaveDeckButton = AddButton("Save", canvas, deck.SaveDeck).gameObject;
            deck.LoadDeckButton = AddButton("Load", canvas, deck.LoadDeck).gameObject;
            deck.DelDeckButton = AddButton("Delete", canvas, deck.DelSavedDeck).gameObject;
            AddButton("Back", canvas, deck.BackPlayer);
            // The deck builder starts with save slot "1".
            deck.activeSave = new SaveData { SavedDeckNumber = "1" };
            deck.playerPrefab = PlayerPrefab;
            deck.player1 = Player;
        }

        /// <summary>Scene 2: the loading screen.</summary>
        public void BuildLoading()
        {
            AddEventSystem();
            Slider slider = Add("Slider", Add("Canvas")).AddComponent<Slider>();
            // Because the stub Slider clamps its value, the loading bar's value stays between 0
            // and 10000.
            slider.maxValue = 10000;
            Add("Loadscene").AddComponent<Loadscene>().mainSlider = slider;
        }

        /// <summary>Scene 5: the match, hosted by this process.</summary>
        public void BuildMatch()
        {
            AddEventSystem();
            // Set before the scripts are added, so they find the server active from their first
            // frame.
            NetworkServer.active = true;
            GameObject network = Add("NetworkManager");
            // NetworkRoomManager adds a copy of PlayerPrefab to the scene; ConsoleHost's join
            // command raises its clientIndex.
            network.AddComponent<NetworkRoomManager>().playerPrefab = PlayerPrefab;
            network.AddComponent<NetworkManagerHUD>();
            GameManager game = Add("GameManager").AddComponent<GameManager>();
            CardManager cards = Add("cardManager").AddComponent<CardManager>();
            Rounds rounds = Add("counterSpace").AddComponent<Rounds>();
            FighterList fighters = Add("FighterList").AddComponent<FighterList>();

            Movement movement = Add("Movement").AddComponent<Movement>();
            GameObject points = Add("Destinations");
            GameObject fields = Add("Fields", movement.gameObject);
            GameObject outlines = Add("Outlines", movement.gameObject);
            // Index i holds the listener of field i: Field0 calls _button1, and Field19 calls
            // _button20.
            UnityAction[] fieldClicks =
            {
                movement._button1, movement._button2, movement._button3, movement._button4, movement._button5,
                movement._button6, movement._button7, movement._button8, movement._button9, movement._button10,
                movement._button11, movement._button12, movement._button13, movement._button14, movement._button15,
                movement._button16, movement._button17, movement._button18, movement._button19, movement._button20,
            };
            var slots = new Slot[20];
            movement.buttons = new Button[20];
            // For example, i = 5 gives Point5 at (-5, 0, 4) with FieldPositions' second column as
            // z, the asset Slot5 with WhatSlotisIt 5 and that point as its destination, button
            // Field5 calling _button6, and Outline5.
            for (int i = 0; i < 20; i++)
            {
                GameObject point = Add("Point" + i, points);
                point.transform.position = new Vector3(FieldPositions[i, 0], 0, FieldPositions[i, 1]);
                slots[i] = ScriptableObject.CreateInstance<Slot>();
                slots[i].name = "Slot" + i;
                slots[i].destination = point.transform;
                slots[i].WhatSlotisIt = i;
                movement.buttons[i] = AddButton("Field" + i, fields, fieldClicks[i]);
                // Each field's outline is only an object with a MeshRenderer, under Outlines.
                Add("Outline" + i, outlines).AddComponent<MeshRenderer>();
            }
            movement.rodzicPunktow = points;
            movement.rodzicGuziorow = fields;
            movement.ParentOfOutlineGreen = outlines;

            GameObject hand = Add("Hand");
            // The four hand buttons Card1 to Card4 call cardSlot1 to cardSlot4, and each also
            // carries a card slot view.
            UnityAction[] handClicks = { movement.cardSlot1, movement.cardSlot2, movement.cardSlot3, movement.cardSlot4 };
            for (int i = 0; i < handClicks.Length; i++)
            {
                AddCardSlot(AddButton("Card" + (i + 1), hand, handClicks[i]).gameObject);
            }
            // Both Movement and CardManager are given the same Hand object in both of their parent
            // fields.
            movement.ParentOfCard = hand;
            movement.ParentOfCard2 = hand;
            movement.GM = game;
            cards.parentOfCards = hand;
            cards.ParentOfCard1 = hand;
            cards.GM = game;
            // CardManager receives every card loaded from cards.txt, in file order.
            cards.WholeCardList.AddRange(Cards);

            ShowInfoOfCard info = Add("ShowInfoOfCard").AddComponent<ShowInfoOfCard>();
            // The two card views, YourCard in enemyShower and EnemyCard in enemyInfoShower, are
            // children of the ShowInfoOfCard object.
            info.enemyShower = Add("YourCard", info.gameObject);
            AddCardSlot(info.enemyShower);
            info.enemyInfoShower = Add("EnemyCard", info.gameObject);
            AddCardSlot(info.enemyInfoShower);
            info.GM = game;
            movement.ShowInfo = info;

            GameObject hud = Add("HUD");
            rounds.RoundCounter = AddText("RoundCounter", hud);
            rounds.manaCounter = AddText("Mana", hud);
            // The waiting text starts as "waiting".
            rounds.WaitingForEndMoves = AddText("WaitingForEndMoves", hud, "waiting").gameObject;
            rounds.timeSlider = Add("TimeSlider", hud).AddComponent<Slider>();
            // Finiszer1 calls Rounds.PrzedTunelem, and the Attack button calls
            // GameManager.GotoEnemy.
            rounds.Finiszer1 = AddButton("Finiszer1", hud, rounds.PrzedTunelem).gameObject;
            AddButton("Attack", hud, game.GotoEnemy);
            rounds.GM = game;
            rounds.cM = cards;
            rounds.fighters = fighters;

            game.parentOfDestinations = points;
            game.cM = cards;
            game.ShowInfo = info;
            game.fighters = fighters;
            // The slots prefab carries the 20 Slot assets made above; like the character prefab,
            // it becomes part of the scene only through Instantiate.
            game.FuckingSlotsPref = GameObject.CreatePrefab("FuckingSlots");
            game.FuckingSlotsPref.AddComponent<FuckingSlots>().slots = slots;
            game.ActiveCharactersPref = GameObject.CreatePrefab("ActiveCharactersOnMap");
            game.ActiveCharactersPref.AddComponent<ActiveCharactersScript>();
            // The two facing points stand 40 units either side of the origin on the x axis.
            game.player1CharacterFaceTo = AddAt("FaceTo1", 40, 0, 0).transform;
            game.player2CharacterFaceTo = AddAt("FaceTo2", -40, 0, 0).transform;

            // The rig has two cameras, MainKamera at (0, 15, -35) and Kamera at the origin, each
            // with a Rigidbody that CameraMovement is given.
            CameraMovement rig = Add("CameraRig").AddComponent<CameraMovement>();
            rig.CameraLookAt = AddAt("CameraLookAt", 0, 0, 0);
            rig.MainKamera = AddAt("MainKamera", 0, 15, -35);
            rig.MainKamera.AddComponent<Camera>();
            rig.MainKamerarb = rig.MainKamera.AddComponent<Rigidbody>();
            rig.Kamera = Add("Kamera");
            rig.Kamera.AddComponent<Camera>();
            rig.kamerarb = rig.Kamera.AddComponent<Rigidbody>();
        }
    }
}
