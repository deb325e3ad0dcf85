/*
 * Builds a shuffled deck of painting names from credit text assets and deals painting textures
 * from it without repeats until the deck runs low. Initialize calls LoadPaintings once. That fills
 * the author and resolution maps, copies their keys as the painting list and calls Reset to
 * shuffle them into the unused list. GetPaintings deals names from the front of the unused list
 * into the used list, and shuffles used names back in when too few remain.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class PaintingManager : MonoBehaviour
{
	#region Constant definition
	
	private const string PAINTING_FOLDER = "Textures/Common/Paintings";
	private const string PAINTING_AUTHOR_FOLDER = "Textures/Common/Paintings/Credits";
	
	#endregion
	
	#region Member variables
	
	private bool m_IsInitialized;
	
	private List<string> m_Paintings = new List<string>();
	private List<string> m_UnusedPaintings = new List<string>();
	private List<string> m_UsedPaintings = new List<string>();
	
	/// <summary>
	/// Keys are credit asset names with the trailing "_WxH" part removed; values are the asset's
	/// text.
	/// </summary>
	private Dictionary<string, string> m_AuthorByPaintingName = new Dictionary<string, string>();
	private Dictionary<string, Vector2> m_ResolutionByPaintingName = new Dictionary<string, Vector2>();
	#endregion 

    
    #region Constructor

	private PaintingManager()
    {
    }
	
	#endregion
	
	#region Singleton

    private static PaintingManager m_Instance = null;

    public static PaintingManager Instance
    {
        get
        {
            // Lazily creates a new GameObject carrying the component on first access.
            if (m_Instance == null)
            {
                GameObject paintingManagerObject = new GameObject("PaintingManager");
				m_Instance = paintingManagerObject.AddComponent<PaintingManager>();
            }
            return m_Instance;
        }
    }

	public static bool IsInstanceNull
	{
	    get 
		{ 
			return m_Instance == null; 
		}
	}
	
	~PaintingManager()
	{
		
	}
	
	#endregion
	
	#region Methods

    private void Awake()
    {
        m_Instance = null;
    }

    private void OnDestroy()
    {
        UnloadPaintings();
        
        m_Paintings = null;
		m_UnusedPaintings = null;
		m_UsedPaintings = null;
    }

    public void Initialize()
    {
        if (m_IsInitialized == false)
        {
			m_IsInitialized = true;
			
			LoadPaintings();
        }
    }
    
    public List<Texture2D> GetPaintings(int nb)
	{
		List<Texture2D> paintings = new List<Texture2D>();
		
		// Used names go at random positions at or after startIndex, so names not yet dealt stay in
		// front and are dealt first. Example: unused [A], used [B, C], nb 2 gives startIndex 1, so
		// B and C land after A, and A is dealt with one of B or C.
		if (m_UnusedPaintings.Count < nb)
		{
			int startIndex = m_UnusedPaintings.Count;
			
			foreach (string paintingName in m_UsedPaintings)
			{
				m_UnusedPaintings.Insert(UnityEngine.Random.Range(startIndex, m_UnusedPaintings.Count + 1), paintingName);
			}
			
			m_UsedPaintings.Clear();
		}
		
		// Returns fewer textures than nb when there are fewer paintings in total.
		for (int i = 0; i < nb && i < m_UnusedPaintings.Count; i++)
		{
			paintings.Add(LoadTexture(m_UnusedPaintings[i]));
			m_UsedPaintings.Add(m_UnusedPaintings[i]);
		}
		
		if (m_UnusedPaintings.Count > 0)
		{
			// Drops the names just dealt; Min keeps the range inside the list.
			m_UnusedPaintings.RemoveRange(0, Mathf.Min(nb, m_UnusedPaintings.Count));
		}
		
		return paintings;
	}

    public string GetAuthor(Texture2D paintingTexture)
	{
		if (m_AuthorByPaintingName.ContainsKey(paintingTexture.name))
		{
			return m_AuthorByPaintingName[paintingTexture.name];
		}
		
		// Fallback when the texture's name has no credit entry.
		return "?";
	}
	
    public Vector2 GetResolution(Texture2D paintingTexture)
	{
		if (m_ResolutionByPaintingName.ContainsKey(paintingTexture.name))
		{
			return m_ResolutionByPaintingName[paintingTexture.name];
		}
		
		// Default size for textures whose name has no parsed resolution.
		return new Vector2(512,512);
	}

    public void Reset()
    {
		m_UnusedPaintings.Clear();
		m_UsedPaintings.Clear();
		
		foreach (string paintingName in m_Paintings)
		{
			// Inserting each name at a random index up to the current count produces a random
			// order.
			m_UnusedPaintings.Insert(UnityEngine.Random.Range(0, m_UnusedPaintings.Count + 1), paintingName);
		}
    }

    private void UnloadPaintings()
	{
		if (m_Paintings != null)
		{
			m_Paintings.Clear();
		}
		
        if (m_UnusedPaintings != null)
        {
			m_UnusedPaintings.Clear();
        }
		
		if (m_UsedPaintings != null)
		{
			m_UsedPaintings.Clear();
		}
	}
    
    private void LoadPaintings()
    {
		UnloadPaintings();
		
		LoadPaintingAuthors();
		
		// Only credit files whose names parsed successfully become paintings.
		m_Paintings = new List<string>(m_AuthorByPaintingName.Keys);

		Reset();
	}
	
	private void LoadPaintingAuthors()
	{
		TextAsset[] creditFiles = Resources.LoadAll<TextAsset>(PAINTING_AUTHOR_FOLDER);
		
		foreach (TextAsset creditFile in creditFiles)
		{
			int lastUnderscorePosition = creditFile.name.LastIndexOf('_');
			
			// Requiring a position above zero means the base name is non-empty. Example:
			// "Sunset_1024x768" gives name "Sunset" and resolution "1024x768".
			if (lastUnderscorePosition > 0)
			{
				string fileName = creditFile.name.Substring(0, lastUnderscorePosition);
				string resolution = creditFile.name.Substring(lastUnderscorePosition + 1, creditFile.name.Length - lastUnderscorePosition - 1);
				
				string[] resolutionValues = resolution.Split(new char[] { 'x' });
				
				int width = 0;
				int height = 0;
				
				// The suffix must split on 'x' into exactly two integers, or the file is skipped.
				if (resolutionValues.Length == 2 && int.TryParse(resolutionValues[0], out width) && int.TryParse(resolutionValues[1], out height))
				{
					// Two credit files with the same base name make Add throw.
					m_AuthorByPaintingName.Add(fileName, creditFile.text);
					m_ResolutionByPaintingName.Add(fileName, new Vector2(width, height));
				}
			}
		}
	}
	
	public Texture2D LoadTexture(string fileName)
	{
		// Joins with '/'. The as cast yields null when the asset is missing or not a Texture2D.
		return Resources.Load(PAINTING_FOLDER + System.IO.Path.AltDirectorySeparatorChar + fileName) as Texture2D;
	}
	
	#endregion
}
