// Stand-in for Rain World, Unity, BepInEx and Remix: only what the mod and its host use.
using System;
using System.Collections.Generic;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version)
        {
        }
    }

    public class BaseUnityPlugin
    {
    }
}

namespace UnityEngine
{
    public enum KeyCode
    {
        None, C
    }

    public struct Vector2
    {
        public Vector2(float x, float y)
        {
        }
    }

    public struct Color
    {
        public static Color gray;
    }

    public static class Input
    {
        public static HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();

        /// <summary>
        /// Held keys come only from this static set, which callers fill and clear, unlike Unity,
        /// which reads the keyboard state for the current frame.
        /// </summary>
        public static bool GetKey(KeyCode key) => heldKeys.Contains(key);
    }
}

namespace Menu.Remix.MixedUI
{
    using UnityEngine;

    public class OptionInterface
    {
        public OpTab[] Tabs;

        public OptionInterface config => this;

        /// <summary>
        /// The key and the ConfigurableInfo are ignored, and nothing is stored or saved; this
        /// differs from Remix, whose Bind records the configurable under its key.
        /// </summary>
        public Configurable<T> Bind<T>(string key, T defaultValue, ConfigurableInfo info) => new Configurable<T> { Value = defaultValue };

        public virtual void Initialize()
        {
        }

        public virtual void Update()
        {
        }
    }

    public class Configurable<T>
    {
        public T Value;
    }

    public class ConfigurableInfo
    {
        public ConfigurableInfo(string description)
        {
        }
    }

    public class OpTab
    {
        public List<UIelement> items = new List<UIelement>();

        public OpTab(OptionInterface owner, string name)
        {
        }

        public void AddItems(params UIelement[] elements) => items.AddRange(elements);
    }

    public class UIelement
    {
    }

    public enum FLabelAlignment
    {
        Center, Left
    }

    public class OpLabel : UIelement
    {
        public string text;
        public Color color;

        public OpLabel(Vector2 pos, Vector2 size, string text, FLabelAlignment alignment = 0, bool bigText = false)
        {
            this.text = text;
        }
    }

    public class OpKeyBinder : UIelement
    {
        public Configurable<KeyCode> configurable;

        public OpKeyBinder(Configurable<KeyCode> configurable, Vector2 pos, Vector2 size)
        {
            this.configurable = configurable;
        }
    }

    public class OpCheckBox : UIelement
    {
        public Configurable<bool> configurable;
        public string value;

        public OpCheckBox(Configurable<bool> configurable, Vector2 pos)
        {
            this.configurable = configurable;
            value = configurable.Value ? "true" : "false";
        }
    }

    public static class MachineConnector
    {
        public static Dictionary<string, OptionInterface> registeredOIs = new Dictionary<string, OptionInterface>();

        public static void SetRegisteredOI(string id, OptionInterface oi) => registeredOIs[id] = oi;
    }
}

public class RainWorld
{
    public void OnModsInit() => On.RainWorld.OnModsInit?.Invoke(self => { }, this);
}

public class SlugcatStats
{
    public class Name
    {
    }
}

public class Player
{
    public SlugcatStats.Name SlugCatClass;
    public PlayerState playerState = new PlayerState();
    public InputPackage[] input = new InputPackage[10];
    public bool explosiveJump;

    public struct InputPackage
    {
        public bool pckp, jmp;
    }

    public class PlayerState
    {
        public int playerNumber;
    }

    public void ClassMechanicsArtificer() => (On.Player.ClassMechanicsArtificer ?? ((orig, self) => orig(self)))(self => self.explosiveJump = self.input[0].pckp && self.input[0].jmp, this);
}

namespace MoreSlugcats
{
    public static class MoreSlugcatsEnums
    {
        public static class SlugcatStatsName
        {
            public static SlugcatStats.Name Artificer = new SlugcatStats.Name();
        }
    }
}

namespace Expedition
{
    public static class ExpeditionGame
    {
        public static bool explosivejump;
    }
}

namespace On
{
    public static class RainWorld
    {
        public delegate void orig_OnModsInit(global::RainWorld self);
        public delegate void hook_OnModsInit(orig_OnModsInit orig, global::RainWorld self);
        /// <summary>
        /// This is a plain static field, unlike the event that MonoMod HookGen creates. Several
        /// hooks added with += therefore each receive the same orig instead of nesting.
        /// </summary>
        public static hook_OnModsInit OnModsInit;
    }

    public static class Player
    {
        public delegate void orig_ClassMechanicsArtificer(global::Player self);
        public delegate void hook_ClassMechanicsArtificer(orig_ClassMechanicsArtificer orig, global::Player self);
        public static hook_ClassMechanicsArtificer ClassMechanicsArtificer;
    }
}
