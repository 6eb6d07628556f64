// Stands in for Rain World: loads the mod, prints its options, then takes a line each:
// key <player 0-3> <KeyCode>
// disable <true|false>
// frame <player 0-3> <slugcat> <held key, or -> [grab] [jump] [expedition]
using System;
using System.Linq;
using Menu.Remix.MixedUI;
using UnityEngine;

// The mod is enabled before OnModsInit is raised so that its hook is in place when the event
// fires; the next line's dictionary lookup throws KeyNotFoundException if nothing registered an
// interface under MOD_ID.
new RebindArtificer.RebindArtificer().OnEnable();
new RainWorld().OnModsInit();
OptionInterface options = MachineConnector.registeredOIs[RebindArtificer.RebindArtificer.MOD_ID];
options.Initialize();
var items = options.Tabs[0].items;
foreach (OpLabel label in items.OfType<OpLabel>())
{
    Console.WriteLine(label.text);
}
OpCheckBox checkBox = items.OfType<OpCheckBox>().Single();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ');
    if (words[0] == "key")
    {
        // The n-th key binder on the tab is taken as player n's binding; a key name that is not a
        // KeyCode member throws.
        items.OfType<OpKeyBinder>().ElementAt(int.Parse(words[1])).configurable.Value = Enum.Parse<KeyCode>(words[2]);
    }
    else if (words[0] == "disable")
    {
        // Only the checkbox's shown value changes before Update, so the printed label follows the
        // pending choice; the configurable is set afterwards so that later frames use it.
        checkBox.value = words[1];
        options.Update();
        Console.WriteLine(items.OfType<OpLabel>().Last(label => label.text.StartsWith("The regular")).text);
        checkBox.configurable.Value = words[1] == "true";
    }
    else if (words[0] == "frame")
    {
        // One held key at most per frame, and "-" leaves none held.
        Input.heldKeys.Clear();
        if (words[3] != "-")
        {
            Input.heldKeys.Add(Enum.Parse<KeyCode>(words[3]));
        }
        // Any name other than Artificer gets a fresh Name object, so it never matches Artificer.
        Player player = new Player { SlugCatClass = words[2] == "Artificer" ? MoreSlugcats.MoreSlugcatsEnums.SlugcatStatsName.Artificer : new SlugcatStats.Name() };
        player.playerState.playerNumber = int.Parse(words[1]);
        player.input[0].pckp = words.Contains("grab");
        player.input[0].jmp = words.Contains("jump");
        Expedition.ExpeditionGame.explosivejump = words.Contains("expedition");
        player.ClassMechanicsArtificer();
        Console.WriteLine(player.explosiveJump ? "explosive jump" : "no jump");
    }
}
