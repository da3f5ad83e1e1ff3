namespace OblivionMP.SDK.Serverside.Items;

internal sealed class BarterPrices
{
    /// <summary>The engine refuses a buy above 209% of barter value.</summary>
    public const double MaxBuyMultiplier = 2.09;

    private const int ExpertSkillMin = 75;
    private const int MasterSkillMin = 100;
    /// <summary>The Expert merchant perk gives a merchant two hundred extra barter gold.</summary>
    private const int ExpertExtraBarterGold = 200;

    /// <summary>A sell price is never negative.</summary>
    private const int MinSellPrice = 0;

    public bool IsMaster(int mercantile) => mercantile >= MasterSkillMin;

    public int MerchantGold(int barterGold, int mercantile) => mercantile < ExpertSkillMin ? barterGold : barterGold + ExpertExtraBarterGold;

    /// <summary>A buy is worth the unit value times the count, a Master merchant pays exactly that, others a markup of up to two hundred and nine percent.</summary>
    public bool IsBuyPriceValid(int unitValue, int count, int price, bool isMaster)
    {
        if (count <= 0 || unitValue < 0) return false;

        long worth = (long)unitValue * count;
        if (isMaster) return price == worth;

        long max = (long)Math.Ceiling(unitValue * MaxBuyMultiplier) * count;
        return price >= worth && price <= max;
    }

    /// <summary>A sell is worth what the merchant can afford at most, and a Master merchant pays exactly that.</summary>
    public bool IsSellPriceValid(int unitValue, int count, int price, int merchantGold, bool isMaster)
    {
        if (count <= 0 || unitValue < 0) return false;

        long worth = (long)int.Min(unitValue, merchantGold) * count;
        if (isMaster) return price == worth;

        return price >= MinSellPrice && price <= worth;
    }
}
