// A plain stand-in for the game engine, not the engine: resources are files under one folder on disk,
// found by their relative path without extension.
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        #region Variables

        /// <summary>
        /// The folder that stands for the engine's Resources folder; a relative one starts in the
        /// current directory.
        /// </summary>
        public static string Folder = "Resources";

        #endregion

        #region Public methods

        public static Object Load(string path)
        {
            string name = Path.GetFileName(path);
            return LoadAll<Object>(Path.GetDirectoryName(path)).FirstOrDefault(asset => asset.name == name);
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Path.Combine(Folder, path);
            if (!Directory.Exists(folder))
            {
                return new T[0];
            }
            return Directory.GetFiles(folder).Select(LoadFile).OfType<T>().ToArray();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// A .png is a Texture2D, a .txt or .xml a TextAsset; other files are no asset.
        /// </summary>
        private static Object LoadFile(string file)
        {
            Object asset = null;
            switch (Path.GetExtension(file))
            {
                case ".png":
                    asset = new Texture2D();
                    break;
                case ".txt":
                case ".xml":
                    asset = new TextAsset(File.ReadAllText(file));
                    break;
            }
            if (asset != null)
            {
                asset.name = Path.GetFileNameWithoutExtension(file);
            }
            return asset;
        }

        #endregion
    }
}
