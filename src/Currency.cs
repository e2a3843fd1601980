/// <summary>
/// The two currencies: gold and diamonds.
/// </summary>
public enum Currency
{
    Gold,
    Diamonds
}
