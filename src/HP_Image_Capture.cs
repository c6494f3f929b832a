/*
 * Saves a PNG of a 512 by 384 screen region after a camera renders, whenever other code sets the
 * static shoot flag. OnPostRender reads pixels into the reusable texture made in Start and writes
 * them to a Shots folder beside the data folder. It then clears shoot, so one request gives one
 * file. GetCaptureFileName picks the name shotN.png from the static shotNum.
 */
using System;
using UnityEngine;
using System.IO;

[Serializable]
public class HP_Image_Capture : MonoBehaviour
{
    public static bool shoot;
    public static int shotNum;
    private Texture2D tex;
    public int maxNumCapture = 50;
    private bool overwrite;

    public string GetCaptureFileName()
    {
        string folder = Application.dataPath + "/../Shots/";
        string fileName = null;
        Directory.CreateDirectory(folder);
        // Example: with shotNum 3 and both shot3 and shot4 present, the loop picks shot5. If every
        // index up to maxNumCapture exists, overwrite stays on for this instance, and later names
        // come straight from shotNum.
        if (!overwrite)
        {
            int index = shotNum;
            for (; index < maxNumCapture; index++)
            {
                fileName = folder + "shot" + index + ".png";
                if (File.Exists(fileName))
                    continue;
                shotNum = index;
                break;
            }
            if (index == maxNumCapture)
            {
                overwrite = true;
                shotNum = 0;
                Debug.Log("GetCaptureFileName() full, overwrite mode on!");
            }
        }
        fileName = folder + "shot" + shotNum + ".png";
        return fileName;
    }

    public void Start()
    {
        tex = new Texture2D(512, 384, TextureFormat.RGB24, false);
    }

    public void OnDestroy()
    {
        Destroy(tex);
    }

    public void OnPostRender()
    {
        if (!shoot)
            return;
        tex.ReadPixels(new Rect(0f, 64f, 512f, 384f), 0, 0);
        byte[] png = tex.EncodeToPNG();
        File.WriteAllBytes(GetCaptureFileName(), png);
        // Advancing after the write means overwrite mode cycles shot0 to the last slot, then shot0
        // again.
        shotNum = (shotNum + 1) % maxNumCapture;
        shoot = false;
    }
}
