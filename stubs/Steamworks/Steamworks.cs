// Stand-in for the Steamworks API: Steam is a service that isn't here. It records the
// achievements set, so a run can read them, and stores nothing elsewhere.
using System.Collections.Generic;

namespace Steamworks
{
    public struct AppId_t
    {
        public uint m_AppId;
        public AppId_t(uint id) { m_AppId = id; }
    }

    public struct CGameID
    {
        public ulong m_GameID;
        public CGameID(AppId_t id) { m_GameID = id.m_AppId; }
    }

    public static class SteamUtils
    {
        /// <summary>The app id the client reports; 0 here, as no client runs.</summary>
        public static AppId_t GetAppID() => new AppId_t(0);
    }

    public static class SteamUserStats
    {
        /// <summary>Achievement names set so far, in order.</summary>
        public static readonly List<string> achievements = new List<string>();
        public static bool SetAchievement(string name) { achievements.Add(name); return true; }
        /// <summary>Sends nothing: there is no Steam to store the stats with.</summary>
        public static bool StoreStats() => true;
    }
}
