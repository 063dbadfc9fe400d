/*
 * Groups an API key, a secret key and the game name as public string fields.
 */
using UnityEngine;

public class Constants{
	public string apiKey = "YOUR_API_KEY";
	public string secretKey = "YOUR_SECRET_KEY";
	public string gameName = "Copy Cat";

}
