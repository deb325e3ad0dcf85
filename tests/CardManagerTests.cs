using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CardManagerTests : ResourcesFolder
{
    #region Helpers

    private CardManager CreateManager(int cardCount)
    {
        for (int i = 0; i < cardCount; i++)
        {
            Write("Textures/Common/Cards/Card" + i + ".png");
        }
        CardManager manager = new GameObject("CardManager").AddComponent<CardManager>();
        manager.Initialize();
        return manager;
    }

    private static List<string> Names(List<Texture2D> cards)
    {
        return cards.ConvertAll(card => card.name);
    }

    #endregion

    #region Tests

    [Fact]
    public void GetCards_DealsDistinctCardsThenLeftoversBeforeRecycledCards()
    {
        CardManager manager = CreateManager(5);

        List<string> dealt = Names(manager.GetCards(2));
        dealt.AddRange(Names(manager.GetCards(2)));
        List<string> nextHand = Names(manager.GetCards(2));

        // Five cards and two hands of two use four distinct names, so exactly one name is left
        // over; the third hand must start with it and take its second card from those already
        // dealt.
        Assert.Equal(4, dealt.Distinct().Count());
        string leftover = Enumerable.Range(0, 5).Select(i => "Card" + i).Except(dealt).Single();
        Assert.Equal(leftover, nextHand[0]);
        Assert.Contains(nextHand[1], dealt);
    }

    [Fact]
    public void GetCards_MoreThanTheDeckGivesTheWholeDeckOnce()
    {
        CardManager manager = CreateManager(3);

        Assert.Equal(new[] { "Card0", "Card1", "Card2" }, Names(manager.GetCards(5)).OrderBy(name => name));
    }

    [Fact]
    public void Reset_PutsEveryCardBack()
    {
        CardManager manager = CreateManager(3);
        manager.GetCards(1);

        manager.Reset();

        List<Texture2D> dealt = manager.GetCards(2);
        dealt.AddRange(manager.GetCards(1));
        Assert.Equal(3, dealt.Distinct().Count());
    }

    [Fact]
    public void Initialize_LoadsOnlyOnce()
    {
        CardManager manager = CreateManager(2);
        // This file appears only after the first load, so getting two cards back when asking for
        // three shows that neither the second Initialize nor Reset reads the folder again.
        Write("Textures/Common/Cards/Extra.png");

        manager.Initialize();
        manager.Reset();

        Assert.Equal(2, manager.GetCards(3).Count);
    }

    [Fact]
    public void ResetAndRecycling_CanDealEitherCardFirst()
    {
        CardManager manager = CreateManager(2);
        HashSet<string> firstAfterReset = new HashSet<string>();
        HashSet<bool> recycledInSameOrder = new HashSet<bool>();

        for (int i = 0; i < 50; i++)
        {
            manager.Reset();
            List<string> hand = Names(manager.GetCards(2));
            firstAfterReset.Add(hand[0]);
            recycledInSameOrder.Add(Names(manager.GetCards(2))[0] == hand[0]);
        }

        // Each set must hold both values: either card can come first after Reset, and a recycled
        // hand can start with the same card or the other one. If both orders were equally likely,
        // fifty rounds that all agree would have a chance of 2 in 2^50.
        Assert.Equal(2, firstAfterReset.Count);
        Assert.Equal(2, recycledInSameOrder.Count);
    }

    #endregion
}
