/// <summary>
/// Shop tuning numbers, loaded as the single Game.Settings.Shop from the Settings folder;
/// serialized values replace the defaults shown.
/// </summary>
public class ShopSettings: BaseSettings
{
  public float DurabilityStep = 1;
  public float MarkdownKoeff = 0.5f;
  public int VendorUpdate = 2;
  public float MagicCost = 1.1f;
}
