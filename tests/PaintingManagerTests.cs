/*
 * Checks which paintings the manager deals and how it reads author and resolution from the Credits
 * folder, where each file is named after its painting plus a width x height suffix and holds the
 * author as its text. Each test fills its own Resources folder, then creates the manager through
 * AddComponent and calls Initialize.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PaintingManagerTests : ResourcesFolder
{
    #region Helpers

    private PaintingManager CreateManager()
    {
        Write("Textures/Common/Paintings/Sun_set.png");
        Write("Textures/Common/Paintings/Untitled.png");
        Write("Textures/Common/Paintings/Credits/Sun_set_640x480.txt", "Claire Morel");
        Write("Textures/Common/Paintings/Credits/Untitled.txt", "nobody");
        // Only the first credit file has a size suffix. Untitled.txt has none and Sketch_640.txt
        // has no texture, so the tests expect neither of them to make a painting dealable.
        Write("Textures/Common/Paintings/Credits/Sketch_640.txt", "nobody");
        PaintingManager manager = new GameObject("PaintingManager").AddComponent<PaintingManager>();
        manager.Initialize();
        return manager;
    }

    #endregion

    #region Tests

    [Fact]
    public void GetPaintings_DealsOnlyPaintingsWithCredits()
    {
        PaintingManager manager = CreateManager();

        List<Texture2D> paintings = manager.GetPaintings(3);

        Texture2D painting = Assert.Single(paintings);
        Assert.Equal("Sun_set", painting.name);
        Assert.Equal("Claire Morel", manager.GetAuthor(painting));
        // The test expects Sun_set_640x480 to give the name Sun_set and a resolution of 640 by
        // 480.
        Assert.Equal(new Vector2(640, 480), manager.GetResolution(painting));
    }

    [Fact]
    public void GetAuthorAndResolution_WithoutCreditsGiveTheFallbacks()
    {
        PaintingManager manager = CreateManager();

        Texture2D painting = manager.LoadTexture("Untitled");

        Assert.Equal("?", manager.GetAuthor(painting));
        // LoadTexture skips dealing, so a painting without a sized credit can still be queried,
        // and it must give both fallbacks.
        Assert.Equal(new Vector2(512, 512), manager.GetResolution(painting));
    }

    [Fact]
    public void ResetAndRecycling_CanShowEitherPaintingFirst()
    {
        Write("Textures/Common/Paintings/Harbour.png");
        // Harbour adds a second dealable painting, so the same two-item checks used for the cards
        // apply.
        Write("Textures/Common/Paintings/Credits/Harbour_800x600.txt", "Jan Visser");
        PaintingManager manager = CreateManager();
        HashSet<string> firstAfterReset = new HashSet<string>();
        HashSet<bool> recycledInSameOrder = new HashSet<bool>();

        for (int i = 0; i < 50; i++)
        {
            manager.Reset();
            List<Texture2D> shown = manager.GetPaintings(2);
            firstAfterReset.Add(shown[0].name);
            recycledInSameOrder.Add(manager.GetPaintings(2)[0].name == shown[0].name);
        }

        Assert.Equal(2, firstAfterReset.Count);
        Assert.Equal(2, recycledInSameOrder.Count);
    }

    #endregion
}
