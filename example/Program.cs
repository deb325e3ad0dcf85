// The engine's part and a game's calls, and no more: reads the Resources folder of the current
// directory and prints what comes back.
using System;
using System.Collections.Generic;
using UnityEngine;

// A lookup whose key has no entry gives the default, so these lines print the fallback when
// Resources holds no localization file for the starting language.
Console.WriteLine(LocalizationManager.Instance.GetLocalizedText("welcome", "(no welcome)"));
Console.WriteLine(LocalizationManager.Instance.GetLocalizedText("missing", "(default for missing)"));
// Passing true reloads the strings even if English is already current, so text changed on disk
// since start-up shows on the next line.
LocalizationManager.Instance.SetLanguage(LocalizationManager.Language.EN, true);
Console.WriteLine(LocalizationManager.Instance.GetLocalizedText("welcome", "(no welcome)"));

// The two prints around the first use of Instance show whether that access itself creates the
// manager.
Console.WriteLine("CardManager.IsInstanceNull: " + CardManager.IsInstanceNull);
CardManager cardManager = CardManager.Instance;
Console.WriteLine("CardManager.IsInstanceNull: " + CardManager.IsInstanceNull);
cardManager.Initialize();
for (int hand = 1; hand <= 3; hand++)
{
    PrintCards("Hand " + hand, cardManager.GetCards(2));
}
cardManager.Reset();
PrintCards("After Reset", cardManager.GetCards(2));

PaintingManager paintingManager = PaintingManager.Instance;
paintingManager.Initialize();
PrintPaintings(paintingManager.GetPaintings(2));
paintingManager.Reset();
PrintPaintings(paintingManager.GetPaintings(2));

// Destroy only finds and calls each manager's OnDestroy by reflection, as the engine would when it
// destroys a component.
UnityEngine.Object.Destroy(cardManager);
UnityEngine.Object.Destroy(paintingManager);

void PrintCards(string title, List<Texture2D> cards)
{
    Console.WriteLine(title + ": " + string.Join(", ", cards.ConvertAll(card => card.name)));
}

void PrintPaintings(List<Texture2D> paintings)
{
    foreach (Texture2D painting in paintings)
    {
        Vector2 resolution = paintingManager.GetResolution(painting);
        Console.WriteLine(painting.name + " by " + paintingManager.GetAuthor(painting) + ", " + resolution.x + "x" + resolution.y);
    }
}
