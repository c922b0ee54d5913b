/*
 * Captures console output once in the static constructor, runs the example with three hits plus
 * one more, then checks that shared text: bank and log lines come first, one boom precedes the hit
 * lines, and a synced sound plays once NetworkServer.active is false.
 */
using System;
using System.IO;
using R2API.Networking;
using RoR2;
using UnityEngine.Networking;
using Xunit;

namespace VineBoom.Tests
{
    public class PluginTests
    {
        private static readonly StringWriter output = new StringWriter();

        static PluginTests()
        {
            // Redirected before Main, so plugin output lands in the buffer all tests read.
            Console.SetOut(output);
            Example.Program.Main(new[] { "1:VoidDeath", "1:Generic", "0:VoidDeath" });
            GlobalEventManager.ServerDamageDealt(new DamageReport { damageInfo = new DamageInfo() });
        }

        [Fact]
        public void LoadAddsTheBankThenLogs()
        {
            Assert.StartsWith("sound bank added: 0 bytes\n[Info] Awake done.\n", output.ToString());
        }

        [Fact]
        public void OnlyTheInstantKillBooms()
        {
            // The first three hit lines come from Main's arguments; the fourth comes from the bare
            // report, whose default damage type is Generic.
            Assert.Contains("PlayVineBoom at (0, 0, 0)\nhit: VoidDeath\nhit: Generic\nhit: VoidDeath\nhit: Generic\n", output.ToString());
        }

        [Fact]
        public void SyncSoundPlaysOnClientsOnly()
        {
            new SyncSound().Send(NetworkDestination.Clients);
            NetworkServer.active = false;
            new SyncSound(new UnityEngine.Vector3 { x = 1 }).Send(NetworkDestination.Clients);
            Assert.EndsWith("hit: Generic\nPlayVineBoom at (1, 0, 0)\n", output.ToString());
        }
    }
}
