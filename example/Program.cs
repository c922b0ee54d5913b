/*
 * Creates the plugin and calls its Awake directly, then turns each "count:DamageType" argument
 * into a damage report, passed to the damage event, whose new attacker holds that many
 * CritGlassesVoid.
 */
using System;
using RoR2;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            new GameObject().AddComponent<VineBoom.ExamplePlugin>().Awake();
            foreach (string arg in args)
            {
                // For "1:VoidDeath", hit is ["1", "VoidDeath"]; a non-numeric count or unknown
                // type name throws.
                string[] hit = arg.Split(':');
                CharacterBody attacker = new GameObject().AddComponent<CharacterBody>();
                attacker.inventory.itemCounts[DLC1Content.Items.CritGlassesVoid] = int.Parse(hit[0]);
                DamageInfo damageInfo = new DamageInfo { damageType = Enum.Parse<DamageType>(hit[1]) };
                GlobalEventManager.ServerDamageDealt(new DamageReport { attacker = attacker.gameObject, damageInfo = damageInfo });
            }
        }
    }
}
