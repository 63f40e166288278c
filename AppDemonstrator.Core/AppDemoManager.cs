using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using AppDemonstrator.Core.Misc;

namespace AppDemonstrator.Core
{
    /// <summary>
    /// The player's data and the score rules. All members are static; instances carry no state.
    /// </summary>
    public class AppDemoManager
    {
        // The file in the data folder that holds all player data
        public const string PLAYER_DATA_FILE = "playerdata.json";

        /// <summary>
        /// Everything that is stored in the player data file. A new instance holds the values of a
        /// first start: a new player, sound on, terms not accepted, no statistics, no opponents.
        /// </summary>
        private class PlayerData
        {
            public PlayerInfo ThisPlayerInfo { get; set; } = new PlayerInfo();
            public List<PlayerInfo> LastPlayer { get; set; } = new List<PlayerInfo>();
            public bool AGBAccepted { get; set; }
            public bool SoundOn { get; set; } = true;
            public Statistics StatsLearn { get; set; } = new Statistics();
            public Statistics StatsTestSingle { get; set; } = new Statistics();
            public Statistics StatsTestMulti { get; set; } = new Statistics();
        }

        private static PlayerData data = new PlayerData();

        public static PlayerInfo ThisPlayerInfo { get => data.ThisPlayerInfo; set => data.ThisPlayerInfo = value; }
        public static List<PlayerInfo> LastPlayer { get => data.LastPlayer; set => data.LastPlayer = value; }
        public static bool AGBAccepted { get => data.AGBAccepted; set => data.AGBAccepted = value; }
        public static bool SoundOn { get => data.SoundOn; set => data.SoundOn = value; }
        public static Statistics StatsLearn { get => data.StatsLearn; set => data.StatsLearn = value; }
        public static Statistics StatsTestSingle { get => data.StatsTestSingle; set => data.StatsTestSingle = value; }
        public static Statistics StatsTestMulti { get => data.StatsTestMulti; set => data.StatsTestMulti = value; }

        private static string PlayerDataFilePath()
        {
            return Path.Combine(DataManager.GetDataDir(), PLAYER_DATA_FILE);
        }

        /// <summary>
        /// Replaces all player data with the values from the file, or with first-start values if
        /// there is no file yet.
        /// </summary>
        public static void LoadPlayerData()
        {
            string path = PlayerDataFilePath();
            data = File.Exists(path) ? JsonSerializer.Deserialize<PlayerData>(File.ReadAllText(path)) : new PlayerData();
        }

        public static void SavePlayerData()
        {
            File.WriteAllText(PlayerDataFilePath(), JsonSerializer.Serialize(data));
        }

        /// <summary>
        /// Adds the opponent as the most recent one (an earlier entry with the same id is removed)
        /// and saves the player data.
        /// </summary>
        public static void SaveLastPlayer(PlayerInfo player)
        {
            LastPlayer.RemoveAll(p => p.Id == player.Id);
            LastPlayer.Add(player);
            SavePlayerData();
        }

        /// <summary>
        /// 100 points per correct answer; learning gives no points.
        /// </summary>
        public static int CalculateBaseScore(AppMode mode, int correctAnswers)
        {
            return mode == AppMode.Learn ? 0 : correctAnswers * 100;
        }

        /// <summary>
        /// A single player test earns a tenth of the base score on top; other modes earn nothing here.
        /// </summary>
        public static int CalculateBonus(AppMode mode, int baseScore, int correctAnswers)
        {
            return mode == AppMode.TestSingle ? baseScore / 10 : 0;
        }

        /// <summary>
        /// The winner of a duel gets the base score again: more correct answers win, on a tie the
        /// strictly shorter duration. The loser gets nothing.
        /// </summary>
        public static int CalculateBonusMulti(int baseScore, int correctAnswers, int opponentCorrectAnswers, int duration, int opponentDuration)
        {
            bool won = correctAnswers > opponentCorrectAnswers
                || (correctAnswers == opponentCorrectAnswers && duration < opponentDuration);
            return won ? baseScore : 0;
        }

        /// <summary>
        /// Groups thousands with a dot, e.g. 12345 becomes "12.345".
        /// </summary>
        public static string FormatScore(int score)
        {
            return score.ToString("#,0", new NumberFormatInfo { NumberGroupSeparator = "." });
        }

        public static string GetScoreFormatted()
        {
            return FormatScore(ThisPlayerInfo.Score);
        }
    }
}
