using System;
using RdRandom;

// Read the length from the first argument
int length = int.Parse(args[0]);

// Print a value of each call
Console.WriteLine(Randomizer.GenerateKey(length));
Console.WriteLine(Randomizer.GenerateUInt());
Console.WriteLine(Convert.ToHexString(Randomizer.GenerateBytes(length)));
