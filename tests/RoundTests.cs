/*
 * Plays rounds of a joined match, with the host as player 1 and the other side driven by remote
 * commands. OtherMoves and PlaceAndEndRound bundle the remote command sequences for a move and for
 * the opening placements. The tests cover moving, single and double attacks from either side,
 * death and removal at zero or less armor, turns passed by timer or button, and the match camera.
 * The armor values asserted are the worked results of each fight.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The host is player 1; the other side, player 0, moves first in every round.</summary>
    public class RoundTests : HostTest
    {
        public RoundTests()
        {
            // Every test begins with the second side already joined.
            StartMatch(join: true);
        }

        /// <summary>The other side moves its card (place on the map list, character index) between fields.</summary>
        void OtherMoves(int place, int character, int from, int to, int armor)
        {
            // The four commands must arrive in this order: the start field, the piece chosen at
            // that field, the target field, and finally the move itself with the piece's armor.
            Run("remote GameManager CmdSetLastSlot " + from, "remote GameManager CmdSetCurrentCharter2 " + place + " " + from,
                "remote GameManager CmdCharterDestionation " + to, "remote GameManager CmdChangeSlot " + to + " " + place + " " + character + " " + armor);
        }

        /// <summary>Round 0: the other side places its hand card on field 5, the host its hand card on field 6.</summary>
        void PlaceAndEndRound(int otherHand, int hostHand)
        {
            OtherPlaces(otherHand, 5);
            // Hand buttons are numbered from 1 and hand entries from 0, so hostHand 3 clicks
            // Card4.
            Run("remote counterSpace Tunel", "click Field6", "click Card" + (hostHand + 1), "click Finiszer1");
        }

        [Fact]
        public void BothSidesMoveTheirCharactersToEmptyNeighbourFields()
        {
            OtherPlaces(0, 5);
            Run("remote counterSpace Tunel", "click Field4", "click Card1", "click Finiszer1");
            Card other = Game.FS.slots[5].Character;
            Card own = Game.FS.slots[4].Character;

            // Moves map entry 1 (character 1) from field 5 to field 2 and reports armor 9. That
            // spends its moves and empties field 5.
            OtherMoves(1, 1, 5, 2, 9);
            Assert.Same(other, Game.FS.slots[2].Character);
            Assert.Null(Game.FS.slots[5].Character);
            Assert.True(other.CardMovesLeft <= 0);
            // The four seconds let the other side's walk finish before the position is compared.
            Run("wait 4", "remote counterSpace Tunel");
            Assert.Equal(Field(2), Character(other).transform.position);

            Run("click Field4", "click Field3", "wait 0.1");
            Assert.Same(own, Game.FS.slots[3].Character);
            Assert.Null(Game.FS.slots[4].Character);
            Assert.Equal(0, own.CardMovesLeft);
            Animator walker = Character(own).GetComponent<Animator>();
            // The run flag is on while the piece walks. After 2.2 seconds it is within 3 units of
            // field 3 and the flag is off.
            Assert.True(walker.GetBool("isHeRunning"));
            Run("wait 2.2");
            Assert.True(Vector3.Distance(Field(3), walker.transform.position) <= 3);
            Assert.False(walker.GetBool("isHeRunning"));
        }

        [Fact]
        public void Player1AttacksANeighbouringEnemyAndKillsItTheNextRound()
        {
            PlaceAndEndRound(0, 0);
            Card other = Game.FS.slots[5].Character;
            Card own = Game.FS.slots[6].Character;
            OtherMoves(1, 1, 5, 2, 9);
            Run("wait 4", "remote counterSpace Tunel", "click Field6", "click Field2", "click Attack");
            Animator attacker = Character(own).GetComponent<Animator>();
            bool kicked = false;
            // Polls in 0.1-second steps, 5 seconds at most, until the host piece's armor leaves 8,
            // and records whether RoundKick played at any point.
            for (int frame = 0; frame < 50 && own.armor == 8; frame++)
            {
                Run("wait 0.1");
                kicked |= attacker.GetCurrentAnimatorStateInfo(0).IsName("RoundKick");
            }
            Assert.True(kicked);
            // The host piece deals 5 (9 to 4) and takes 2 (8 to 6).
            Assert.Equal(new[] { 6, 4 }, new[] { Game.CardOnMap1[1].armor, Game.CardOnMap2[1].armor });
            Run("wait 4");
            Assert.Equal(Field(6), attacker.transform.position);

            Run("click Finiszer1", "wait 2", "remote counterSpace Tunel");
            // Once the turn comes back, no fight is left queued.
            Assert.Empty(Game.fighters.currentCharacters);
            GameObject enemy = Character(other);
            Run("click Field6", "click Field2", "click Attack", "wait 5");
            // 4 - 5 = -1 kills the enemy. Its object is destroyed, and Unity's == reports that as
            // null. The attacker then takes field 2 and field 6 empties.
            Assert.Equal(-1, other.armor);
            Assert.True(enemy == null);
            Assert.Same(own, Game.FS.slots[2].Character);
            Assert.Null(Game.FS.slots[6].Character);
        }

        [Fact]
        public void Player0AttacksThroughCmdSetFightersAndBothDeadCharactersAreRemoved()
        {
            PlaceAndEndRound(1, 3);
            Card other = Game.FS.slots[5].Character;
            Card own = Game.FS.slots[6].Character;
            GameObject otherCharacter = Character(other);
            GameObject ownCharacter = Character(own);
            OtherMoves(1, 1, 5, 2, 5);
            Run("wait 4", "remote counterSpace Tunel", "click Finiszer1");

            Run("remote GameManager CmdSetLastSlot 2", "remote GameManager CmdSetCurrentCharter2 1 2",
                "remote GameManager CmdSetCurrentEnemy2 1", "remote GameManager CmdSetFighters", "wait 5");
            // The other piece takes 7 (5 to -2) and the host piece takes 5 (5 to 0). Armor 0
            // counts as dead too, so both objects and both fields are cleared.
            Assert.Equal(new[] { 0, -2 }, new[] { own.armor, other.armor });
            Assert.True(ownCharacter == null);
            Assert.True(otherCharacter == null);
            Assert.Null(Game.FS.slots[6].Character);
            Assert.Null(Game.FS.slots[2].Character);
        }

        [Fact]
        public void Player1AttacksTwiceInATurnAndTheTurnPassesWhenBothFightsAreDone()
        {
            OtherPlaces(0, 5);
            Run("remote counterSpace Tunel", "click Field6", "click Card1", "click Field4", "click Card2", "click Finiszer1");
            Card other = Game.FS.slots[5].Character;
            OtherMoves(1, 1, 5, 3, 9);
            Run("wait 4", "remote counterSpace Tunel");

            // An attack with no enemy chosen is not queued; the first fight leaves 9 - 5 armor.
            Run("click Field6", "click Attack", "click Field3", "click Attack", "wait 4");
            Assert.Equal(4, other.armor);
            Run("click Field4", "click Field3", "click Attack", "click Finiszer1", "wait 6");
            // The second attacker deals 8, so 4 - 8 = -4. The round counter moves only after both
            // fights finish.
            Assert.Equal(-4, other.armor);
            Assert.Equal("2", Text("HUD/RoundCounter"));
        }

        [Fact]
        public void Player0AttacksTwiceInATurnThroughCmdSetFighters()
        {
            OtherPlaces(0, 5);
            OtherPlaces(1, 7);
            Run("remote counterSpace Tunel", "click Field6", "click Card3", "click Finiszer1", "wait 2");
            Card own = Game.FS.slots[6].Character;

            // The first CmdSetFighters comes before an enemy is set. Only the second one, after
            // CmdSetCurrentEnemy2, starts a fight.
            Run("remote GameManager CmdSetLastSlot 5", "remote GameManager CmdSetCurrentCharter2 1 5", "remote GameManager CmdSetFighters",
                "remote GameManager CmdSetCurrentEnemy2 1", "remote GameManager CmdSetFighters", "wait 4");
            Assert.Equal(7, own.armor);
            // This line sets no new enemy, so the attacker from field 7 strikes the same host
            // piece, which drops 5 more, from 7 to 2.
            Run("remote GameManager CmdSetLastSlot 7", "remote GameManager CmdSetCurrentCharter2 2 7", "remote GameManager CmdSetFighters", "wait 8");
            Assert.Equal(2, own.armor);
        }

        [Fact]
        public void TurnsPassByTimerOrButtonAndRoundsRefillTheHand()
        {
            Slider timer = Find<Slider>("TimeSlider");
            float before = timer.value;
            Run("wait 1");
            // The slider counts down one unit per second.
            Assert.Equal(before - 1, timer.value, 3);
            Assert.Null(GameObject.Find("Finiszer1"));
            Run("remote counterSpace Tunel", "click Field4", "click Card1", "click Field6", "click Card2");
            // The end-turn button shows up only after the host has placed cards.
            Assert.NotNull(GameObject.Find("Finiszer1"));

            Run("wait 90");
            // Running out the 90-second timer passes the turn. Round 1 begins with 15 mana, one
            // move for every piece and a refilled hand.
            Assert.Equal("1", Text("HUD/RoundCounter"));
            Assert.Equal("15", Text("HUD/Mana"));
            Assert.All(Game.CardOnMap1.Concat(Game.CardOnMap2), card => Assert.Equal(1, card.CardMovesLeft));
            Assert.DoesNotContain(null, Cards.cardList);
            Assert.Equal(new[] { "Giermek: kopniak z obrotu", "Giermek: szarza z tarcza" }, new[] { Text("Hand/Card1/Description"), Text("Hand/Card2/Description") });
            Assert.Null(GameObject.Find("Finiszer1"));

            Run("remote counterSpace Tunel", "click Field4", "click Field3", "click Finiszer1");
            // Once the host moves and then ends the turn, a waiting text appears and the button is
            // locked until the walk is over. Only about four seconds later does round 2 begin.
            Assert.Contains("HUD/WaitingForEndMoves \"waiting\"", Run("show"));
            Assert.False(Find<Button>("Finiszer1").interactable);
            Run("wait 2");
            Assert.Equal("1", Text("HUD/RoundCounter"));
            Run("wait 2");
            Assert.Equal("2", Text("HUD/RoundCounter"));
            Assert.Null(GameObject.Find("WaitingForEndMoves"));

            Run("remote counterSpace Tunel", "wait 88.5", "click Field3", "click Field2", "wait 1.4");
            // 88.5 + 1.4 seconds uses up the timer while the walk is still going, so the waiting
            // text shows and the round does not yet advance.
            Assert.NotNull(GameObject.Find("WaitingForEndMoves"));
            Assert.Equal("2", Text("HUD/RoundCounter"));
            // Pressed while the timer waits for the walk too, the button passes the turn only once.
            Run("click Finiszer1", "wait 2");
            Assert.Equal("3", Text("HUD/RoundCounter"));
            Assert.Null(GameObject.Find("Finiszer1"));
        }

        [Fact]
        public void TheMatchCameraCirclesTheBoardAndSpaceSwitchesToTheFreeCamera()
        {
            Transform main = GameObject.Find("MainKamera").transform;
            Vector3 lookAt = GameObject.Find("CameraLookAt").transform.position;
            Vector3 start = main.position;
            Run("axis Horizontal 1", "wait 3");
            // Holding the horizontal axis for 3 seconds moves the camera more than 2 units in x.
            // Height stays at 15 and the distance to the look-at point stays the same.
            Assert.True(main.position.x - start.x > 2);
            Assert.Equal(15, main.position.y, 3);
            Assert.Equal(Vector3.Distance(start, lookAt), Vector3.Distance(main.position, lookAt), 1);

            // Each Space press swaps between MainKamera and Kamera, and only one of the two exists
            // at a time.
            Run("key Space", "wait 0.1");
            Assert.Null(GameObject.Find("MainKamera"));
            Assert.NotNull(GameObject.Find("Kamera"));
            Run("key Space", "wait 0.1");
            Assert.NotNull(GameObject.Find("MainKamera"));
            Assert.Null(GameObject.Find("Kamera"));
        }
    }
}
