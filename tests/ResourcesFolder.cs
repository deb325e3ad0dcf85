using System;
using System.IO;
using Xunit;

// The tests share the stand-in's Resources folder, so they do not run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a fresh Resources folder of its own and writes its few items into it.
/// </summary>
public abstract class ResourcesFolder : IDisposable
{
    #region Constructors

    protected ResourcesFolder()
    {
        UnityEngine.Resources.Folder = Directory.CreateTempSubdirectory("Resources-").FullName;
    }

    public void Dispose()
    {
        Directory.Delete(UnityEngine.Resources.Folder, true);
    }

    #endregion

    #region Protected methods

    protected void Write(string path, string text = "")
    {
        string file = Path.Combine(UnityEngine.Resources.Folder, path);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, text);
    }

    #endregion
}
