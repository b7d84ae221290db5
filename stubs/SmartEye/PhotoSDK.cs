// Stand-in (not the vendor's code) for the smart-eye photo-recognition SDK that UIPhotoCenter calls:
// Singleton<T>, PluginImportManage (take a photo, recognition result raised through MouseOver as JSON) and
// WebCameraImg (the web camera). There is no camera here: a photo is a blank texture, and recognising a
// blank photo finds no tag, so the result carries error_code 0 and an empty tag list.
using UnityEngine;

/// <summary>One shared instance of T, made on first use.</summary>
public class Singleton<T> where T : class, new()
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null) instance = new T();
            return instance;
        }
    }
}

public class PluginImportManage
{
    public delegate void EventHandler(string result);

    /// <summary>Raised with the recognition result (JSON: error_code, tags[{tag}]) of each photo.</summary>
    public event EventHandler MouseOver;

    public int photoWidth = 640;
    public int photoHeight = 480;

    /// <summary>Takes a photo with the camera and hands it to recognition; returns the photo.</summary>
    public Texture2D SKEyeSDKPhotograph()
    {
        Texture2D photo = new Texture2D(photoWidth, photoHeight);
        if (MouseOver != null)
        {
            MouseOver(Recognise(photo));
        }
        return photo;
    }

    string Recognise(Texture2D photo)
    {
        return "{\"error_code\":0,\"tags\":[]}";
    }
}

public class WebCameraImg
{
    public bool isPlaying = true;

    public void StopWebCamera()
    {
        isPlaying = false;
    }
}
