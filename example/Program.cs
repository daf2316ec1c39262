using System;

namespace Example
{
    // Does the host program's part: builds the calculators and calls them.
    internal static class Program
    {
        private static int Main(string[] args)
        {
            Console.WriteLine("usage: counterflow ...");
            return 1;
        }
    }
}
