/*
 * Loads key-to-text pairs for the current language from an XML text asset in Unity Resources and
 * serves lookups with a fallback. The constructor runs Init, which parses once, SetLanguage
 * reparses into the same dictionary, and GetLocalizedText reads it, returning the caller's default
 * for unknown keys.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class LocalizationManager
{
  #region enums 
  public enum Language
  {
    EN
  }
  #endregion

  #region constants
  private const string BASE_PATH = "XML/localization/";
  private const string XML_FILENAME = "localization";  
  private const string STRING_BASE_TAG = "strings";
  private const string STRING_ELEMENT_TAG = "string";
  private const string STRING_ELEMENT_KEY_ATTRIBUTE = "key";
  private const string STRING_ELEMENT_TEXT_PROPERTY = "text";
  #endregion

  #region variables
  private static LocalizationManager m_Instance;

  /// <summary>
  /// Starts at the enum's default value, EN, so the first load reads the EN folder.
  /// </summary>
  private Language m_Language;

  private Dictionary<string, LocalizationNode> m_LocalizationNodes = new Dictionary<string, LocalizationNode>();

  private bool m_IsInitialized = false;
  #endregion

  #region constructors
  public LocalizationManager()
  {
    this.Init();
  }

  ~LocalizationManager()
  {

  }
  #endregion

  #region public members
  public static LocalizationManager Instance
  {
    get
    {
      if (m_Instance == null)
      {
        m_Instance = new LocalizationManager();
      }

      return m_Instance;
    }
  }

  public void Init()
  {
    // The guard makes repeated calls no-ops, so after the first load strings are reloaded only
    // through SetLanguage.
    if (!m_IsInitialized)
    {
      m_IsInitialized = true;

      LoadStrings();
    }
  }

  public void SetLanguage(Language language, bool force = false)
  {
    // Reloads only when the language actually changes, unless force asks for a reparse anyway.
    if (m_Language != language || force)
    {
      m_Language = language;

      LoadStrings();
    }
  }

  public string GetLocalizedText(string key, string defaultValue)
  {
    if (m_LocalizationNodes.ContainsKey(key))
    {
      return m_LocalizationNodes[key].Text;
    }
    else
    {
      return defaultValue;
    }
  }
  #endregion

  #region private methods
  private void LoadStrings()
  {
    // Clearing first means a missing or empty asset leaves no strings, so every lookup returns its
    // default.
    m_LocalizationNodes.Clear();

    TextAsset xmlAsset = Resources.Load(GetLocalizationFilenamePath()) as TextAsset;

    if (xmlAsset != null && xmlAsset.text != string.Empty)
    {
      XmlDocument xmlDocument = new XmlDocument();
      xmlDocument.LoadXml(xmlAsset.text);

      XmlNodeList stringsNodeList = xmlDocument.GetElementsByTagName(STRING_BASE_TAG);

      foreach (XmlNode stringsNode in stringsNodeList)
      {
        foreach (XmlNode stringNode in stringsNode.ChildNodes)
        {
          if (stringNode.Name == STRING_ELEMENT_TAG)
          {
            string stringKey = string.Empty;

            foreach (XmlAttribute attribute in stringNode.Attributes)
            {
              if (attribute.Name == STRING_ELEMENT_KEY_ATTRIBUTE)
              {
                stringKey = attribute.Value;
              }
            }

            // Elements with a missing or empty key are skipped; an element with no text child
            // keeps empty text, and with several text children the last one wins.
            if (stringKey != string.Empty)
            {
              LocalizationNode localizationNode = new LocalizationNode();

              foreach (XmlNode nested in stringNode.ChildNodes)
              {
                if (nested.Name == STRING_ELEMENT_TEXT_PROPERTY)
                {
                  localizationNode.Text = ManageSpecialCharacters(nested.InnerText);
                }
              }

              // A repeated key makes Add throw, which stops the rest of the load.
              m_LocalizationNodes.Add(stringKey, localizationNode);
            }
          }
        }
      }
    }
  }

  private string GetLocalizationFilenamePath()
  {
    // With EN this yields XML/localization/EN/localization, given to Resources.Load without an
    // extension.
    return BASE_PATH + m_Language.ToString() + "/" + XML_FILENAME;
  }

  private string ManageSpecialCharacters(string text)
  {
    // Turns the two-character sequence backslash-n written in the XML into a real line break.
    text = text.Replace("\\n", "\n");

    return text;
  }
  #endregion

}
