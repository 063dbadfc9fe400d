// Stand-in for the Facebook SDK plug-in (Facebook.Unity), a sign-in service: signs in with the
// account the console player gave, answers the Graph paths the scripts use from the signed-in
// account, and keeps uploaded photos as files. Nothing reaches the network.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod
    {
        GET = 0,
        POST = 1
    }

    public interface IResult
    {
        string Error { get; }

        string RawResult { get; }

        IDictionary<string, object> ResultDictionary { get; }
    }

    public interface IGraphResult : IResult
    {
    }

    public interface ILoginResult : IResult
    {
    }

    internal class Result : IGraphResult, ILoginResult
    {
        public string Error { get; internal set; }

        public string RawResult { get; internal set; }

        public IDictionary<string, object> ResultDictionary { get; internal set; } = new Dictionary<string, object>();
    }

    /// <summary>The person signing in, as the console player describes them.</summary>
    internal class Account
    {
        internal string id;
        internal string name;
        internal string firstName;
        internal string lastName;
        internal string email;
    }

    /// <summary>The signed-in person stays with the token, whoever the player names to sign in next.</summary>
    public class AccessToken
    {
        internal static AccessToken current;
        internal readonly Account person;
        readonly List<string> permissions;

        internal AccessToken(Account person, IEnumerable<string> permissions)
        {
            this.person = person;
            this.permissions = new List<string>(permissions);
        }

        public static AccessToken CurrentAccessToken { get { return current; } }

        public string UserId { get { return person.id; } }

        public IEnumerable<string> Permissions { get { return permissions; } }
    }

    public sealed class FB : ScriptableObject
    {
        internal static Account account;
        internal static readonly List<string> photos = new List<string>();

        FB()
        {
        }

        public static bool IsLoggedIn { get { return AccessToken.current != null; } }

        /// <summary>
        /// Sign-in and Graph calls in this stub work whether or not Init has run, whereas the
        /// Facebook SDK refuses them until FB.Init has been called.
        /// </summary>
        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            Host.Callbacks.Add(() => onInitComplete?.Invoke());
        }

        /// <summary>Signs in with the player's account, granting what was asked; with no account the person cancels.</summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            List<string> asked = new List<string>(permissions ?? new[] { "public_profile" });
            Host.Callbacks.Add(() =>
            {
                Result result = new Result();
                if (account == null)
                {
                    result.RawResult = "{\"cancelled\":true}";
                    result.ResultDictionary["cancelled"] = true;
                    Debug.Log("[facebook] sign-in cancelled");
                }
                else
                {
                    AccessToken.current = new AccessToken(account, asked);
                    // Only user_id is returned here; the SDK's login result also carries the
                    // access token and the granted permissions.
                    result.RawResult = "{\"user_id\":\"" + account.id + "\"}";
                    result.ResultDictionary["user_id"] = account.id;
                    Debug.Log("[facebook] signed in as " + account.name);
                }
                callback?.Invoke(result);
            });
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            // formData is dropped in this stub, so string form fields are neither sent nor stored,
            // whereas the SDK sends them with the request.
            Answer(query, method, callback, null);
        }

        /// <summary>A form upload; generic so that a bare null form still picks the overload above.</summary>
        public static void API<TForm>(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, TForm formData) where TForm : WWWForm
        {
            Answer(query, method, callback, formData);
        }

        static void Answer(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm form)
        {
            Result result = Graph(query.TrimStart('/'), method, form);
            Host.Callbacks.Add(() => callback?.Invoke(result));
        }

        static Result Graph(string query, HttpMethod method, WWWForm form)
        {
            Result result = new Result();
            if (!IsLoggedIn)
            {
                result.Error = "An active access token must be used to query information about the current user.";
                return result;
            }
            Account me = AccessToken.current.person;
            string path = query.Split('?')[0];
            Dictionary<string, object> answer = new Dictionary<string, object>();
            if (method == HttpMethod.GET && path == "me")
            {
                string fields = "id,name";
                foreach (string part in (query.Contains("?") ? query.Substring(query.IndexOf('?') + 1) : "").Split('&'))
                    if (part.StartsWith("fields=")) fields = Uri.UnescapeDataString(part.Substring(7));
                answer["id"] = me.id;
                foreach (string field in fields.Split(','))
                {
                    string value = field == "id" ? me.id : field == "name" ? me.name : field == "first_name" ? me.firstName
                        : field == "last_name" ? me.lastName : field == "email" ? me.email : null;
                    if (value != null) answer[field] = value;
                }
            }
            else if (method == HttpMethod.POST && path == "me/photos" && form != null)
            {
                string id = (10000000 + photos.Count + 1).ToString();
                string folder = Path.Combine(Application.persistentDataPath, "facebook-photos");
                Directory.CreateDirectory(folder);
                foreach ((string field, byte[] contents, string fileName) in form.files)
                {
                    string file = Path.Combine(folder, id + "-" + fileName);
                    File.WriteAllBytes(file, contents);
                    photos.Add(file);
                }
                answer["id"] = id;
                Debug.Log("[facebook] photo " + id + " posted");
            }
            else
            {
                result.Error = "Unknown path components: /" + path;
                return result;
            }
            result.ResultDictionary = answer;
            result.RawResult = JsonSerializer.Serialize(answer);
            return result;
        }
    }
}

namespace Facebook.MiniJSON
{
    /// <summary>JSON text to dictionaries, lists, strings, numbers and booleans, handed on to System.Text.Json.</summary>
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null) return null;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json)) return Convert(doc.RootElement);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> map = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) map[p.Name] = Convert(p.Value);
                    return map;
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray()) list.Add(Convert(item));
                    return list;
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}
