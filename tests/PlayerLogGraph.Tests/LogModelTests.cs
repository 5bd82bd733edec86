/*
 * Checks that LogModel turns a parsed JSON array of player-count entries into snapshots with a
 * time range, and that malformed arrays make its constructor throw.
 */
using Newtonsoft.Json.Linq;

using PlayerLogGraph.Utili;

using System;
using System.Linq;

using Xunit;

namespace PlayerLogGraph.Tests
{
    public class LogModelTests
    {
        /// <summary>
        /// The middle entries' timestamps fall before and after both ends. The test passes only if
        /// snapshots keep array order and FirstLog and LastLog come from the first and last
        /// elements, not the minimum and maximum.
        /// </summary>
        [Fact]
        public void LoadsEntriesInOrderWithTimesFromFirstAndLast()
        {
            // Lines joined with no separator, as MainWindow reads the file.
            var text = string.Concat(
                "[",
                "{\"NumRealPlayers\": 1, \"NumPlayers\": 4, \"NumBots\": 3, \"Timestamp\": 1700000000},",
                "{\"NumRealPlayers\": 2, \"NumPlayers\": 7, \"NumBots\": 5, \"Timestamp\": 1600000000},",
                "{\"NumRealPlayers\": 6, \"NumPlayers\": 6, \"NumBots\": 0, \"Timestamp\": 1800000000},",
                "{\"NumRealPlayers\": 8, \"NumPlayers\": 9, \"NumBots\": 1, \"Timestamp\": 1700003600}",
                "]");

            var model = new LogModel(JArray.Parse(text));

            Assert.Equal(
                new[] { (1, 4, 3), (2, 7, 5), (6, 6, 0), (8, 9, 1) },
                model.Snapshots.Select(s => (s.NumRealPlayers, s.NumPlayers, s.NumBots)));
            // 1700000000 Unix seconds is 22:13:20 UTC, and 1700003600 is 3600 seconds, one hour,
            // later.
            Assert.Equal(new DateTime(2023, 11, 14, 22, 13, 20), model.FirstLog);
            Assert.Equal(new DateTime(2023, 11, 14, 23, 13, 20), model.LastLog);
        }

        /// <summary>
        /// The cases are an empty array, a non-object element, a missing NumPlayers and a
        /// non-numeric NumPlayers.
        /// </summary>
        [Theory]
        [InlineData("[]")]
        [InlineData("[1]")]
        [InlineData("[{\"NumRealPlayers\": 1, \"NumBots\": 0, \"Timestamp\": 1700000000}]")]
        [InlineData("[{\"NumRealPlayers\": 1, \"NumPlayers\": \"many\", \"NumBots\": 0, \"Timestamp\": 1700000000}]")]
        public void BadInputThrows(string text)
        {
            // ThrowsAny accepts any exception type, so only the failure is checked, not its kind.
            Assert.ThrowsAny<Exception>(() => new LogModel(JArray.Parse(text)));
        }
    }
}
