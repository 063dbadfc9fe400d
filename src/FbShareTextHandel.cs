/*
 * Fades a UI Text out: enabling resets its alpha to 1, then each FixedUpdate subtracts 0.01 and
 * deactivates the object once alpha reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
public class FbShareTextHandel : MonoBehaviour
{
    void OnEnable()
    {
        GetComponent<Text>().color = new Color(GetComponent<Text>().color.r, GetComponent<Text>().color.g, GetComponent<Text>().color.b, 1f);
    }
    void FixedUpdate()
    {
        // Starting from 1, this takes about 100 fixed steps.
        if (GetComponent<Text>().color.a > 0)
        {
            GetComponent<Text>().color = new Color(GetComponent<Text>().color.r, GetComponent<Text>().color.g, GetComponent<Text>().color.b, GetComponent<Text>().color.a - 0.01f);
        }
        else
        {
            transform.gameObject.SetActive(false);
        }
    }

}
