/*
 * Connects the game to Facebook: it initializes the SDK in scene 0 and logs in with read
 * permissions. It then stores the profile name and email in PlayerPrefs and posts images to the
 * user's photos, either a bundled logo or a screen capture. Each share method sets its flag and
 * calls fblogin when logged out. Once login succeeds, Update starts UserImage, which grants a
 * one-time reward and reruns the share that the flag records. PlayerPrefs keys such as FbDone,
 * AlreadyLoggedIn and the once-flags carry state across scenes and sessions, and
 * fbConnenctInstance points at the first instance to run Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using UnityEngine.UI;

public class Facebookconnect : MonoBehaviour
{
    Text userName;

    public string usernametemp;

    public bool sec;
    public bool isFromNormalShare = false;
    public bool isFromScoreShare = false;
    public bool isPostScoreShare = false;

    public byte[] profilepic;

    public GameObject fbLoginButton1, fbLoginButton2;
    public GameObject likeUsButton;
    public GameObject s1, s2, s3, s4, s5, s6, fbShareText;

    public string emailid;
    private string userNamefb;
    public static Facebookconnect fbConnenctInstance;
    private string[] seperateValues;
    void OnEnable()
    {
        // Only scene index 0 requests SDK initialization; OnEnable runs before Start, so the
        // request is made before Start reads any state.
        if (Application.loadedLevel == 0)
        {
            FB.Init(null, null, null);
        }
    }

    private void Start()
    {

        // The first instance to start keeps the static slot; FetchProfileCallback hides the login
        // button through this reference, not through its own instance.
        if (fbConnenctInstance == null)
        {
            fbConnenctInstance = this;
        }
        Debug.Log("Testing Mode1");
        // Creating the key up front means later reads get an empty string rather than relying on a
        // missing-key default.
        if (!PlayerPrefs.HasKey("User_Email"))
        {
            PlayerPrefs.SetString("User_Email", string.Empty);
        }
        if (Application.loadedLevel == 1)
        {
            // FbDone equal to 2 marks a completed login; the default of 3 makes a missing key
            // count as not done.
            if (PlayerPrefs.GetInt("FbDone", 3) == 2)
            {
                fbLoginButton1.SetActive(false);
                emailid = PlayerPrefs.GetString("User_Email");
                userNamefb = PlayerPrefs.GetString("USERNAME");
            }
            if (PlayerPrefs.GetInt("LikeUsDone", 0) == 1)
            {
                likeUsButton.SetActive(false);
            }
        }

        if (Application.loadedLevel == 0)
        {
            if (PlayerPrefs.GetInt("FbDone", 3) == 2)
            {
                fbLoginButton1.SetActive(false);
                fbLoginButton2.SetActive(false);
                emailid = PlayerPrefs.GetString("User_Email");
                userNamefb = PlayerPrefs.GetString("USERNAME");
            }
            if (PlayerPrefs.GetInt("LikeUsDone", 0) == 1)
            {
                likeUsButton.SetActive(false);
            }
        }


    }

    public void ShareOnFB()
    {
        isFromNormalShare = true;
        StartUp.startUpInstance.OnFaceBookShare();
        // When logged out, the share is deferred: isFromNormalShare stays set, and UserImage calls
        // ShareOnFB again after login.
        if (FB.IsLoggedIn == false)
        {
            fblogin();
        }
        else
        {
            ShareImageLink();
        }
    }
    public void ShareImageLink()
    {
        // Clearing the flag here keeps the post-login resume step from posting the image a second
        // time.
        isFromNormalShare = false;
        Texture2D texture = Resources.Load("GameLogo1") as Texture2D;
        // EncodeToPNG requires the texture to be readable in its import settings.
        byte[] screenshot = texture.EncodeToPNG();

        var wwwForm = new WWWForm();
        wwwForm.AddBinaryData("image", screenshot, "InteractiveConsole.png");
        wwwForm.AddField("message", "https://www.google.co.in/");

        // The response goes to UserCallBack, which ignores it.
        FB.API("me/photos", HttpMethod.POST, UserCallBack, wwwForm);


        // GetInt returns 0 when the key is absent, so the first image share ever adds 2 to
        // CurrentCheat (3 becomes 5), and the key set to 1 blocks repeats.
        if (PlayerPrefs.GetInt("ShareImageFBOnce") == 0)
        {
            PlayerPrefs.SetInt("CurrentCheat", PlayerPrefs.GetInt("CurrentCheat", 0) + 2);
            PlayerPrefs.SetInt("ShareImageFBOnce", 1);
        }

        MobileNativeMessage message = new MobileNativeMessage("Image", "Shared Successfully!");
    }

    public void ShareScoreOnFB()
    {
        isFromScoreShare = true;
        if (FB.IsLoggedIn == false)
        {
            fblogin();
        }
        else
        {
            // s3 to s6 are hidden before the capture and reactivated by TakeScreenshot after the
            // post is queued.
            s3.SetActive(false);
            s4.SetActive(false);
            s5.SetActive(false);
            s6.SetActive(false);

            StartCoroutine(TakeScreenshot());
        }
    }
    public void PostScoreOnFB()
    {
        isPostScoreShare = true;
        if (FB.IsLoggedIn == false)
        {
            fblogin();
        }
        else
        {

            // Unlike ShareScoreOnFB, this also hides s1 and s2, which TakeScreenshot does not
            // restore; ShowFbButton reactivates them.
            s1.SetActive(false);
            s2.SetActive(false);
            s3.SetActive(false);
            s4.SetActive(false);
            s5.SetActive(false);
            s6.SetActive(false);
            StartUp.startUpInstance.OnFaceBookShareScore();

            if (PlayerPrefs.GetInt("ShareScoreFBOnce") == 0)
            {
                PlayerPrefs.SetInt("CurrentCheat", PlayerPrefs.GetInt("CurrentCheat") + 5);
                PlayerPrefs.SetInt("ShareScoreFBOnce", 1);
            }
            Debug.Log("PostScore");

            StartCoroutine(TakeScreenshot());
        }
    }

    public void FbButtonDisplay()
    {
        // Invoke looks the method up by its name string, so renaming ShowFbButton stops this call
        // without a compile error.
        Invoke("ShowFbButton", 2f);
    }
    void ShowFbButton()
    {

        s1.SetActive(true);
        s2.SetActive(true);
    }
    IEnumerator TakeScreenshot()
    {

        // Waiting for the end of the frame makes ReadPixels copy the fully rendered frame rather
        // than a partly drawn one.
        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();

        byte[] screenshot = tex.EncodeToPNG();
        // The texture is destroyed as soon as its PNG bytes exist, so one is not leaked per
        // capture.
        Destroy(tex);

        var wwwForm = new WWWForm();
        wwwForm.AddBinaryData("image", screenshot, "InteractiveConsole.png");

        FB.API("me/photos", HttpMethod.POST, UserCallBack, wwwForm);

        Debug.Log("Take ScreenShot");
        // FB.API returns before the upload finishes, so the hidden objects come back right after
        // the request is queued.
        s3.SetActive(true);
        s4.SetActive(true);
        s5.SetActive(true);
        s6.SetActive(true);

        MobileNativeMessage msg = new MobileNativeMessage("IQ", "Shared Successfully!");

        // Both flags are cleared so the post-login resume in UserImage does not repeat this share.
        isFromScoreShare = false;
        isPostScoreShare = false;
    }

    public void fblogin()
    {
        if (FB.IsLoggedIn == true)
        {
            Debug.Log("AlreadyLoggedIn");
        }
        else
        {
            // This sets a latch that Update consumes once FB.IsLoggedIn turns true, which runs the
            // post-login path a single time.
            PlayerPrefs.SetInt("AlreadyLoggedIn", 1);
            var perms = new List<string>() { "public_profile", "email", "user_friends" };
            FB.LogInWithReadPermissions(perms, AuthCallback);
            Debug.Log("NotLoggedIn");
        }
        // The coroutine starts in both branches and polls every frame until login succeeds, then
        // fetches the profile.
        StartCoroutine(CallToSaveDataFirebase());
    }
    /// <summary>
    /// Only logs the result; state changes happen in Update, UserImage and FetchProfileCallback.
    /// </summary>
    void AuthCallback(ILoginResult result)
    {
        if (FB.IsLoggedIn)
        {
            var aToken = AccessToken.CurrentAccessToken;
            Debug.Log(aToken.UserId);
            foreach (string perm in aToken.Permissions)
            {
                Debug.Log(perm);
            }
        }
        else
        {
            Debug.Log("User cancelled login");
        }
    }

    public IEnumerator CallToSaveDataFirebase()
    {
        while (!FB.IsLoggedIn)
        {
            yield return null;
        }

        FB.API("/me?fields=first_name,last_name,email", HttpMethod.GET, FetchProfileCallback, new Dictionary<string, string>());
    }
    void FetchProfileCallback(IGraphResult result)
    {
        Debug.Log(result.RawResult);
        var dict = result.ResultDictionary;
        // The email is absent when the user withheld email permission or has none; it is then
        // saved as empty.
        object email;
        dict.TryGetValue("email", out email);
        // Unlike email, these fields are read with the indexer, which throws if a key is absent.
        Debug.Log("Profile: first name: " + dict["first_name"]);
        Debug.Log("Profile: last name: " + dict["last_name"]);
        Debug.Log("Profile: id: " + dict["id"]);
        Debug.Log("Profile: email: " + email);
        PlayerPrefs.SetString("USERNAME", dict["first_name"].ToString());
        PlayerPrefs.SetString("User_Email", Convert.ToString(email));
        SendFBDataToFirebase.firebaseInstance.SendDataToFirebase();
        // Start checks FbDone equal to 2 on later loads to hide the login buttons.
        PlayerPrefs.SetInt("FbDone", 2);
        fbConnenctInstance.fbLoginButton1.SetActive(false);
    }


    // Update is called once per frame
    void Update()
    {

        // Runs each frame, but AlreadyLoggedIn is reset to 0 below, so a login starts UserImage at
        // most once.
        if (FB.IsLoggedIn && PlayerPrefs.GetInt("AlreadyLoggedIn") == 1)
        {

            if (PlayerPrefs.GetString("Fetched") != "done")
            {
                StartCoroutine(UserImage());
            }
            PlayerPrefs.SetInt("AlreadyLoggedIn", 0);
            Debug.Log("InUpdateAfterLoggedIn");
        }


        // Once the score has been posted, s2 is hidden again every frame, even after ShowFbButton
        // activates it.
        if (PlayerPrefs.GetInt("ShareScoreFBOnce") == 1)
        {
            s2.SetActive(false);
        }

    }

    IEnumerator UserImage()
    {
        Debug.Log("UserImageContinueCalling");
        yield return new WaitForSeconds(0f);
        Debug.Log("Testing Mode2");
        // The name result goes to the empty UserCallBack; only the email request is handled
        // inline.
        FB.API("me?fields=name", HttpMethod.GET, UserCallBack);
        FB.API("/me?fields=email", HttpMethod.GET, delegate (IGraphResult graphResult)
        {

            Debug.Log("Testing Mode3");
            // On error this returns before the reward and resume steps, so any pending share flag
            // stays set.
            if (!string.IsNullOrEmpty(graphResult.Error))
            {
                Debug.Log("could not get email address");
                return;
            }

            string emailJson = "Hello";
            Debug.Log("Testing Mode4");
            if (graphResult.Error != null)
            {
                emailJson = graphResult.RawResult;
            }
            else
            {
                emailJson = graphResult.RawResult;


            }
            try
            {
                Debug.Log("Testing Mode7");
                // Unparsable text, or a result without an email entry, makes this block throw and
                // falls through to the catch.
                var json = Facebook.MiniJSON.Json.Deserialize(emailJson) as IDictionary;
                emailid = json["email"].ToString();
                Debug.Log("Testing Mode6");
            }
            catch
            {
                // This fallback builds an address from the first two words of userNamefb, when it
                // was loaded and has two; otherwise emailid keeps what it held.
                if (userNamefb != null && userNamefb.Split(' ').Length > 1)
                {
                    emailid = userNamefb.Split(' ')[0] + "@" + userNamefb.Split(' ')[1] + ".com";
                }

            }
            Debug.Log("Testing Mode5");
            if (PlayerPrefs.GetString("Fetched") != "done")
            {
                // A one-time bonus: the first successful login adds 10 to CurrentCheat.
                if (PlayerPrefs.GetInt("FbScoreOnce") == 0)
                {
                    PlayerPrefs.SetInt("CurrentCheat", PlayerPrefs.GetInt("CurrentCheat") + 10);
                    PlayerPrefs.SetInt("FbScoreOnce", 1);
                }
                PlayerPrefs.SetInt("FbDone", 2);
                // Scene 0 has both login buttons; other scenes only have the first.
                if (Application.loadedLevel == 0)
                {
                    fbLoginButton1.SetActive(false);
                    fbLoginButton2.SetActive(false);
                }
                else
                {
                    fbLoginButton1.SetActive(false);
                }

                // Resumes the share that triggered the login, checked in this order so at most one
                // runs; being logged in now, it takes the posting branch.
                if (isFromNormalShare == true)
                {
                    ShareOnFB();
                }
                else if (isFromScoreShare == true)
                {
                    ShareScoreOnFB();
                }
                else if (isPostScoreShare == true)
                {
                    PostScoreOnFB();
                }




            }
        }, null);



    }

    void UserCallBack(IGraphResult result)
    {
    }
}
