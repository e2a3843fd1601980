/// <summary>
/// An immutable pairing of an amount with its currency. ToString prints only the amount, so 10 Gold
/// shows as 10.
/// </summary>
public struct Price
{
    public Price(int value, Currency currency)
        : this()
    {
        Value = value;
        Currency = currency;
    }

    public int Value { get; private set; }

    public Currency Currency { get; private set; }

    public override string ToString()
    {
        return Value.ToString();
    }
}
