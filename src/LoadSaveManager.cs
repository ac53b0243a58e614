/*
 * Holds the single save record the other scripts read and write, reachable through the static
 * SaveMg set in Awake, and stores it as XML in the persistent data folder. Awake publishes the
 * instance and then loads the file, so code that reads SaveMg before this Awake runs finds it
 * null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;

public class LoadSaveManager : MonoBehaviour
{
    public static LoadSaveManager SaveMg;

    public XMLFile activeSave;

    private void Awake()
    {
        SaveMg = this;
        Load();
    }

    public void Save()
    {
        // The file is named from saveName, e.g. "BlockShop" gives
        // <persistentDataPath>/BlockShop.save, in a folder the player can write on every platform.
        string path = Application.persistentDataPath;
        XmlSerializer xmlSerializer = new XmlSerializer(typeof(XMLFile));
        // FileMode.Create replaces any existing file, so every call writes the full record over
        // the previous one.
        FileStream fs = new FileStream(path + "/" + activeSave.saveName + ".save", FileMode.Create);
        xmlSerializer.Serialize(fs, activeSave);
        fs.Close();
    }

    /// <summary>
    /// The file name comes from the current activeSave.saveName, so the default "BlockShop" decides
    /// which file is read; when no file exists, the in-memory defaults stay as they are.
    /// </summary>
    public void Load()
    {
        string path = Application.persistentDataPath;
        if (File.Exists(path + "/" + activeSave.saveName + ".save"))
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(XMLFile));
            using FileStream fs = new FileStream(path + "/" + activeSave.saveName + ".save", FileMode.Open);
            activeSave = xmlSerializer.Deserialize(fs) as XMLFile;
            fs.Close();
        }
    }
}

[System.Serializable]
public class XMLFile
{
    public string saveName = "BlockShop";
    public float MusicSlider = 0;
    public bool MusicOn = false;
    public bool SoundsOn = false;
    public int Complexity = 0;
    public int Mods = 0;
    public int language = 0;
    public int absoluteBaseRacket;
    public int absoluteTopRacket;
    //List of wins
    public int EasyMyWins = 0;
    public int EasyEnemyWins = 0;
    public int MediumMyWins = 0;
    public int MediumEnemyWins = 0;
    public int HardMyWins = 0;
    public int HardEnemyWins = 0;
    //List of points
    public int EasyMyPoints = 0;
    public int EasyEnemyPoints = 0;
    public int MediumMyPoints = 0;
    public int MediumEnemyPoints = 0;
    public int HardMyPoints = 0;
    public int HardEnemyPoints = 0;
    public int PlayMyPoints = 0;
    public int PlayEnemyPoints = 0;
    //List of positions walls
    public int baseRacket;
    public int topRacket;
    //List of massive for default settings
    public int[] blockMyMassive = new int[23];
    public int[] blockEnemyMassive = new int[23];
    public int WhoIsShop = 1;
    public int numberMyColor;
    public int numberEnemyColor;
}
