/*
 * Drives a hosted match through text commands and checks the board, the hand and the HUD after
 * each step. Every test first calls StartMatch, choosing whether the second side joins, and then
 * mixes three kinds of input: local clicks on named objects, "remote" commands as if sent by the
 * other side, and raw NetworkServer.ReceiveCommand calls. The assertions then read shared game
 * state (Game.FS.slots, the Cards lists, Game.AC) and the scene objects, so each step's effect is
 * checked both in the data and in what is spawned. Field 18 and field 19 hold the two bosses
 * throughout.
 */
using System.Linq;
using Mirror;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class MatchTests : HostTest
    {
        [Fact]
        public void TheMatchStartsWithTheHandTheOtherDeckAndBothBosses()
        {
            StartMatch(join: false, arrive: false);
            Assert.NotNull(GameObject.Find("FuckingSlots(Clone)"));
            Assert.NotNull(GameObject.Find("ActiveCharactersOnMap(Clone)"));
            // The fourth hand card's texts are read in the order Description, Damage, Armor, Mana,
            // so its mana cost is the last value, 3.
            Assert.Equal(new[] { "Giermek: szarza z tarcza", "7", "5", "3" },
                new[] { "Description", "Damage", "Armor", "Mana" }.Select(part => Text("Hand/Card4/" + part)));
            Assert.Equal("20", Text("HUD/Mana"));
            // Range(21, 24) yields 21 to 44, and 46 is added after them, so the list holds 25
            // entries with 45 left out.
            Assert.Equal(Enumerable.Range(21, 24).Append(46), Cards.cardList2.Select(card => card.CardIndex));

            Run("remote GameManager CmdTurnThisON");
            // Once the command runs, card 46 sits on field 18 and card 45 on field 19, and each
            // one's spawned object stands at its field's position.
            Assert.Equal(46, Game.FS.slots[18].Character.CardIndex);
            Assert.Equal(45, Game.FS.slots[19].Character.CardIndex);
            Assert.Equal(Field(18), GameObject.Find("Character46(Clone)").transform.position);
            Assert.Equal(Field(19), GameObject.Find("Character45(Clone)").transform.position);
        }

        [Fact]
        public void Player1PlacesCardsItCanPay()
        {
            StartMatch(join: true);
            Run("remote counterSpace Tunel", "click Field4", "click Card1");
            // Placing Card1 on field 4 takes the mana from 20 down to 11, a cost of 9.
            Assert.Equal("11", Text("HUD/Mana"));
            Transform character = GameObject.Find("Character1(Clone)").transform;
            Assert.Equal(Field(4), character.position);
            Assert.True(character.forward.x < 0);
            Assert.Equal(1, Game.FS.slots[4].Character.CardIndex);
            Assert.Equal(character.gameObject, Character(Game.FS.slots[4].Character));
            Assert.Null(Cards.cardList[0]);
            Assert.Equal(1, Game.AC.cwel);

            // Card2 brings the mana from 11 down to 4. The Card3 placement that follows is
            // refused, so field 10 stays empty and hand entry 2 is kept.
            Run("click Field6", "click Card2", "click Field10", "click Card3");
            Assert.Equal("4", Text("HUD/Mana"));
            Assert.Equal(2, Game.FS.slots[6].Character.CardIndex);
            Assert.Null(Game.FS.slots[10].Character);
            Assert.NotNull(Cards.cardList[2]);
        }

        [Fact]
        public void Player0PlacesACardThroughItsCommandsAndItsHandSlotEmpties()
        {
            StartMatch(join: false);
            Run("click Field0", "click Card1");
            Assert.Equal("11", Text("HUD/Mana"));
            Assert.Equal(1, Game.FS.slots[0].Character.CardIndex);
            // The piece on field 0 is found under the name Character21, while the slot's card
            // reports index 1.
            Transform character = GameObject.Find("Character21(Clone)").transform;
            Assert.Equal(Field(0), character.position);
            Assert.True(character.forward.x > 0);
            Assert.Null(Cards.cardList[0]);
            // Only after this short wait are all four texts of hand slot Card1 gone.
            Run("wait 0.1");
            Assert.All(new[] { "Description", "Damage", "Armor", "Mana" }, part => Assert.Null(Text("Hand/Card1/" + part)));
        }

        [Fact]
        public void TheOtherSidePlacesItsCard()
        {
            StartMatch(join: true);
            // Hand entry 0 of the other side is card 21, so it lands on field 5 as a player 0 card
            // and empties cardList2[0].
            OtherPlaces(0, 5);
            Card placed = Game.FS.slots[5].Character;
            Assert.Equal(21, placed.CardIndex);
            Assert.Equal(0, placed.witchPlayerYouAre);
            Assert.Equal(Field(5), Character(placed).transform.position);
            Assert.Null(Cards.cardList2[0]);

            // Two placements that arrive in one frame both reach the plain list of characters.
            NetworkServer.ReceiveCommand("GameManager", "CmdSetSlot", "7");
            NetworkServer.ReceiveCommand("GameManager", "CmdspawnPlayer1Charter", "1", "7");
            NetworkServer.ReceiveCommand("GameManager", "CmdSetSlot", "0");
            NetworkServer.ReceiveCommand("GameManager", "CmdspawnPlayer1Charter", "2", "0");
            Run("wait 0.1");
            // The synced list and the plain list must match element for element once both
            // placements have been processed.
            Assert.Equal(Game.AC.ActiveCharacterSyncList, Game.AC.ActiveCharacterList);
        }

        [Fact]
        public void FieldsAndHandAreUnlockedAndOutlinedByTheSelection()
        {
            StartMatch(join: false);
            string shown = Run("show");
            // Among the lines of "show" output that mention "locked", none may name a field.
            Assert.DoesNotContain("Field", string.Join("\n", shown.Split('\n').Where(line => line.Contains("locked"))));
            // Before anything is selected, player 0's placement fields are the ones outlined.
            Assert.Equal(new[] { 0, 5, 7, 11, 13 }, Outlined());
            Assert.False(Find<Button>("Card1").interactable);
            Run("click Field1");
            // Clicking field 1, which is not outlined, leaves the hand locked. Only the outlined
            // field 0 enables Card1.
            Assert.False(Find<Button>("Card1").interactable);
            Run("click Field0");
            Assert.True(Find<Button>("Card1").interactable);

            // The steps are: place on fields 0 and 7, end the turn, get it back with the remote
            // command, then select the piece on field 0.
            Run("click Card1", "click Field7", "click Card2", "click Finiszer1", "remote counterSpace Tunel", "click Field0");
            Assert.Equal(new[] { 1, 7, 18 }, Outlined());
            // Only the outlined fields can be clicked, so the two checks must give the same
            // indices.
            Assert.Equal(new[] { 1, 7, 18 }, Enumerable.Range(0, 20).Where(i => Find<Button>("Field" + i).interactable));

            // Right-clicking clears the own selection. Clicking the opponent's boss on field 19
            // then sets only currentEnemy.
            Run("rightclick", "wait 0.2", "click Field19");
            Assert.Null(Game.currentCharter);
            Assert.Equal(45, Game.currentEnemy.CardIndex);
            Run("rightclick", "wait 0.1");
            Assert.Null(Game.currentEnemy);

            // Switching from the piece on field 7 to the one on field 0 leaves none of field 7's fields,
            // and switching on to the own boss on field 18 leaves none of field 0's.
            Run("wait 0.1", "click Field7", "click Field0");
            Assert.Equal(new[] { 1, 7, 18 }, Outlined());
            Run("click Field18");
            Assert.Empty(Outlined());
        }

        /// <summary>
        /// Scans fields 0 to 19 in ascending order and returns each index whose outline object
        /// exists, so results compare directly to sorted arrays.
        /// </summary>
        static int[] Outlined() =>
            Enumerable.Range(0, 20).Where(i => GameObject.Find("Movement/Outlines/Outline" + i) != null).ToArray();

        [Fact]
        public void SelectedCharactersShowTheirCardInfo()
        {
            StartMatch(join: false);
            // Selecting the opponent's boss fills the EnemyCard panel with its description, damage
            // and armor.
            Run("click Field19");
            Assert.Equal(new[] { "Krol polnocy: obrona twierdzy", "6", "40" },
                new[] { "Description", "Damage", "Armor" }.Select(part => Text("ShowInfoOfCard/EnemyCard/" + part)));
            // After clearing the selection, placing Card1 on field 0 and then clicking that field
            // fills the YourCard panel instead.
            Run("rightclick", "wait 0.2", "click Field0", "click Card1", "click Field0");
            Assert.Equal(new[] { "Giermek: cios mieczem", "5", "8" },
                new[] { "Description", "Damage", "Armor" }.Select(part => Text("ShowInfoOfCard/YourCard/" + part)));
            Assert.Empty(Outlined());
        }

        [Fact]
        public void TheOtherSidesUnknownCardsFieldsAndHandSlotsAreIgnored()
        {
            StartMatch(join: true);
            Run("remote Player CmdsendInt 0", "remote Player CmdsendInt 47");
            // Neither 0 nor 47 is added, so the other side's deck count stays at 24.
            Assert.Equal(24, Cards.CardNumbers2.Count);

            // There are only 20 fields, numbered 0 to 19, so slot 20 leaves currentSlot2 unset.
            Run("remote GameManager CmdspawnPlayer1Charter 0 5", "remote GameManager CmdSetSlot 20");
            Assert.Null(Game.currentSlot2);
            // Card 30 is rejected on field 5 even though field 5 was first set as the slot.
            Run("remote GameManager CmdSetSlot 5", "remote GameManager CmdspawnPlayer1Charter 30 5");
            Assert.Null(Game.FS.slots[5].Character);
            // Together the three collections still hold only 3 entries, so none of the rejected
            // commands added a piece.
            Assert.Equal(3, Game.CardOnMap2.Count + Game.CardOnMap1.Count + Game.AC.ActiveCharacterList.Count);
        }
    }
}
