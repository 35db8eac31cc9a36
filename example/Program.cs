using System;

// The start: builds scene 0 and hands each typed line to the game, until the input ends or the
// game quits.
var session = new Session(Console.Out);
string line;
while (!session.Quit && (line = Console.ReadLine()) != null)
{
    session.Execute(line);
}
