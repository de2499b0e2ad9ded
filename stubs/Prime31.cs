// Stand-in for Prime31's Play Game Services and Tapjoy plugins, services that can't be reached
// here: the player accepts sign-in, and what was shown is kept for the host to read.
using System.Collections.Generic;

namespace Prime31
{
    public static class PlayGameServices
    {
        public static bool signedIn;
        public static string shown;
        public static bool isSignedIn() => signedIn;
        public static void authenticate() => signedIn = true;
        public static void showLeaderboards() => shown = "leaderboards";
        public static void showAchievements() => shown = "achievements";
    }

    /// <summary>An offerwall whose placements have content once requested; it keeps a points balance.</summary>
    public static class Tapjoy
    {
        public static string sdkKey, shown;
        public static int balance;
        static readonly HashSet<string> available = new HashSet<string>();

        public static void init(string key, bool debug) => sdkKey = key;
        public static void requestPlacement(string name) => available.Add(name);
        public static bool isPlacementContentAvailable(string name) => available.Contains(name);

        public static void showPlacementContent(string name)
        {
            available.Remove(name);
            shown = name;
        }

        public static void spendCurrency(int points) => balance -= points;
        public static int getCurrencyBalance() => balance;
    }
}
