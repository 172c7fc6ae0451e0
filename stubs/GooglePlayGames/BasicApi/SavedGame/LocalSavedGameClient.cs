// Stand-in for Play Games' cloud saved games: each saved game is a pair of files in <persistentDataPath>/savedgames ("<name>.bin" bytes, "<name>.meta" played ms and description); callbacks run synchronously.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace GooglePlayGames.BasicApi.SavedGame
{
    internal sealed class LocalSavedGameMetadata : ISavedGameMetadata
    {
        public bool IsOpen { get; internal set; }
        public string Filename { get; internal set; }
        public string Description { get; internal set; }
        public TimeSpan TotalTimePlayed { get; internal set; }
        public DateTime LastModifiedTimestamp { get; internal set; }
    }

    internal sealed class LocalSavedGameClient : ISavedGameClient
    {
        private readonly PlayGamesPlatform platform;

        public LocalSavedGameClient(PlayGamesPlatform platform)
        {
            this.platform = platform;
        }

        private static string Folder => Path.Combine(Application.persistentDataPath, "savedgames");

        private bool SignedIn => platform.localUser.authenticated;

        public void OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback)
        {
            SavedGameRequestStatus status;
            LocalSavedGameMetadata metadata = null;
            if (!SignedIn)
            {
                status = SavedGameRequestStatus.AuthenticationError;
                Engine.Print("[PlayGames] open saved game " + filename + ": not signed in");
            }
            else if (!IsValidFilename(filename))
            {
                status = SavedGameRequestStatus.BadInputError;
                Engine.Print("[PlayGames] open saved game " + filename + ": bad file name");
            }
            else
            {
                try
                {
                    bool isNew = !File.Exists(MetaPath(filename));
                    if (isNew)
                    {
                        WriteFiles(filename, new byte[0], TimeSpan.Zero, "");
                    }
                    metadata = ReadMetadata(filename);
                    metadata.IsOpen = true;
                    status = SavedGameRequestStatus.Success;
                    Engine.Print("[PlayGames] opened saved game " + filename
                        + (isNew ? " (new)" : " (played " + (long)metadata.TotalTimePlayed.TotalMilliseconds + " ms)"));
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is FormatException)
                {
                    metadata = null;
                    status = SavedGameRequestStatus.InternalError;
                    Engine.Print("[PlayGames] open saved game " + filename + ": " + e.Message);
                }
            }
            completedCallback?.Invoke(status, metadata);
        }

        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            SavedGameRequestStatus status;
            byte[] data = null;
            if (!SignedIn)
            {
                status = SavedGameRequestStatus.AuthenticationError;
                Engine.Print("[PlayGames] read saved game: not signed in");
            }
            else if (metadata == null || !metadata.IsOpen)
            {
                status = SavedGameRequestStatus.BadInputError;
                Engine.Print("[PlayGames] read saved game: not open");
            }
            else
            {
                try
                {
                    string path = BinPath(metadata.Filename);
                    data = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
                    status = SavedGameRequestStatus.Success;
                    Engine.Print("[PlayGames] read saved game " + metadata.Filename + " (" + data.Length + " bytes)");
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    data = null;
                    status = SavedGameRequestStatus.InternalError;
                    Engine.Print("[PlayGames] read saved game " + metadata.Filename + ": " + e.Message);
                }
            }
            completedCallback?.Invoke(status, data);
        }

        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata,
            byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            SavedGameRequestStatus status;
            LocalSavedGameMetadata written = null;
            if (!SignedIn)
            {
                status = SavedGameRequestStatus.AuthenticationError;
                Engine.Print("[PlayGames] commit saved game: not signed in");
            }
            else if (metadata == null || !metadata.IsOpen || updateForMetadata == null || updatedBinaryData == null)
            {
                status = SavedGameRequestStatus.BadInputError;
                Engine.Print("[PlayGames] commit saved game: bad input (closed game, no update or no data)");
            }
            else
            {
                TimeSpan played = updateForMetadata.IsPlayedTimeUpdated
                    ? updateForMetadata.UpdatedPlayedTime.Value
                    : metadata.TotalTimePlayed;
                string description = updateForMetadata.IsDescriptionUpdated
                    ? updateForMetadata.UpdatedDescription
                    : metadata.Description;
                try
                {
                    WriteFiles(metadata.Filename, updatedBinaryData, played, description);
                    // A committed game is closed; it has to be opened again for the next write.
                    if (metadata is LocalSavedGameMetadata local)
                    {
                        local.IsOpen = false;
                    }
                    written = ReadMetadata(metadata.Filename);
                    status = SavedGameRequestStatus.Success;
                    Engine.Print("[PlayGames] committed saved game " + metadata.Filename + " (" + updatedBinaryData.Length
                        + " bytes, played " + (long)played.TotalMilliseconds + " ms, \"" + written.Description + "\")");
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is FormatException)
                {
                    written = null;
                    status = SavedGameRequestStatus.InternalError;
                    Engine.Print("[PlayGames] commit saved game " + metadata.Filename + ": " + e.Message);
                }
            }
            callback?.Invoke(status, written);
        }

        public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI,
            bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback)
        {
            if (!SignedIn)
            {
                Engine.Print("[PlayGames] select saved game UI \"" + uiTitle + "\": not signed in");
                callback?.Invoke(SelectUIStatus.AuthenticationError, null);
                return;
            }

            List<string> names = new List<string>();
            if (Directory.Exists(Folder))
            {
                foreach (string path in Directory.GetFiles(Folder, "*.meta"))
                {
                    names.Add(Path.GetFileNameWithoutExtension(path));
                }
            }
            names.Sort(StringComparer.Ordinal);
            if (names.Count > maxDisplayedSavedGames)
            {
                names.RemoveRange((int)maxDisplayedSavedGames, names.Count - (int)maxDisplayedSavedGames);
            }

            SelectUIStatus answer = PlayGamesPlatform.SelectUIAnswer;
            LocalSavedGameMetadata selected = null;
            if (answer == SelectUIStatus.SavedGameSelected)
            {
                if (names.Count > 0)
                {
                    try
                    {
                        selected = ReadMetadata(names[0]);
                    }
                    catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is FormatException)
                    {
                        selected = null;
                    }
                }
                if (selected == null)
                {
                    // The "create new" entry: an unnamed, never written game.
                    selected = new LocalSavedGameMetadata
                    {
                        Filename = "",
                        Description = "",
                        TotalTimePlayed = TimeSpan.Zero,
                        LastModifiedTimestamp = DateTime.Now
                    };
                }
            }

            Engine.Print("[PlayGames] select saved game UI \"" + uiTitle + "\" (max " + maxDisplayedSavedGames
                + ", create " + showCreateSaveUI + ", delete " + showDeleteSaveUI + "): "
                + (names.Count > 0 ? string.Join(", ", names) : "(no saved games)")
                + " -> " + answer + (selected != null ? " \"" + selected.Filename + "\"" : ""));
            callback?.Invoke(answer, selected);
        }

        private static bool IsValidFilename(string filename)
        {
            if (string.IsNullOrEmpty(filename) || filename.Length > 100)
            {
                return false;
            }
            foreach (char c in filename)
            {
                bool ok = (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9')
                    || c == '-' || c == '.' || c == '_' || c == '~';
                if (!ok)
                {
                    return false;
                }
            }
            return true;
        }

        private static string BinPath(string filename)
        {
            return Path.Combine(Folder, filename + ".bin");
        }

        private static string MetaPath(string filename)
        {
            return Path.Combine(Folder, filename + ".meta");
        }

        private static void WriteFiles(string filename, byte[] data, TimeSpan played, string description)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllBytes(BinPath(filename), data);
            string oneLine = (description ?? "").Replace("\r", " ").Replace("\n", " ");
            File.WriteAllText(MetaPath(filename), (long)played.TotalMilliseconds + "\n" + oneLine + "\n");
        }

        private static LocalSavedGameMetadata ReadMetadata(string filename)
        {
            string[] lines = File.ReadAllLines(MetaPath(filename));
            long ms = lines.Length > 0 ? long.Parse(lines[0].Trim(), System.Globalization.CultureInfo.InvariantCulture) : 0;
            return new LocalSavedGameMetadata
            {
                Filename = filename,
                TotalTimePlayed = TimeSpan.FromMilliseconds(ms),
                Description = lines.Length > 1 ? lines[1] : "",
                LastModifiedTimestamp = File.GetLastWriteTime(MetaPath(filename))
            };
        }
    }
}
