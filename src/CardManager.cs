/*
 * Keeps a deck of card textures loaded from Resources and deals them, reshuffling dealt cards back
 * in only when too few remain. Initialize loads the textures once and calls Reset, which shuffles
 * every card into the unused pile. GetCards then moves cards from the front of that pile to the
 * used pile.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardManager : MonoBehaviour
{
    #region Singleton

    static CardManager m_Instance = null;
    public static CardManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                GameObject go = new GameObject("CardManager");
                m_Instance = go.AddComponent<CardManager>();
            }
            return m_Instance;
        }
    }
    public static bool IsInstanceNull
    {
        get
        {
            return (m_Instance == null);
        }
    }
    CardManager() { }

    ~CardManager() { }

    #endregion

    #region Constantes

    const string CARD_FOLDER = "Textures/Common/Cards";

    #endregion

    #region Variables privées

    bool m_IsInitialized = false;

    List<Texture2D> m_Cards = new List<Texture2D>();
    List<Texture2D> m_UnusedCards = new List<Texture2D>();
    List<Texture2D> m_UsedCards = new List<Texture2D>();

    #endregion

    #region Fonctions Unity

    void Awake()
    {
        m_Instance = null;
    }

    void OnDestroy()
    {
        UnloadCards();
        m_Cards = null;
        m_UnusedCards = null;
        m_UsedCards = null;
    }

    #endregion

    #region Interface publique

    public void Initialize()
    {
        // The flag stops repeated calls from reloading and reshuffling the deck.
        if (!m_IsInitialized)
        {
            m_IsInitialized = true;
            LoadCards();
        }
    }

    public List<Texture2D> GetCards(int nb)
    {
        List<Texture2D> ret = new List<Texture2D>();

        if (m_UnusedCards.Count < nb)
        {
            // Dealt cards go at random indices at or after minRange, so the cards still unused
            // stay in front and are dealt first. With 2 unused, 5 used and nb 3, the 2 old cards
            // come first, then 1 reshuffled card.
            int minRange = m_UnusedCards.Count;
            foreach (Texture2D texture in m_UsedCards)
            {
                m_UnusedCards.Insert(Random.Range(minRange, m_UnusedCards.Count + 1), texture);
            }
            m_UsedCards.Clear();
        }

        for (int i = 0; i < nb; ++i)
        {
            // This is reached only when the whole deck is smaller than nb, so the result can hold
            // fewer than nb cards.
            if (i >= m_UnusedCards.Count)
                break;

            ret.Add(m_UnusedCards[i]);
            m_UsedCards.Add(m_UnusedCards[i]);
        }

        if (m_UnusedCards.Count > 0)
        {
            // Min keeps the range within the list when fewer than nb cards remained.
            m_UnusedCards.RemoveRange(0, Mathf.Min(nb, m_UnusedCards.Count));
        }

        return ret;
    }

    public void Reset()
    {
        m_UnusedCards.Clear();
        m_UsedCards.Clear();

        foreach (Texture2D texture in m_Cards)
        {
            // Each card goes at a random index from the front to the end of those already placed,
            // which shuffles the full deck.
            m_UnusedCards.Insert(Random.Range(0, m_UnusedCards.Count + 1), texture);
        }
    }

    #endregion

    #region Fonctions privées

    void UnloadCards()
    {
        if (m_Cards != null) m_Cards.Clear();
        if (m_UnusedCards != null) m_UnusedCards.Clear();
        if (m_UsedCards != null) m_UsedCards.Clear();
    }

    void LoadCards()
    {
        UnloadCards();

        // The deck holds every Texture2D found under CARD_FOLDER.
        m_Cards = new List<Texture2D>(Resources.LoadAll<Texture2D>(CARD_FOLDER));

        Reset();
    }

    #endregion
}
