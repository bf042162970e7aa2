/*
 * Stand-in for the screenshot plugin (not the plugin): CaptureAndSaveToAlbum writes what the
 * screen shows at that moment, the engine stand-in's screen listing, to a new file in the album
 * folder under the data folder, and prints that file's path.
 */
using System.IO;
using UnityEngine;

public class CaptureAndSave : MonoBehaviour
{
    public void CaptureAndSaveToAlbum()
    {
        string album = Path.Combine(Application.persistentDataPath, "album");
        Directory.CreateDirectory(album);
        string file = Path.Combine(album, "capture" + (Directory.GetFiles(album).Length + 1) + ".txt");
        File.WriteAllText(file, Player.Listing());
        Debug.Log("saved " + file);
    }
}
