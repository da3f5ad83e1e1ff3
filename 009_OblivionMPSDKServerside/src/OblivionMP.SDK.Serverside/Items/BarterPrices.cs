namespace OblivionMp.Sdk.Serverside.Items;

// Validates a player's buy and sell offers against the barter rules.
//
// A price is whole-number gold for the whole stack. A master merchant trades at its exact
// value, an ordinary one within the allowed range. A sale is capped by the merchant's gold.
//
// Stateless, so shared.
internal sealed class BarterPrices
{
    // The most a buy may cost per unit, as a multiple of the unit value, rounded up.
    public const double MaxBuyMultiplier = 2.09;

    private const int ExpertSkillMin = 75;
    private const int MasterSkillMin = 100;

    // Added to the merchant's gold at Expert Mercantile and above.
    private const int ExpertExtraBarterGold = 200;

    private const int MinSellPrice = 0;

    public bool IsBuyPriceValid(int unitValue, int count, int price, bool isMaster)
    {
        if (count <= 0 || unitValue < 0)
            return false;

        var unitValueTimesCount = (long)unitValue * count;
        if (isMaster)
            return price == unitValueTimesCount;

        var maxPrice = (long)Math.Ceiling(unitValue * MaxBuyMultiplier) * count;
        return price >= unitValueTimesCount && price <= maxPrice;
    }

    public bool IsSellPriceValid(int unitValue, int count, int price, int merchantGold,
        bool isMaster)
    {
        if (count <= 0 || unitValue < 0)
            return false;

        var unitValueTimesCount = (long)Math.Min(unitValue, merchantGold) * count;
        if (isMaster)
            return price == unitValueTimesCount;
        return price >= MinSellPrice && price <= unitValueTimesCount;
    }

    // Whether the client's Mercantile makes it a master merchant.
    public bool IsMaster(int mercantile) => mercantile >= MasterSkillMin;

    // The merchant's gold, raised at Expert Mercantile and above.
    public int MerchantGold(int barterGold, int mercantile)
    {
        if (mercantile < ExpertSkillMin)
            return barterGold;
        return barterGold + ExpertExtraBarterGold;
    }
}
