/*
 * Turns the parsed JSON array into one SnapshotModel per element, in array order, and records the
 * times of the first and last elements.
 */
using Newtonsoft.Json.Linq;

using System;
using System.Collections.Generic;

namespace PlayerLogGraph.Utili
{
    public class LogModel
    {
        public List<SnapshotModel> Snapshots { get; }

        public DateTime FirstLog { get; }

        public DateTime LastLog { get; }

        public LogModel(JArray OutterArray)
        {
            this.Snapshots = new List<SnapshotModel>();
            for(int i=0;i<OutterArray.Count;i++)
            {
                var jSnapshot = (JObject)OutterArray[i];
                this.Snapshots.Add(new SnapshotModel((Int32)jSnapshot.GetValue("NumRealPlayers"), (Int32)jSnapshot.GetValue("NumPlayers"), (Int32)jSnapshot.GetValue("NumBots")));
            };

            // Only the first and last Timestamp fields are read, as Unix seconds, and .DateTime
            // keeps their UTC clock time; an empty array makes this index throw, which the caller
            // reports as a bad file.
            var firstTimestamp = (Int32)((JObject)OutterArray[0]).GetValue("Timestamp");
            var lastTimestamp = (Int32)((JObject)OutterArray[OutterArray.Count-1]).GetValue("Timestamp");
            this.FirstLog = DateTimeOffset.FromUnixTimeSeconds(firstTimestamp).DateTime;
            this.LastLog = DateTimeOffset.FromUnixTimeSeconds(lastTimestamp).DateTime;
        }
    }
}
