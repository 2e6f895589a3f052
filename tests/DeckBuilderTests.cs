/*
 * Tests the deck builder through the console host, starting each test after clicking Play; it
 * checks the selection count label, card outlines, the Save, Load, Delete and Submit buttons, the
 * save file and the scene opened.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class DeckBuilderTests : HostTest
    {
        public DeckBuilderTests()
        {
            Run("click Play");
        }

        /// <summary>
        /// Clicks each card button from from to to, both included, so Choose(0, 22) toggles 23
        /// cards.
        /// </summary>
        void Choose(int from, int to)
        {
            for (int i = from; i <= to; i++)
            {
                Run("click " + i);
            }
        }

        static bool Outlined(int card) => Find<Outline>(card.ToString()).enabled;

        [Fact]
        public void CardsAreSelectedAndDeselectedUpToTwentyFour()
        {
            Choose(0, 22);
            Assert.Contains("IloscKart \"23/24\"", Run("show"));
            Assert.Null(GameObject.Find("Submit"));
            Assert.False(Find<Button>("Save").interactable);

            Run("click 5");
            Assert.False(Outlined(5));
            // With card 5 deselected, cards 23 and 24 fill the deck to 24, so the click on 25 is
            // refused and it stays unoutlined.
            Choose(23, 25);
            Assert.True(Outlined(24));
            Assert.False(Outlined(25));
            Assert.Contains("IloscKart \"24/24\"", Run("show"));
            Assert.NotNull(GameObject.Find("Submit"));
        }

        [Fact]
        public void SaveLoadAndDeleteADeck()
        {
            Choose(0, 23);
            Run("click Save");
            string file = Path.Combine(SaveFolder, "1.save");
            Assert.Contains("<SavedDeckNumber>1</SavedDeckNumber>", File.ReadAllText(file));
            Assert.Null(GameObject.Find("Save"));

            // Changes the selection so that Load has something to undo: card 0 is turned off and
            // card 30 on.
            Run("click 0", "click 30");
            Run("click Load");
            Assert.True(Outlined(0));
            Assert.False(Outlined(30));
            Assert.Contains("IloscKart \"24/24\"", Run("show"));

            Run("click Delete");
            Assert.False(File.Exists(file));
            Assert.Null(GameObject.Find("Load"));
            Assert.True(Find<Button>("Save").interactable);
        }

        [Fact]
        public void SubmitPutsTheChosenCardsShuffledIntoThePlayerAndOpensLoadingBackOpensTheMenu()
        {
            Assert.Contains("scene 0", Run("click Back"));
            Run("click Play");
            Choose(20, 43);
            Assert.Contains("scene 2", Run("click Submit"));
            // Buttons 20 to 43 give card numbers 21 to 44, one above the button name; sorted, the
            // list matches, and the unsorted check shows it was shuffled.
            Assert.Equal(Enumerable.Range(21, 24), Host.Setups.Player.PlayerCardLIst.OrderBy(n => n));
            Assert.NotEqual(Enumerable.Range(21, 24), Host.Setups.Player.PlayerCardLIst);
        }

        [Fact]
        public void TheLoadingScreenFillsItsSliderAndOpensTheMatch()
        {
            Choose(0, 23);
            Run("click Submit");
            // The match scene opens only after the full 100 seconds; at 99.9 the slider reads
            // 9990.
            Assert.DoesNotContain("scene 5", Run("wait 99.9"));
            Assert.Equal(9990, Find<Slider>("Slider").value);
            Assert.Contains("scene 5", Run("wait 0.1"));
        }
    }
}
