/// <summary>
/// Progress counter for the current quest stage, starting at 0.
/// </summary>
[System.Serializable]
public class GoalModel
{
    private int value;

    public int Value
    {
        get { return value; }
        set { this.value = value; }
    }
}
