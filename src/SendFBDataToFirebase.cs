using System.Collections.Generic;
using Firebase.Database;
using UnityEngine;

/// <summary>
/// MainMenu object that sends the signed-in player's name and email to the game's online
/// database. A later instance takes over once the earlier one is destroyed.
/// </summary>
public class SendFBDataToFirebase : MonoBehaviour
{
    public static SendFBDataToFirebase firebaseInstance;

    void Awake()
    {
        if (firebaseInstance == null)
        {
            firebaseInstance = this;
        }
    }

    /// <summary>
    /// Reads "USERNAME" and "User_Email", which FetchProfileCallback saves just before calling this.
    /// </summary>
    public void SendDataToFirebase()
    {
        Dictionary<string, object> user = new Dictionary<string, object>();
        user["name"] = PlayerPrefs.GetString("USERNAME");
        user["email"] = PlayerPrefs.GetString("User_Email");
        FirebaseDatabase.Push("users", user);
        Debug.Log("SendDataToFirebase " + user["name"] + " " + user["email"]);
    }
}
