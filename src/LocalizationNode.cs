/// <summary>
/// Holds one localized string's text, which stays empty when its XML entry has no text element.
/// </summary>
public class LocalizationNode
{

  private string m_Text = string.Empty;

  #region constructors
  public LocalizationNode()
  {

  }

  ~LocalizationNode()
  {

  }
  #endregion

  #region public methods
  public string Text
  {
    get
    {
      return m_Text;
    }
    set
    {
      m_Text = value;
    }
  }
  #endregion
}
