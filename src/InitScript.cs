/*
 * Holds gems and lives as static counts and boost counts per instance; Awake sets Instance and
 * reloads Gems from PlayerPrefs, and AddGems saves each change back there.
 */
using UnityEngine;

namespace InitScriptName
{
    public class InitScript : MonoBehaviour
    {
        public static InitScript Instance;
        public static int Gems;
        public static int Lifes;

        public int TenBallsBoost;
        public int ShowThreeBall;
        public int ShowMoreWay;
        public int LockDevil;
        public int LockDead;
        public int rainbow;
        public int dragon;

        void Awake()
        {
            Instance = this;
            // Overwrites any Gems set before Awake; a key never saved reads as 0.
            Gems = PlayerPrefs.GetInt("Gems");
        }

        public int GetLife()
        {
            return Lifes;
        }

        /// <summary>
        /// Gems are kept in PlayerPrefs "Gems", so they outlive a restart.
        /// </summary>
        public void AddGems(int count)
        {
            Gems += count;
            PlayerPrefs.SetInt("Gems", Gems);
        }
    }
}
