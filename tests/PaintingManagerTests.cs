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
        Assert.Equal(new Vector2(640, 480), manager.GetResolution(painting));
    }

    [Fact]
    public void GetAuthorAndResolution_WithoutCreditsGiveTheFallbacks()
    {
        PaintingManager manager = CreateManager();

        Texture2D painting = manager.LoadTexture("Untitled");

        Assert.Equal("?", manager.GetAuthor(painting));
        Assert.Equal(new Vector2(512, 512), manager.GetResolution(painting));
    }

    #endregion
}
