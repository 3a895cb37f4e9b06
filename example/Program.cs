// The start: one level run through the engine stand-in. The hero runs right for a second, then
// jumps, and its position and hp are printed as it goes.
using System;
using UnityStandIn;

Host.Reset();
var pl = Level.Hero();
Host.Run(1);
Console.WriteLine($"start    position {pl.transform.position}  hp {pl.hp}");
Host.Press("d");
for (int i = 1; i <= 5; i++)
{
    Host.Run(10);
    Console.WriteLine($"running  position {pl.transform.position}  hp {pl.hp}");
}
Host.Release("d");
Host.Press("w");
Host.Run(5);
Console.WriteLine($"jumped   position {pl.transform.position}  hp {pl.hp}  on the ground: {pl.on_ert}");
