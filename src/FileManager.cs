/*
 * Loads and saves the player's outfit choices and the sound setting as two small text files.
 * Outfit data is kept in static lists that DressupManager reads and changes. Awake runs on a
 * persistent object and creates each file with defaults if it is missing, then loads it. Saving
 * happens on quit and on every pause event, and ResetGame rewrites the outfit file and restarts at
 * scene 0.
 */
using System;
using System.Collections.Generic;


using System.IO;
using System.Text;

using UnityEngine;
using UnityEngine.SceneManagement;

public class FileManager : MonoBehaviour
{
    public static FileManager instance;

    [Header("The number of characters of the game")]
    public uint NoCharacters;

    [Header("The list of the category Names in order")]
    public List<string> CategoryNames;
    [Header("The defaults category names")]
    public List<string> DefaultCategoryNames;

    public static List<List<int>> CategoryIndexes;//the indexes of each character
    public static List<List<bool>> CategoryDefaults;//is it default or not for each character

    private string playerFilePath;
    private string settingsFilePath;

    private bool isReset = false;

    #region Save File Management
    /// <summary>
    /// DontDestroyOnLoad keeps this object, and its save hooks, alive across scene changes.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(this);

        instance = this;

        //set paths
        if (Application.platform == RuntimePlatform.Android)
        {
            // Android uses persistentDataPath; other platforms use streamingAssetsPath.
            playerFilePath = Application.persistentDataPath + "/playerData.txt";
            settingsFilePath = Application.persistentDataPath + "/settings.txt";
        }
        else
        {
            playerFilePath = Application.streamingAssetsPath + "/playerData.txt";
            settingsFilePath = Application.streamingAssetsPath + "/settings.txt";
        }

        //make player file
        if (!File.Exists(playerFilePath))
        {
            CreatePlayerFile();
        }
        LoadPlayerFile();

        //make settings file
        if (!File.Exists(settingsFilePath))
        {
            CreateSettingsFile();
        }
        LoadSettingsFile();
    }

    #region Dress Up File Management

    /// <summary>
    /// Writes NoCharacters identical lines, one per character, each holding one index.flag entry
    /// per category, joined by commas. Every index starts at -1, and the flag is 1 when the
    /// category is listed in DefaultCategoryNames; e.g. categories Hair and Top with default Hair
    /// give -1.1,-1.0. With no characters or no categories it logs an error and writes nothing.
    /// </summary>
    void CreatePlayerFile()
    {
        //Log Debug
        if (NoCharacters == 0 || CategoryNames.Count == 0)
        {
            Debug.LogError("Please insert data in the Manager gameobject");
            return;
        }

        StreamWriter sw = File.CreateText(playerFilePath);

        for (uint i = NoCharacters; i > 0; i--)
        {
            string lineData = string.Empty;

            bool isDefault = false;
            foreach (string CategoryName in CategoryNames)
            {
                isDefault = false;
                lineData += "-1.";

                foreach (string defaultName in DefaultCategoryNames)
                {
                    if (CategoryName == defaultName)
                    {
                        isDefault = true;

                        break;
                    }
                }

                if (isDefault)
                {
                    lineData += "1,";
                }
                else
                {
                    lineData += "0,";
                }
            }

            // Drops the trailing comma after the last entry.
            lineData = lineData.Remove(lineData.Length - 1);

            sw.WriteLine(lineData);
        }
        sw.Close();
    }

    /// <summary>
    /// Parses each line back into one index list and one default-flag list per character. A flag of
    /// 0 is false and any other number is true; a malformed entry makes int.Parse throw here.
    /// </summary>
    void LoadPlayerFile()
    {
        CategoryIndexes = new List<List<int>>();
        CategoryDefaults = new List<List<bool>>();

        StreamReader sr = new StreamReader(playerFilePath, Encoding.Default);
        string[] lines = sr.ReadLine().Split(',');

        while (lines != null)
        {
            List<int> tempIndexes = new List<int>();
            List<bool> tempDefaults = new List<bool>();

            foreach (string line in lines)
            {
                string[] data = line.Split('.');

                tempIndexes.Add(int.Parse(data[0]));

                if (int.Parse(data[1]) == 0)
                {
                    tempDefaults.Add(false);
                }
                else
                {
                    tempDefaults.Add(true);
                }
            }

            CategoryIndexes.Add(tempIndexes);
            CategoryDefaults.Add(tempDefaults);

            // At end of file ReadLine returns null and the Split call throws, which the catch
            // turns into the loop's exit.
            try
            {
                lines = sr.ReadLine().Split(',');
            }
            catch { break; }
        }
        sr.Close();
    }

    void SavePlayerFile()
    {
        File.WriteAllLines(playerFilePath, PlayerStats(false));
    }
    #endregion

    #region Settings File

    void CreateSettingsFile()
    {
        StreamWriter sw = File.CreateText(settingsFilePath);
        sw.WriteLine("Sound:1");
        sw.Close();
    }

    /// <summary>
    /// Only the text after the colon on the first line is checked; anything other than 1 turns
    /// sound off.
    /// </summary>
    void LoadSettingsFile()
    {
        StreamReader sr = new StreamReader(settingsFilePath, Encoding.Default);
        string[] lines = sr.ReadLine().Split(':');
        if (lines[1] == "1")
        {
            //SOUND ENABLED
            GameManager.Sound = true;
        }
        else
        {
            //SOUND NOT ENABLED
            GameManager.Sound = false;
        }

        sr.Close();
    }

    void SaveSettingsFile()
    {
        StreamWriter sw = File.CreateText(settingsFilePath);

        if (GameManager.Sound)
        {
            //SOUND ENABLED
            sw.WriteLine("Sound:1");
        }
        else
        {
            //SOUND NOT ENABLED
            sw.WriteLine("Sound:0");
        }

        sw.Close();
    } 
    #endregion
    #endregion

    /// <summary>
    /// Rebuilds the outfit file's line format from the static lists, in the order LoadPlayerFile
    /// reads it, so save and load round-trip. CategoryDefaults must have the same shape as
    /// CategoryIndexes. When show is true, the lines are also logged.
    /// </summary>
    public static string[] PlayerStats(bool show)
    {
        string[] data = new string[CategoryIndexes.Count];
        for (int i = 0; i < data.Length; i++)
        {
            data[i] = string.Empty;
        }
        for (int i = 0; i < CategoryIndexes.Count; i++)
        {
            for (int j = 0; j < CategoryIndexes[i].Count; j++)
            {
                data[i] += CategoryIndexes[i][j] + ".";

                if (CategoryDefaults[i][j])
                {
                    data[i] += "1,";
                }
                else
                {
                    data[i] += "0,";
                }
            }

            data[i] = data[i].Remove(data[i].Length - 1);
        }

        if (show)
        {
            string DataToLog = string.Empty;
            foreach (string data2 in data)
            {
                DataToLog += data2 + "\n";
            }
            Debug.Log(DataToLog);
        }

        return data;
    }

    #region Save On Events
    void OnApplicationQuit()//save when the device is turned off
    {
        SavePlayerFile();
        SaveSettingsFile();
    }

    /// <summary>
    /// Runs on both pausing and resuming, because the flag is ignored, so data is written either
    /// way.
    /// </summary>
    void OnApplicationPause(bool pause)//save when the device is hidden or showed
    {
        SavePlayerFile();
        SaveSettingsFile();
    }
    #endregion

    #region Reset Game
    /// <summary>
    /// The file is rebuilt and reloaded before the object is destroyed, so the static lists hold
    /// defaults for the restarted game. isReset must be set before Destroy, because OnDisable runs
    /// during destruction and loads scene 0 only when the flag is true.
    /// </summary>
    public void ResetGame()
    {
        //Delete The file
        File.Delete(playerFilePath);

        //Create a new File
        CreatePlayerFile();
        LoadPlayerFile();

        //Close Banner Ad
        BannerControl.HideBannerAd();

        //Destroy Banner
        BannerControl.bannerView.Destroy();

        isReset = true;

        Destroy(this.gameObject);
    }
    private void OnDisable()
    {
        //Restart the app
        if (isReset == true)
        {
            SceneManager.LoadScene(0);
        }
    }
    #endregion
}
