/*
 * Checks how the localization manager reads keyed texts from XML/localization/EN/localization.xml:
 * escaped newlines, defaults, elements without a key, repeated text, a missing file, forced
 * reloads and duplicate keys. Each test writes a strings document into its own Resources folder
 * and builds the manager with new, so the strings are expected to load in the constructor.
 */
using System;
using Xunit;

public class LocalizationManagerTests : ResourcesFolder
{
    #region Helpers

    private void WriteStrings(string strings)
    {
        Write("XML/localization/EN/localization.xml", "<strings>" + strings + "</strings>");
    }

    #endregion

    #region Tests

    [Fact]
    public void GetLocalizedText_GivesTheKeysTextOrTheDefault()
    {
        // The backslash is doubled in the C# literal, so the file holds a backslash followed by n,
        // and the manager is expected to turn that into a real newline.
        WriteStrings("<string key=\"welcome\"><text>Hello\\nthere</text></string>");

        LocalizationManager manager = new LocalizationManager();

        Assert.Equal("Hello\nthere", manager.GetLocalizedText("welcome", "default"));
        Assert.Equal("default", manager.GetLocalizedText("absent", "default"));
    }

    [Fact]
    public void LoadStrings_SkipsElementsWithoutKeyAndKeepsTheLastText()
    {
        WriteStrings("<string><text>no key</text></string><string key=\"a\"><text>first</text><text>last</text></string>");

        LocalizationManager manager = new LocalizationManager();

        // The element without a key must add no entry, not even one under the empty key, and when
        // an element has two text elements the later one wins.
        Assert.Equal("default", manager.GetLocalizedText("", "default"));
        Assert.Equal("last", manager.GetLocalizedText("a", "default"));
    }

    [Fact]
    public void LoadStrings_WithoutFileGivesEveryDefault()
    {
        Assert.Equal("default", new LocalizationManager().GetLocalizedText("welcome", "default"));
    }

    [Fact]
    public void SetLanguage_ReloadsTheSameLanguageOnlyWhenForced()
    {
        WriteStrings("<string key=\"a\"><text>old</text></string>");
        LocalizationManager manager = new LocalizationManager();
        // The file changes after the strings have loaded, so only a forced SetLanguage to the
        // current language picks up the new text.
        WriteStrings("<string key=\"a\"><text>new</text></string>");

        manager.SetLanguage(LocalizationManager.Language.EN);
        Assert.Equal("old", manager.GetLocalizedText("a", "default"));

        manager.SetLanguage(LocalizationManager.Language.EN, true);
        Assert.Equal("new", manager.GetLocalizedText("a", "default"));
    }

    [Fact]
    public void LoadStrings_ThrowsOnDuplicateKey()
    {
        WriteStrings("<string key=\"a\"><text>1</text></string><string key=\"a\"><text>2</text></string>");

        Assert.Throws<ArgumentException>(() => new LocalizationManager());
    }

    #endregion
}
