/*
 * Reads every public static property of Strings and of its nested types under two languages and
 * requires text from each. The finally block puts English back because CurrentLanguage is static
 * and other tests read it.
 */
using System;
using System.Linq;
using System.Reflection;
using I2.Loc;
using Xunit;

public class LanguageTests
{
    [Fact]
    public void EveryStringsTermHasTextInEachLanguageThatLanguageDialogOffers()
    {
        var properties = typeof(Strings).GetNestedTypes().Concat(new[] { typeof(Strings) }).SelectMany(t => t.GetProperties(BindingFlags.Public | BindingFlags.Static)).ToArray();
        // Guards against the reflection finding no terms and passing with nothing checked.
        Assert.True(properties.Length > 1000);
        try
        {
            foreach (var language in new[] { "English", "Russian" })
            {
                LocalizationManager.CurrentLanguage = language;
                foreach (var property in properties)
                    Assert.False(string.IsNullOrEmpty((string)property.GetValue(null)), language + ": " + property.DeclaringType.Name + "." + property.Name);
            }
            Assert.Equal("Enter Forest 1-2", string.Format(Strings.Dialogs_Loading.EnterForest, "1-2"));
        }
        finally { LocalizationManager.CurrentLanguage = "English"; }
    }
}
