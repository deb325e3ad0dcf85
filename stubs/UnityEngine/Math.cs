// A plain stand-in for the game engine, not the engine: the vector and number helpers the project
// calls.
namespace UnityEngine
{
    public struct Vector2
    {
        #region Public members

        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        #endregion
    }

    public static class Mathf
    {
        public static int Min(int a, int b)
        {
            return System.Math.Min(a, b);
        }
    }

    public static class Random
    {
        #region Variables

        private static System.Random m_Random = new System.Random();

        #endregion

        #region Public methods

        /// <summary>
        /// A number from min up to but not including max; min when the two are equal.
        /// </summary>
        public static int Range(int min, int max)
        {
            return min < max ? m_Random.Next(min, max) : min;
        }

        #endregion
    }
}
