/*
 * Saves the TUG-512 Resources texture as SavedIcon.png in persistent storage and shares that file
 * through NativeShare on click.
 */
using UnityEngine;
using System.Collections;
using System.IO;
public class ShareIcon : MonoBehaviour {

    private Texture2D icon;
    private byte[] iconBytes;
    void Start ()
    {
        icon = Resources.Load("TUG-512") as Texture2D;
        StartCoroutine(SavePNG(icon));
    }

    IEnumerator SavePNG(Texture2D texture)
    {
        yield return new WaitForEndOfFrame();
        iconBytes = texture.EncodeToPNG();
        File.WriteAllBytes(Application.persistentDataPath + "/" + "SavedIcon.png", iconBytes);
        // The path stays null until this runs at the end of the first frame, so an earlier click
        // passes null.
        StaticClass.iconPath = Application.persistentDataPath + "/" + "SavedIcon.png";
        print(Application.persistentDataPath + "/" + "SavedIcon.png");
    }



    public void ClickToShareIcon()
    {
        NativeShare.instance.ShareIconWithText(StaticClass.iconPath);
    }
}
