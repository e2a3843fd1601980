/*
 * Pins QuestSystem.Compare: Less and More are strict, so equal values fail both, while Equal holds
 * for equal values.
 */
using Xunit;

public class QuestSystemTests
{
    [Fact]
    public void ConditionsCompareLessMoreAndEqualStrictly()
    {
        Assert.True(QuestSystem.Compare(3, 5, QuestSettings.CompareType.Less));
        Assert.False(QuestSystem.Compare(5, 5, QuestSettings.CompareType.Less));
        Assert.True(QuestSystem.Compare(6, 5, QuestSettings.CompareType.More));
        Assert.False(QuestSystem.Compare(5, 5, QuestSettings.CompareType.More));
        Assert.True(QuestSystem.Compare(5, 5, QuestSettings.CompareType.Equal));
    }
}
