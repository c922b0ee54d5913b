/*
 * Plays a sound when an attacker holding the CritGlassesVoid item deals damage flagged VoidDeath.
 * Awake registers the SyncSound message, loads an embedded sound bank, and registers a network
 * sound event named PlayVineBoom. It then hooks the server's damage-dealt handler: matching hits
 * emit the sound on the attacker's object, and the original handler always runs afterwards.
 * SyncSound carries one world position between peers.
 */
using BepInEx;
using System.Collections;
using R2API;
using R2API.Utils;
using System.IO;
using RoR2.Audio;
using R2API.Networking;
using R2API.Networking.Interfaces;
using RoR2;
using UnityEngine;

namespace VineBoom
{
    [BepInDependency("com.bepis.r2api")]
    [R2APISubmoduleDependency(nameof(ItemAPI), nameof(LanguageAPI), nameof(NetworkingAPI), nameof(SoundAPI))]
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]

    public class ExamplePlugin : BaseUnityPlugin
    {
        public const string PluginGUID = "IxveLor.THUDLenses";
        public const string PluginAuthor = "IxveLor";
        public const string PluginName = "THUDLenses";
        public const string PluginVersion = "1.0.2";
        public const float sound_delay = 2.88f;

        IEnumerator DelayPostSound(float delayTime, Vector3 pos)
        {
            yield return new WaitForSeconds(delayTime);

            GameObject gameObject = new GameObject()
            {
                transform = { position = pos }
            };

            AkSoundEngine.PostEvent("PlayVineBoom", gameObject);

            new SyncSound(pos).Send(NetworkDestination.Clients);
        }

        public void Awake()
        {
            NetworkingAPI.RegisterMessageType<SyncSound>();
            Log.Init(Logger);

            // The whole bank is read into memory and given to SoundAPI; the event name registered
            // here is the same string that GetIDFromString hashes in the hook.
            using (Stream stream = GetType().Assembly.GetManifestResourceStream("VoidReaverVineBoom.Bank.bnk"))
            {
                byte[] bank = new byte[stream.Length];
                stream.Read(bank, 0, bank.Length);
                SoundAPI.SoundBanks.Add(bank);
                NetworkSoundEventDef networkSoundEventDef = ScriptableObject.CreateInstance<NetworkSoundEventDef>();
                networkSoundEventDef.eventName = "PlayVineBoom";
                ContentAddition.AddNetworkSoundEventDef(networkSoundEventDef);
            }

            On.RoR2.GlobalEventManager.ServerDamageDealt += (orig, report) =>
            {
                // A hit with no attacker yields a null body, so the item check below fails and
                // only the original handler runs.
                CharacterBody characterBody = report.attacker ? report.attacker.GetComponent<CharacterBody>() : null;
                if (characterBody && characterBody.inventory && characterBody.inventory.GetItemCount(DLC1Content.Items.CritGlassesVoid) > 0)
                {
                    if (report.damageInfo.damageType.HasFlag(DamageType.VoidDeath))
                    {
                        uint akEventId = AkSoundEngine.GetIDFromString("PlayVineBoom");
                        EntitySoundManager.EmitSoundServer(akEventId, characterBody.gameObject);
                    }
                }
                // The original handler is called after the sound check, whether or not a sound was
                // emitted, so normal damage processing always continues.
                orig(report);
            };

            Log.LogInfo(nameof(Awake) + " done.");
        }

        public void Update()
        {
        }
    }

    public class SyncSound : INetMessage
    {
        private Vector3 soundPosition;
        public SyncSound()
        {
        }

        public SyncSound(Vector3 soundPosition)
        {
            this.soundPosition = soundPosition;
        }

        public void Deserialize(UnityEngine.Networking.NetworkReader reader)
        {
            soundPosition = reader.ReadVector3();
        }

        public void OnReceived()
        {
            // Only peers without an active server post the sound, so a host skips it here.
            if (!UnityEngine.Networking.NetworkServer.active)
            {
                AkSoundEngine.PostEvent("PlayVineBoom", new GameObject() { transform = { position = soundPosition } });
            }
        }

        /// <summary>
        /// Exactly one Vector3 is written, matching the single ReadVector3 in Deserialize; the two
        /// must stay in step.
        /// </summary>
        public void Serialize(UnityEngine.Networking.NetworkWriter writer)
        {
            writer.Write(soundPosition);
        }
    }
}
