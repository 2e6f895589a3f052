using System;
using System.Collections.Generic;
using System.IO;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Drives the console host as its users do: one command a line, reading what it prints.</summary>
    public abstract class HostTest : IDisposable
    {
        protected readonly StringWriter Output = new StringWriter();
        protected readonly ConsoleHost Host;
        protected readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid());

        protected HostTest()
        {
            Application.persistentDataPath = SaveFolder;
            Host = new ConsoleHost(Output);
        }

        public void Dispose()
        {
            if (Directory.Exists(SaveFolder))
            {
                Directory.Delete(SaveFolder, true);
            }
        }

        /// <summary>Runs the lines and returns what they printed.</summary>
        protected string Run(params string[] lines)
        {
            int start = Output.GetStringBuilder().Length;
            foreach (string line in lines)
            {
                Host.Execute(line);
            }
            return Output.ToString().Substring(start);
        }

        protected static T Find<T>(string name)
        {
            GameObject found = GameObject.Find(name);
            Assert.NotNull(found);
            return found.GetComponent<T>();
        }

        protected static string Text(string path) => Find<UnityEngine.UI.Text>(path).text;

        protected static Vector3 Field(int field) => GameObject.Find("Destinations/Point" + field).transform.position;

        protected GameManager Game => Find<GameManager>("GameManager");
        protected CardManager Cards => Find<CardManager>("cardManager");

        protected static GameObject Character(Card card) => card.NavigatOne.gameObject;

        /// <summary>
        /// Opens the match with the deck 1..24 in order, as the loading screen does, and lets the
        /// other side send its deck 21..44 (twice) and arrive; after join the host is player 1.
        /// </summary>
        protected void StartMatch(bool join, bool arrive = true)
        {
            Host.Setups.Player.PlayerCardLIst = new List<int>();
            for (int number = 1; number <= 24; number++)
            {
                Host.Setups.Player.PlayerCardLIst.Add(number);
            }
            SceneManager.LoadScene(5);
            Run("wait 0.2");
            if (join)
            {
                Run("join", "wait 0.2");
            }
            for (int i = 0; i < 48; i++)
            {
                Run("remote Player CmdsendInt " + (21 + i % 24));
            }
            if (arrive)
            {
                Run("remote GameManager CmdTurnThisON");
            }
        }

        /// <summary>The other side (player 0) places its hand card on a field.</summary>
        protected void OtherPlaces(int hand, int field)
        {
            Run("remote GameManager CmdSetSlot " + field, "remote GameManager CmdspawnPlayer1Charter " + hand + " " + field,
                "remote GameManager CmdSetNavMeshiwgl " + hand);
        }
    }
}
