// Stand-ins for the game, BepInEx, R2API, Unity and Wwise.
using System;
using System.Collections.Generic;
using R2API.Networking.Interfaces;
using RoR2;
using RoR2.Audio;
using UnityEngine;
using UnityEngine.Networking;

namespace UnityEngine
{
    /// <summary>
    /// Only null counts as false here, whereas Unity also treats a destroyed object as false.
    /// </summary>
    public class Object { public static implicit operator bool(Object exists) => exists != null; }
    public class Component : Object { public GameObject gameObject; }
    public class ScriptableObject { public static T CreateInstance<T>() where T : new() => new T(); }
    public struct Transform { public Vector3 position; }
    public class WaitForSeconds { public WaitForSeconds(float seconds) { } }
    public class GameObject : Object
    {
        private Component component;
        public Transform transform;
        /// <summary>
        /// Keeps a single component, so each AddComponent replaces the last, unlike Unity, which
        /// keeps them all.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() => (T)(component = new T { gameObject = this });
        public T GetComponent<T>() where T : Component => component as T;
    }
    public struct Vector3
    {
        public float x, y, z;
        public override string ToString() => (x, y, z).ToString();
    }
}

namespace UnityEngine.Networking
{
    /// <summary>
    /// A plain settable field that starts true, unlike Unity, where this reports whether a server
    /// is running.
    /// </summary>
    public class NetworkServer { public static bool active = true; }
    public class NetworkWriter { public void Write(Vector3 value) => NetworkReader.sent = value; }
    public class NetworkReader
    {
        internal static Vector3 sent;
        public Vector3 ReadVector3() => sent;
    }
}

public class AkSoundEngine
{
    public static uint GetIDFromString(string eventName) => (uint)eventName.GetHashCode();
    public static void PostEvent(string eventName, GameObject gameObject) => Console.WriteLine(eventName + " at " + gameObject.transform.position);
}

namespace BepInEx
{
    public class BepInDependency : Attribute { public BepInDependency(string DependencyGUID) { } }
    public class BepInPlugin : Attribute { public BepInPlugin(string GUID, string Name, string Version) { } }
    public class BaseUnityPlugin : Component { protected Logging.ManualLogSource Logger = new Logging.ManualLogSource(); }
}

namespace BepInEx.Logging
{
    public class ManualLogSource { public void LogInfo(object data) => Console.WriteLine("[Info] " + data); }
}

namespace R2API
{
    public class ItemAPI { }
    public class LanguageAPI { }
    public class SoundAPI
    {
        public class SoundBanks { public static void Add(byte[] bank) => Console.WriteLine("sound bank added: " + bank.Length + " bytes"); }
    }
    public class ContentAddition
    {
        public static void AddNetworkSoundEventDef(NetworkSoundEventDef def) => EntitySoundManager.eventNames[AkSoundEngine.GetIDFromString(def.eventName)] = def.eventName;
    }
}

namespace R2API.Utils
{
    public class R2APISubmoduleDependency : Attribute { public R2APISubmoduleDependency(params string[] submodules) { } }
}

namespace R2API.Networking
{
    public enum NetworkDestination { Clients }
    public static class NetworkingAPI
    {
        public static void RegisterMessageType<T>() where T : INetMessage, new() { }
        /// <summary>
        /// Sends nothing: it copies the message through the static vector into a new instance and
        /// runs OnReceived locally whatever the destination, unlike R2API, which delivers to remote
        /// peers.
        /// </summary>
        public static void Send(this INetMessage message, NetworkDestination destination)
        {
            message.Serialize(new NetworkWriter());
            INetMessage received = (INetMessage)Activator.CreateInstance(message.GetType());
            received.Deserialize(new NetworkReader());
            received.OnReceived();
        }
    }
}

namespace R2API.Networking.Interfaces
{
    public interface INetMessage
    {
        void Serialize(NetworkWriter writer);
        void Deserialize(NetworkReader reader);
        void OnReceived();
    }
}

namespace RoR2
{
    public enum DamageType { Generic, VoidDeath }
    public class DamageInfo { public DamageType damageType; }
    public class ItemDef { }
    public class CharacterBody : Component { public Inventory inventory = new Inventory(); }
    public class DamageReport
    {
        public GameObject attacker;
        public DamageInfo damageInfo;
    }
    public class DLC1Content
    {
        public class Items { public static ItemDef CritGlassesVoid = new ItemDef(); }
    }
    public class Inventory : Component
    {
        public Dictionary<ItemDef, int> itemCounts = new Dictionary<ItemDef, int>();
        public int GetItemCount(ItemDef itemDef) => itemCounts.TryGetValue(itemDef, out int count) ? count : 0;
    }
    public class GlobalEventManager
    {
        public static void ServerDamageDealt(DamageReport damageReport)
        {
            On.RoR2.GlobalEventManager.ServerDamageDealt(report => Console.WriteLine("hit: " + report.damageInfo.damageType), damageReport);
        }
    }
}

namespace RoR2.Audio
{
    public class NetworkSoundEventDef { public string eventName; }
    public class EntitySoundManager
    {
        internal static Dictionary<uint, string> eventNames = new Dictionary<uint, string>();
        public static void EmitSoundServer(uint akEventId, GameObject gameObject) => AkSoundEngine.PostEvent(eventNames[akEventId], gameObject);
    }
}

namespace On.RoR2
{
    public class GlobalEventManager
    {
        public delegate void orig_ServerDamageDealt(DamageReport damageReport);
        public delegate void hook_ServerDamageDealt(orig_ServerDamageDealt orig, DamageReport damageReport);
        public static hook_ServerDamageDealt ServerDamageDealt;
    }
}
