/*
 * xUnit tests drive the mod through the stub hooks and read the results from the player and the
 * options tab. Before each test, the constructor resets the static hook fields and held keys,
 * enables the mod and raises OnModsInit. Frame then simulates one Artificer mechanics call, and
 * the tests check explosiveJump, the grab flag and the options items.
 */
using System.Linq;
using Menu.Remix.MixedUI;
using UnityEngine;
using Xunit;
using static MoreSlugcats.MoreSlugcatsEnums.SlugcatStatsName;

namespace RebindArtificer
{
    public class RebindArtificerTests
    {
        public RebindArtificerTests()
        {
            // Hook fields and held keys are static and outlive each test instance, so they are
            // cleared before the mod registers again.
            On.RainWorld.OnModsInit = null;
            On.Player.ClassMechanicsArtificer = null;
            Input.heldKeys.Clear();
            new RebindArtificer().OnEnable();
            new RainWorld().OnModsInit();
        }

        /// <summary>
        /// Jump is always pressed, so the result depends only on grab, that player's held key and
        /// the slugcat.
        /// </summary>
        private static Player Frame(int playerNumber, SlugcatStats.Name slugcat, bool grab)
        {
            Player player = new Player { SlugCatClass = slugcat };
            player.playerState.playerNumber = playerNumber;
            player.input[0].pckp = grab;
            player.input[0].jmp = true;
            player.ClassMechanicsArtificer();
            return player;
        }

        [Fact]
        public void HeldKeyOfThatPlayerMakesJumpWithoutGrab()
        {
            // C is bound only for player 1, so player 0 and a non-Artificer on player 1 get no
            // jump, and the jump comes without the grab flag being set.
            RebindArtificerConfig.ArtificerKey[1].Value = KeyCode.C;
            Input.heldKeys.Add(KeyCode.C);
            Player player = Frame(1, Artificer, false);
            Assert.True(player.explosiveJump && !player.input[0].pckp);
            Assert.False(Frame(0, Artificer, false).explosiveJump || Frame(1, new SlugcatStats.Name(), false).explosiveJump);
            // The Expedition flag lets the key work for a slugcat other than Artificer.
            Expedition.ExpeditionGame.explosivejump = true;
            Assert.True(Frame(1, new SlugcatStats.Name(), false).explosiveJump);
        }

        [Fact]
        public void GrabAndJumpWorkUntilDisabled()
        {
            // By default grab plus jump still jumps; after disabling, the jump is suppressed while
            // grab stays set.
            Assert.True(Frame(0, Artificer, true).explosiveJump);
            RebindArtificerConfig.DisableVanillaArtificerKey.Value = true;
            Player player = Frame(0, Artificer, true);
            Assert.True(!player.explosiveJump && player.input[0].pckp);
        }

        [Fact]
        public void OptionsBindKeysAndShowCombination()
        {
            var options = MachineConnector.registeredOIs[RebindArtificer.MOD_ID];
            options.Initialize();
            var items = options.Tabs[0].items;
            Assert.Equal(RebindArtificerConfig.ArtificerKey, items.OfType<OpKeyBinder>().Select(binder => binder.configurable));
            OpCheckBox checkBox = items.OfType<OpCheckBox>().Single();
            Assert.Same(RebindArtificerConfig.DisableVanillaArtificerKey, checkBox.configurable);
            // After Update, the label follows the checkbox's shown value, even though its
            // configurable was never set.
            checkBox.value = "true";
            options.Update();
            Assert.Contains(items.OfType<OpLabel>(), label => label.text.EndsWith("is disabled."));
        }
    }
}
