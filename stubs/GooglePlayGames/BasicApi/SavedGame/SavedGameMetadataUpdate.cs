// Stand-in for Play Games' SavedGameMetadataUpdate: the played time and description to write with a local saved game.
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public class SavedGameMetadataUpdate
    {
        public string UpdatedDescription { get; private set; }
        /// <summary>
        /// If left unset, this stays zero and is saved as zero; Play Games keeps the fields an
        /// update leaves unset.
        /// </summary>
        public TimeSpan UpdatedPlayedTime { get; private set; }

        public class Builder
        {
            private readonly SavedGameMetadataUpdate update = new SavedGameMetadataUpdate();

            public Builder WithUpdatedDescription(string description)
            {
                update.UpdatedDescription = description;
                return this;
            }

            public Builder WithUpdatedPlayedTime(TimeSpan newPlayedTime)
            {
                update.UpdatedPlayedTime = newPlayedTime;
                return this;
            }

            public SavedGameMetadataUpdate Build()
            {
                return update;
            }
        }
    }
}
