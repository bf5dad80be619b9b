/// <summary>
/// Project-wide constant ids. IAPIDS are the store product ids of the IAP shop; the remove-ad
/// banner id is the one PurchaseNoAdIAP checks.
/// </summary>
public static class consts
{
    public static class IAPIDS
    {
        public const string RUBY = "dorvivex.heartless.ruby";
        public const string GOLD = "dorvivex.heartless.gold";
        public const string KOMERU_ROOKIE = "dorvivex.heartless.komerurookie";
        public const string REMOVE_AD_BANNER = "dorvivex.heartless.removeadbanner";

        /// <summary>Every product the shop sells, as configured with the store.</summary>
        public static readonly string[] ALL = { RUBY, GOLD, KOMERU_ROOKIE, REMOVE_AD_BANNER };
    }
}
