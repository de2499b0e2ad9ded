// Stand-in for the IGAWorks Adpopcorn offerwall and LiveOps popup plugin, services that can't be
// reached here: what was opened and shown is kept for the host to read.
namespace IgaworksUnityPluginAOS
{
    public static class Adpopcorn
    {
        public static int opened;
        public static void openOfferwall() => opened++;
    }

    /// <summary>A popup shows only after its resources were requested.</summary>
    public static class LiveOps
    {
        public static bool requested;
        public static string shown;
        public static void requestPopupResource() => requested = true;

        public static void showPopUp(string spaceKey)
        {
            if (requested)
                shown = spaceKey;
        }
    }
}
