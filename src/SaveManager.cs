/*
 * Mirrors three best-score integers between PlayerPrefs and a Google Play Games saved game named
 * by filename. Loading opens the save, reads its bytes, decodes them into PlayerPrefs and then
 * raises onLoadRequest. Saving opens the same file, encodes the current PlayerPrefs values and
 * commits them with an increased playtime. Both paths do nothing when enableCloudSave is off or on
 * Windows or macOS editors and players. Each integer is stored as base-254 digits followed by a
 * 255 separator. The dataToSave order is the record order both ways, so LoadDataFields, run in
 * Awake, must come first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

public class SaveManager : MonoBehaviour {

    [Serializable]
    public class OnLoadRequest : UnityEvent { }

    [HideInInspector]
    public OnLoadRequest onLoadRequest;

    /// <summary>
    /// Set in Awake; it stays null until then, and any later Awake replaces it.
    /// </summary>
    private static SaveManager instance = null;
    [SerializeField]
    private string filename = "moonkid";

    public bool enableCloudSave;
    /// <summary>
    /// PlayerPrefs keys, given in record order: the n-th integer in the save belongs to the n-th
    /// key.
    /// </summary>
    private string[] dataToSave;
    public static SaveManager Instance {
        get {
            return instance;
        }
    }

    public void LoadDataFields() {
        dataToSave = new string[3];
        dataToSave[0] = "MinionBestScore";
        dataToSave[1] = "BossBestScore";
        dataToSave[2] = "TimeBestScore";
    }

    public void Awake() {
        instance = this;
        LoadDataFields();
    }

    public void LoadSavedGame() {
        // Each branch except the last is empty, so only the remaining platforms open the cloud
        // save.
        if (!enableCloudSave) {
        } else if (Application.platform == RuntimePlatform.WindowsEditor) {

        } else if (Application.platform == RuntimePlatform.WindowsPlayer) {

        } else if (Application.platform == RuntimePlatform.OSXPlayer) {

        } else if (Application.platform == RuntimePlatform.OSXEditor) {

        } else {
            //Se debería cargar el guardado en la nube
            OpenSavedGame();
        }
    }

    public void OpenSavedGame() {
        ISavedGameClient savedGameClients = PlayGamesPlatform.Instance.SavedGame;
        // On a conflict, the version with the longest playtime is kept. UpdateSaves raises the
        // playtime on each save so the newest data wins.
        savedGameClients.OpenWithAutomaticConflictResolution(filename, DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, OnSavedGameOpened);
    }

    public void OnSavedGameOpened(SavedGameRequestStatus status, ISavedGameMetadata game) {
        if (status == SavedGameRequestStatus.Success) {
            // A zero playtime counts as a save never written. Nothing is read, local PlayerPrefs
            // stay as they are, and onLoadRequest is not raised.
            if(game.TotalTimePlayed == TimeSpan.FromMilliseconds(0)) {
                //It's a new file
                Debug.Log("OnSavedGameOpened: it's a new file");
            } else {
                PlayGamesPlatform.Instance.SavedGame.ReadBinaryData(game, OnSavedGameDataRead);
            }
        } else {
            Debug.Log("OnSavedGameOpened: failed with status " + status);
        }
    }

    private void UpdateSaves(SavedGameRequestStatus status, ISavedGameMetadata game) {
        if (status == SavedGameRequestStatus.Success) {
            // Builds digits and a 255 separator per key. For example, scores 1000, 7 and 90 become
            // [3,238,255, 7,255, 90,255].
            List<byte> totalData = new List<byte>();
            foreach (string field in dataToSave) {
                byte[] x = IntegerToByArrayParser(PlayerPrefs.GetInt(field));
                foreach (byte b in x) {
                    totalData.Add(b);
                }
                totalData.Add(Convert.ToByte(255));
            }
            // realtimeSinceStartup counts from app launch, so each save adds the whole time since
            // launch onto the stored total.
            SaveGame(game, totalData.ToArray(), game.TotalTimePlayed + TimeSpan.FromSeconds(Time.realtimeSinceStartup));
        } else {
            Debug.Log("Saving Error");
        }
    }

    private void CreateANewSaveData() {
        ISavedGameClient savedGameClients = PlayGamesPlatform.Instance.SavedGame;
        savedGameClients.OpenWithAutomaticConflictResolution(filename, DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, OnSavedGameOpened);
    }

    /// <summary>
    /// Collects bytes until a 255, decodes that group and starts a new one. For example,
    /// [3,238,255,7,255] gives 1000 and 7, written to the first two keys. Bytes after the last 255
    /// are dropped.
    /// </summary>
    private void desparseGoogleData(byte[] data) {
        List<byte> validatedData = new List<byte>();
        List<int> arrayInts = new List<int>();
        for (int i=0;i< data.Length;i++) {
            if (data[i] != 255) {
                validatedData.Add(data[i]);
            } else {
                arrayInts.Add(ByteArrayToIntegerParser(validatedData));
                validatedData.Clear();
                validatedData = new List<byte>();
            }
        }

        int j = 0;
        foreach(int x in arrayInts) {
            PlayerPrefs.SetInt(dataToSave[j++], x);
        }
    }

    /// <summary>
    /// The digits are a % 254 or quotients below 254, so they never equal 255 and cannot be
    /// mistaken for the separator. A negative input is logged and returns null.
    /// </summary>
    public byte[] IntegerToByArrayParser(int a) {
        byte[] byteArray;
        if (a >= 0) {
            if (a < 254) {
                byteArray = new byte[1];
                byteArray[0] = Convert.ToByte(a);
            } else if ((254 * 254 - 1) >= a) {
                byteArray = new byte[2];
                byteArray[0] = Convert.ToByte(Mathf.RoundToInt(a / 254));
                byteArray[1] = Convert.ToByte(a % 254);
            } else {
                byteArray = new byte[3];
                // Values from 64516 up use three digits: a / 64516, then the remainder split like
                // the two-digit case.
                byteArray[0] = Convert.ToByte(Mathf.RoundToInt(a / (254 * 254)));
                int nuevoA = a % (254 * 254);
                byteArray[1] = Convert.ToByte(Mathf.RoundToInt(nuevoA / 254));
                byteArray[2] = Convert.ToByte(nuevoA % 254);
            }
        } else {
            Debug.Log("Error no se puede parsear un int negativo");
            byteArray = null;
        }

        return byteArray;
    }

    /// <summary>
    /// Reverses IntegerToByArrayParser by the number of digits. For two or three digits it
    /// multiplies by 254 per place; any other count uses just the first byte, which matches the
    /// one-byte form. A null list gives 0.
    /// </summary>
    public int ByteArrayToIntegerParser(List<byte> arr) {
        int desparsedInt = 0;
        if (arr!=null) {
            if (arr.Count == 2) {
                desparsedInt = Convert.ToInt32(arr[0]) * 254 + Convert.ToInt32(arr[1]);
            } else if (arr.Count == 3) {
                desparsedInt = Convert.ToInt32(arr[0]) * (254 * 254) + Convert.ToInt32(arr[1]) * 254 + Convert.ToInt32(arr[2]);
            } else {
                desparsedInt = Convert.ToInt32(arr[0]);
            }
        }
        return desparsedInt;
    }

    public void OnSavedGameDataRead(SavedGameRequestStatus status, byte[] data) {
        if (status == SavedGameRequestStatus.Success) {
            desparseGoogleData(data);
            // Raised only after PlayerPrefs have been rewritten, so listeners see the loaded
            // values.
            onLoadRequest.Invoke();
        } else {
            Debug.Log("OnSAveGAmeDAtaREadError");
        }
    }

    /// <summary>
    /// Commits savedData with the given playtime and a description holding the local time of the
    /// save.
    /// </summary>
    public void SaveGame(ISavedGameMetadata game, byte[] savedData, TimeSpan totalPlaytime) {
        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;

        SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder();
        builder = builder
            .WithUpdatedPlayedTime(totalPlaytime)
            .WithUpdatedDescription("Saved game at " + DateTime.Now);

        SavedGameMetadataUpdate updatedMetadata = builder.Build();
        savedGameClient.CommitUpdate(game, updatedMetadata, savedData, OnSavedGameWritten);
    }

    public void OnSavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game) {
        if (status == SavedGameRequestStatus.Success) {
            Debug.Log("SUCCESS on saving game");
        } else {
            // handle error
            Debug.Log("ERROR on saving game");
        }
    }

    public void DeletePlayerPrefs() {
        PlayerPrefs.DeleteAll();
    }

    public void ShowSelectSaveGamesUI() {
        int maxNumerToDisplay = 5;
        bool shouldCreateSavedGame = true;
        bool showCancelButton = true;

        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
        // Shows up to 5 saves, with cancel and create-new options.
        savedGameClient.ShowSelectSavedGameUI("Select saved game",
           Convert.ToUInt32(maxNumerToDisplay),
           showCancelButton,
           shouldCreateSavedGame,
           OnSavedGameSelected);
    }

    public void OnSavedGameSelected(SelectUIStatus status, ISavedGameMetadata game) {
        // Any outcome other than picking a named save reopens the current filename, the same call
        // OpenSavedGame makes.
        if (status == SelectUIStatus.SavedGameSelected && game.Filename != String.Empty) {
            //Let's open the save game
            filename = game.Filename;
            OpenSavedGame();
        } else {
            //Nos cargaremos el save que tengamos
            CreateANewSaveData();
            Debug.Log("Cancelado la selección de la partida");
        }
    }

    /// <summary>
    /// Uses the same platform gate as LoadSavedGame. It opens the save with UpdateSaves as the
    /// callback, which encodes and commits the PlayerPrefs values.
    /// </summary>
    public void UpdateSave() {
        Debug.Log("UpdateSave");
        if (!enableCloudSave) {
        } else if (Application.platform == RuntimePlatform.WindowsEditor) {
        } else if (Application.platform == RuntimePlatform.WindowsPlayer) {
        } else if (Application.platform == RuntimePlatform.OSXPlayer) {
        } else if (Application.platform == RuntimePlatform.OSXEditor) {
        } else {
            ISavedGameClient savedGameClients = PlayGamesPlatform.Instance.SavedGame;
            savedGameClients.OpenWithAutomaticConflictResolution(filename, DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, UpdateSaves);
        }
    }
}
