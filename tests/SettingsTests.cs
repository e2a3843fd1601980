/*
 * Builds Settings from the shipped data and requires every named entry of seven lists to be
 * present, along with both heroes, quests, dialogs and a few list lengths.
 */
using System.Linq;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void SettingsBuildFromTheShippedDataWithEveryNamedEntry()
    {
        var settings = new Settings();
        foreach (var list in new object[] { settings.Enemies, settings.Skills, settings.SkillsAmulet, settings.Improvements, settings.Items, settings.Scrolls, settings.Bottles })
            foreach (var property in list.GetType().GetProperties().Where(p => p.Name != "Length" && p.GetIndexParameters().Length == 0))
                Assert.True(property.GetValue(list) != null, list.GetType().Name + "." + property.Name);
        Assert.Equal("Archer", settings.Archer.name);
        Assert.Equal("Warrior", settings.Warrior.name);
        Assert.NotEmpty(settings.Quests);
        Assert.NotEmpty(settings.Dialogs);
        // Exactly one quest ends the freemium part, and it is Bones.
        Assert.Equal(new[] { settings.Quests.First(q => q.name == "Bones").GetID() }, settings.EndOfFreemiumQuests);
        Assert.True(settings.Rarities.Length >= 2 && settings.Hints.Length >= 2 && settings.Enemies.Length >= 2);
    }
}
