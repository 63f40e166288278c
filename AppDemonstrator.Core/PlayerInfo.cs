namespace AppDemonstrator.Core
{
    public class PlayerInfo
    {
        /// <summary>
        /// The id the server gave the player; 0 (new) or -1 (failed register/login) means not registered.
        /// </summary>
        public int Id { get; set; }
        public string Nickname { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public int Score { get; set; }
        public PlayerStatus Status { get; set; } = PlayerStatus.Offline;

        public bool IsRegistered => Id > 0;
    }
}
