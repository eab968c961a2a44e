// Starts the game at the main menu and reads a player's commands, one a line, until the input ends or `quit`.
var host = new Host(Console.Out, "prefs.txt");
for (string line; (line = Console.ReadLine()) != null && host.Do(line);) { }
