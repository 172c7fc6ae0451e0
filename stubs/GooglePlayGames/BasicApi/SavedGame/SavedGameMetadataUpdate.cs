// Stand-in for Play Games' SavedGameMetadataUpdate: the played time and description to write with a local saved game.
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public class SavedGameMetadataUpdate
    {
        public bool IsDescriptionUpdated { get; private set; }
        public string UpdatedDescription { get; private set; }
        public bool IsPlayedTimeUpdated { get; private set; }
        public TimeSpan? UpdatedPlayedTime { get; private set; }

        public class Builder
        {
            private bool descriptionUpdated;
            private string newDescription;
            private TimeSpan? newPlayedTime;

            public Builder WithUpdatedDescription(string description)
            {
                descriptionUpdated = true;
                newDescription = description;
                return this;
            }

            public Builder WithUpdatedPlayedTime(TimeSpan newPlayedTime)
            {
                this.newPlayedTime = newPlayedTime;
                return this;
            }

            public SavedGameMetadataUpdate Build()
            {
                return new SavedGameMetadataUpdate
                {
                    IsDescriptionUpdated = descriptionUpdated,
                    UpdatedDescription = newDescription,
                    IsPlayedTimeUpdated = newPlayedTime.HasValue,
                    UpdatedPlayedTime = newPlayedTime
                };
            }
        }
    }
}
