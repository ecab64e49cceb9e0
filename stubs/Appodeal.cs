// A plain stand-in for the Appodeal ad SDK, an ad service that is not reached from here and is not
// rebuilt. No ad is loaded unless a test's own call adds its type to loaded; show prints the type.
using System;
using System.Collections.Generic;

namespace AppodealAds.Unity.Api
{
    public class Appodeal
    {
        public static readonly HashSet<int> loaded = new HashSet<int>();

        public static bool isLoaded(int adTypes)
        {
            return loaded.Contains(adTypes);
        }

        public static void show(int adTypes)
        {
            Console.WriteLine("ad " + adTypes);
        }
    }
}
