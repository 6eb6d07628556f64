/*
 * Lets each of four players hold a chosen key instead of grab to trigger the Artificer explosive
 * jump, and can optionally turn off the usual grab-based combination. OnEnable hooks mod
 * initialisation, which registers the options interface. It also hooks the Artificer mechanics
 * method, which rewrites the current frame's pickup input around the original call. The options
 * class holds static configurables that the mechanics hook reads. Its constructor must therefore
 * run at mod init before any player update, or ArtificerKey is still null.
 */
using BepInEx;
using System.Security.Permissions;
using Menu.Remix.MixedUI;
using UnityEngine;

[assembly: System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.RequestMinimum, SkipVerification = true)]

namespace RebindArtificer
{
    [BepInPlugin(MOD_ID, MOD_NAME, MOD_VERSION)]

    public class RebindArtificer : BaseUnityPlugin
    {
        public const string MOD_ID = "alletor.rebindartificer";
        public const string MOD_NAME = "Rebind Artificer";
        public const string MOD_VERSION = "1.0.1";

        public void OnEnable()
        {
            On.RainWorld.OnModsInit += RainWorld_OnModsInit;
            On.Player.ClassMechanicsArtificer += ArtificerRebindHook;
        }

        private void RainWorld_OnModsInit(On.RainWorld.orig_OnModsInit orig, RainWorld self)
        {
            orig(self);
            MachineConnector.SetRegisteredOI(MOD_ID, new RebindArtificerConfig());
        }

        /// <summary>
        /// Changes only input[0], the current frame's input, and only while orig runs. Both flags
        /// record which change was made so it can be undone afterwards.
        /// </summary>
        private void ArtificerRebindHook(On.Player.orig_ClassMechanicsArtificer orig, Player self)
        {
            bool forceGrab = false;
            bool forceRelease = false;

            // Also applies to other slugcats when the Expedition explosive-jump perk flag is set.
            if (self.SlugCatClass == MoreSlugcats.MoreSlugcatsEnums.SlugcatStatsName.Artificer || Expedition.ExpeditionGame.explosivejump)
            {
                // playerNumber indexes a four-element array, so it must be 0 to 3.
                if (Input.GetKey(RebindArtificerConfig.ArtificerKey[self.playerState.playerNumber].Value))
                {
                    // Only sets the flag when grab is not already held. A real grab press is then
                    // left as is after orig.
                    if (!self.input[0].pckp)
                    {
                        forceGrab = true;
                        self.input[0].pckp = true;
                    }
                }
                else if (RebindArtificerConfig.DisableVanillaArtificerKey.Value)
                {
                    if (self.input[0].pckp)
                    {
                        self.input[0].pckp = false;
                        forceRelease = true;
                    }
                }
            }

            // For example, if the key is held but grab is not, orig sees grab as pressed.
            // Afterwards pckp goes back to false, so code running later in the frame sees the real
            // input.
            orig(self);

            if (forceGrab)
            {
                self.input[0].pckp = false;
            }

            if (forceRelease)
            {
                self.input[0].pckp = true;
            }
        }
    }

    public class RebindArtificerConfig : OptionInterface
    {
        public static Configurable<KeyCode>[] ArtificerKey;
        public static Configurable<bool> DisableVanillaArtificerKey;

        /// <summary>
        /// Runs at mod init via SetRegisteredOI and assigns the static fields the hook depends on.
        /// </summary>
        public RebindArtificerConfig()
        {
            ArtificerKey = new Configurable<KeyCode>[4];
            for (int playerNumber = 0; playerNumber < ArtificerKey.Length; playerNumber++)
            {
                // Entries are saved as ArtificerKey0 to ArtificerKey3. The default KeyCode.None
                // means no key is bound.
                ArtificerKey[playerNumber] = config.Bind($"ArtificerKey{playerNumber}", KeyCode.None, new ConfigurableInfo($"Change the explosive jump key for Player {playerNumber}"));
            }

            DisableVanillaArtificerKey = config.Bind("DisableVanillaArtificerKey", false, new ConfigurableInfo("Disable the vanilla key combination for explosive jumps? (grab + jump)"));
        }

        private OpLabel VanillaKeyComboText;
        private OpCheckBox DisableVanillaArtificerKeyCheckBox;

        public override void Initialize()
        {
            base.Initialize();

            OpTab mainTab = new OpTab(this, "Options");
            Tabs = new OpTab[]
            {
                mainTab
            };

            mainTab.AddItems(new UIelement[]
            {
                new OpLabel(new Vector2(200f, 515f), new Vector2(200f, 40f), "Rebind Artificer", FLabelAlignment.Center, true),
                new OpLabel(new Vector2(200f, 500f), new Vector2(200f, 15f), "version 1.0.1", FLabelAlignment.Center) { color = Color.gray },
                new OpLabel(new UnityEngine.Vector2(200f,460f), new UnityEngine.Vector2(200f,15f), "Select a button you want to hold instead of the grab key when performing an explosive jump:")
            });

            // Binders sit 150 units apart, at x = 25, 175, 325 and 475.
            for (int playerNumber = 0; playerNumber < ArtificerKey.Length; playerNumber++)
            {
                mainTab.AddItems(new UIelement[]
                {
                    new OpKeyBinder(ArtificerKey[playerNumber], new Vector2(25f + 150f * playerNumber, 400f), new Vector2(100f, 50f)),
                    new OpLabel(new Vector2(25f + 150f * playerNumber, 365f), new Vector2(100f, 50f), $"Player {playerNumber + 1}")
                });
            }

            mainTab.AddItems(new UIelement[]
            {
                new OpLabel(new UnityEngine.Vector2(200f,330f), new UnityEngine.Vector2(200f,15f), "To propel yourself with a blast, you will need to hold the key of your choosing and press jump."),
                VanillaKeyComboText = new OpLabel(new UnityEngine.Vector2(200f,315f), new UnityEngine.Vector2(200f,15f), "The regular key combination (grab + jump) " + (DisableVanillaArtificerKey.Value ?
            "is disabled." : "will also work."))
            });

            mainTab.AddItems(new UIelement[]
            {
                DisableVanillaArtificerKeyCheckBox = new OpCheckBox(DisableVanillaArtificerKey, new Vector2(25f, 240f)),
                new OpLabel(new Vector2(55f, 242f), new Vector2(200f, 15f), "Disable vanilla key combination for explosive jumps", FLabelAlignment.Left)
            });
        }

        /// <summary>
        /// Reads the checkbox's current string value rather than the saved configurable, so the
        /// label follows the box before changes are applied. This relies on Initialize having
        /// created both fields.
        /// </summary>
        public override void Update()
        {
            base.Update();
            VanillaKeyComboText.text = "The regular key combination (grab + jump) " + (DisableVanillaArtificerKeyCheckBox.value == "true" ?
            "is disabled." : "will also work.");
        }
    }
}
