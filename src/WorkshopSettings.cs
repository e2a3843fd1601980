/// <summary>
/// Workshop tuning numbers, loaded as the single Game.Settings.Workshop from the Settings folder.
/// </summary>
public class WorkshopSettings : BaseSettings
{
  public float RepairCoeff = 1;
  public float FixPenalty = 0.25f;
}
