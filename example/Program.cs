// Starts the game as the Unity player would, with the options of Session, then runs the commands typed on standard
// input, one a line, until its end.
using System;

var session = new Session(args, Console.Out);
for (string line; (line = Console.ReadLine()) != null;) session.Run(line);
