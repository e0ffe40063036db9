// The start command's program: launches the Android head's MainActivity on the stand-in phone
// (stubs/Mono.Android), prints the screen, then runs one command a line ("tap TEXT", "back") until
// end of input or "quit".
using System;
using Android;

var phone = Phone.Launch(typeof(Xpuzzle.Droid.MainActivity).Assembly);
Console.Write(phone.Screen());
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
    Console.Write(phone.Do(line));
