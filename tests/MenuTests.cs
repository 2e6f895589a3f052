/*
 * Runs the menu scene through the console host and checks the scene switch, quitting, the orbiting
 * camera, the preview animator, an object that survives a scene load, and the error lines for bad
 * commands. Each command's printed output is compared after carriage returns are removed, so the
 * checks hold whatever the platform's line endings.
 */
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MenuTests : HostTest
    {
        [Fact]
        public void PlayOpensTheDeckBuilderAndQuitEndsTheProgram()
        {
            Assert.Equal("scene 1\n", Run("click Play").Replace("\r", ""));
            Assert.NotNull(GameObject.Find("DeckBuilder"));

            // A second host writing to its own StringWriter takes the Quit command, so the test's
            // own host keeps running.
            var other = new ConsoleHost(new System.IO.StringWriter());
            other.Execute("click Quit");
            Assert.False(other.Running);
        }

        [Fact]
        public void TheMenuCameraOrbitsItsTarget()
        {
            Transform camera = GameObject.Find("Main Camera").transform;
            Vector3 target = GameObject.Find("CameraTarget").transform.position;
            Vector3 start = camera.position;

            Run("wait 2");

            // Two seconds of movement must carry the camera more than one unit. Its distance to
            // the target and its height must both match the start to three decimals, which is a
            // level circle around the target.
            Assert.True(Vector3.Distance(start, camera.position) > 1);
            Assert.Equal(Vector3.Distance(start, target), Vector3.Distance(camera.position, target), 3);
            Assert.Equal(start.y, camera.position.y, 3);
        }

        [Fact]
        public void EachPreviewButtonLeavesOnlyItsOwnBoolSet()
        {
            Animator preview = Find<Animator>("Preview");
            string[] bools = { "Walk", "SprintJump", "SprintSlide" };
            // Pressing Idle must leave all three bools false, since it matches none of the names
            // in the list.
            foreach (string pressed in new[] { "Walk", "SprintJump", "SprintSlide", "Idle" })
            {
                Run("click " + pressed);
                foreach (string name in bools)
                {
                    Assert.Equal(name == pressed, preview.GetBool(name));
                }
            }
        }

        [Fact]
        public void SceneTraderKeepsItsObjectThroughASceneLoad()
        {
            Run("click Play");
            // Once Play has loaded the next scene, "unbreak" is present and no object named
            // SceneTrader is.
            Assert.NotNull(GameObject.Find("unbreak"));
            Assert.Null(GameObject.Find("SceneTrader"));
        }

        [Fact]
        public void ALineThatCannotBeCarriedOutPrintsOneErrorLineAndTheHostGoesOn()
        {
            Run("click Play");
            // Each of the first five lines fails with exactly one error line and no exception. The
            // final "click Back" still runs and prints "scene 0".
            string printed = Run("dance", "click Submit", "click IloscKart", "remote DeckBuilder StartDeck", "wait x", "click Back");
            Assert.Equal(new[] { "error: unknown command: dance", "error: no object Submit", "error: IloscKart is not a button",
                "error: StartDeck with 0 arguments is not a command of DeckBuilder", "error: The input string 'x' was not in a correct format.", "scene 0" },
                printed.Replace("\r", "").TrimEnd('\n').Split('\n'));
        }
    }
}
