// A plain stand-in for the game engine, not the engine: the assets that Resources loads from disk.
namespace UnityEngine
{
    public class Texture2D : Object
    {
    }

    public class TextAsset : Object
    {
        #region Constructors

        public TextAsset(string text)
        {
            this.text = text;
        }

        #endregion

        #region Public members

        public string text { get; private set; }

        #endregion
    }
}
