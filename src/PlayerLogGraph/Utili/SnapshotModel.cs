/*
 * Holds one snapshot's three player counts, set once by the constructor; the setters are private,
 * so the values are fixed after construction and the graph only reads them.
 */
using Newtonsoft.Json.Linq;


namespace PlayerLogGraph.Utili
{
    public class SnapshotModel
    {
        private int _NumRealPlayers;
        private int _NumPlayers;
        private int _NumBots;

        public int NumRealPlayers { get => _NumRealPlayers; private set => _NumRealPlayers = value; }
        public int NumPlayers { get => _NumPlayers; private set => _NumPlayers = value; }
        public int NumBots { get => _NumBots; private set => _NumBots = value; }

        public SnapshotModel(int NumRealPlayers, int NumPlayers, int NumBots)
        {
            this.NumRealPlayers = NumRealPlayers;
            this.NumPlayers = NumPlayers;
            this.NumBots = NumBots;
        }
    }
}
