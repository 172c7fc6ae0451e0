// Stand-in for Play Games' cloud saved games: each saved game is a pair of files in <persistentDataPath>/savedgames ("<name>.bin" bytes, "<name>.meta" played ms and description); callbacks run synchronously.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace GooglePlayGames.BasicApi.SavedGame
{
    internal sealed class LocalSavedGameMetadata : ISavedGameMetadata
    {
        public string Filename { get; internal set; }
        public TimeSpan TotalTimePlayed { get; internal set; }
    }

    internal sealed class LocalSavedGameClient : ISavedGameClient
    {
        private readonly PlayGamesPlatform platform;

        public LocalSavedGameClient(PlayGamesPlatform platform)
        {
            this.platform = platform;
        }

        private static string Folder => Path.Combine(Application.persistentDataPath, "savedgames");

        // Every call answers AuthenticationError while the player is signed out, as the service does.
        private bool SignedIn(string what)
        {
            if (!platform.localUser.authenticated)
            {
                Engine.Print("[PlayGames] " + what + ": not signed in");
            }
            return platform.localUser.authenticated;
        }

        /// <summary>
        /// The source and resolutionStrategy arguments are ignored, because files are always read
        /// locally and there is no conflict to resolve; the Play Games client uses them to choose
        /// between cache and network and to settle conflicting cloud copies.
        /// </summary>
        public void OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback)
        {
            if (!SignedIn("open saved game " + filename))
            {
                completedCallback(SavedGameRequestStatus.AuthenticationError, null);
                return;
            }
            bool isNew = !File.Exists(MetaPath(filename));
            if (isNew)
            {
                WriteFiles(filename, new byte[0], TimeSpan.Zero, "");
            }
            LocalSavedGameMetadata metadata = ReadMetadata(filename);
            Engine.Print("[PlayGames] opened saved game " + filename
                + (isNew ? " (new)" : " (played " + (long)metadata.TotalTimePlayed.TotalMilliseconds + " ms)"));
            completedCallback(SavedGameRequestStatus.Success, metadata);
        }

        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            if (!SignedIn("read saved game"))
            {
                completedCallback(SavedGameRequestStatus.AuthenticationError, null);
                return;
            }
            byte[] data = File.ReadAllBytes(BinPath(metadata.Filename));
            Engine.Print("[PlayGames] read saved game " + metadata.Filename + " (" + data.Length + " bytes)");
            completedCallback(SavedGameRequestStatus.Success, data);
        }

        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata,
            byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            if (!SignedIn("commit saved game"))
            {
                callback(SavedGameRequestStatus.AuthenticationError, null);
                return;
            }
            WriteFiles(metadata.Filename, updatedBinaryData, updateForMetadata.UpdatedPlayedTime, updateForMetadata.UpdatedDescription);
            Engine.Print("[PlayGames] committed saved game " + metadata.Filename + " (" + updatedBinaryData.Length
                + " bytes, played " + (long)updateForMetadata.UpdatedPlayedTime.TotalMilliseconds + " ms, \"" + updateForMetadata.UpdatedDescription + "\")");
            callback(SavedGameRequestStatus.Success, ReadMetadata(metadata.Filename));
        }

        // Answers with PlayGamesPlatform.SelectUIAnswer; a selection is the first saved game, or the unnamed "create new" entry.
        public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI,
            bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback)
        {
            if (!SignedIn("select saved game UI"))
            {
                callback(SelectUIStatus.AuthenticationError, null);
                return;
            }
            string[] names = Directory.Exists(Folder)
                ? Directory.GetFiles(Folder, "*.meta").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n, StringComparer.Ordinal).Take((int)maxDisplayedSavedGames).ToArray()
                : new string[0];
            // No picker appears, and showCreateSaveUI and showDeleteSaveUI are ignored, so the
            // unnamed entry is returned even when creating was not offered; Play Games shows a
            // screen that the player answers.
            SelectUIStatus answer = PlayGamesPlatform.SelectUIAnswer;
            LocalSavedGameMetadata selected = null;
            if (answer == SelectUIStatus.SavedGameSelected)
            {
                selected = names.Length > 0 ? ReadMetadata(names[0]) : new LocalSavedGameMetadata { Filename = "" };
            }
            Engine.Print("[PlayGames] select saved game UI \"" + uiTitle + "\": "
                + (names.Length > 0 ? string.Join(", ", names) : "(no saved games)")
                + " -> " + answer + (selected != null ? " \"" + selected.Filename + "\"" : ""));
            callback(answer, selected);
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
            File.WriteAllText(MetaPath(filename), (long)played.TotalMilliseconds + "\n" + description + "\n");
        }

        private static LocalSavedGameMetadata ReadMetadata(string filename)
        {
            string[] lines = File.ReadAllLines(MetaPath(filename));
            return new LocalSavedGameMetadata
            {
                Filename = filename,
                TotalTimePlayed = TimeSpan.FromMilliseconds(long.Parse(lines[0], CultureInfo.InvariantCulture))
            };
        }
    }
}
