// The start: `dotnet run --project example -- LEVEL` loads level 1, 2 or 3 and plays it, one frame
// of 1/60 s for each line read, until the input ends or the game quits.
using System;
using System.Linq;
using UnityEngine;

var level = new scene(int.Parse(args[0]));
string line;
for (int n = 1; !Application.quitCalled && (line = Console.ReadLine()) != null; n++)
{
    level.frame(line);
    var on = level.shown.Where(part => part.enabled).Select(part => part.gameObject.name).Distinct();
    var set = level.qte.bools.Where(b => b.Value).Select(b => b.Key);
    Console.WriteLine($"{n} stage {level.stageN} clicks {level.clicks} bar {level.bar.value:0.00} " +
        $"meter {level.meter.value:0.00} pass {level.pass:0.##} | {string.Join(" ", on)} | " +
        $"QTE played {level.qte.played ?? "-"} set {string.Join(" ", set)}");
}
